// Stand-in for the host's background profiler. The real one switches the device's profile to
// follow the program in front; this one only takes what the profiler program hands it.
using System;
using Saitek.Profiler.Plugins;

namespace Saitek.Profiler
{
    public class ProfilerControl
    {
        public void AddSupportedAlias(Guid alias)
        {
        }

        public void AddPlugin(ProfilerPlugin plugin)
        {
        }

        public void Start()
        {
        }

        public void Close()
        {
        }
    }
}

namespace Saitek.Profiler.Plugins
{
    public abstract class ProfilerPlugin
    {
    }

    public class ProfileLinker : ProfilerPlugin
    {
        public ProfileLinker(string linksFile)
        {
        }
    }

    public class DeviceProfiler : ProfilerPlugin
    {
        public DeviceProfiler(string name, byte[] unprofiledIcon, byte[] profiledIcon, string programPath, string profileDirectory)
        {
        }
    }
}
