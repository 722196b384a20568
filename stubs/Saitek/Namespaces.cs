// Stand-in: the plug-in's using lines name these host namespaces but call nothing in them.
namespace Saitek.Dispatcher { internal static class Placeholder { } }
namespace Saitek.Telemetry { internal static class Placeholder { } }
namespace Saitek.Bindings { internal static class Placeholder { } }
namespace Saitek.Devices.FeatureIds { internal static class Placeholder { } }
namespace Saitek.Device.Input { internal static class Placeholder { } }
namespace Saitek.Device.Input.Action { internal static class Placeholder { } }
namespace Saitek.Device.Input.Section { internal static class Placeholder { } }
namespace Saitek.Device.Input.Section.Command { internal static class Placeholder { } }
