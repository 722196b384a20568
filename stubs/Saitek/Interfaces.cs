// Stand-in for the host's plug-in interfaces: the host loads a class that implements them.
namespace Saitek.Interfaces
{
    public interface IProfileDevice
    {
    }

    public interface IControllerDllContainsSeed
    {
    }

    public interface IProfileView
    {
    }

    public interface IApplicationView
    {
    }
}
