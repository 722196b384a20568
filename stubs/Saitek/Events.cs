// Stand-in for the host's profile events and their argument types. The host raises an event
// with Raise, and every registered handler runs.
using System;
using System.Collections.Generic;
using Saitek.WPF_Standard;

namespace Saitek.CustomArgs
{
    public class NoArgs
    {
    }

    public class DeviceChangedArgs
    {
    }

    public class UpdateInformationEventArgs : EventArgs
    {
        public PackageUpdate.PackageType PackageType { get; set; }
        public bool UpdateAvaiable { get; set; }
    }
}

namespace Saitek.ProfileEvents
{
    using Saitek.CustomArgs;

    public class ProfileEvent<T>
    {
        private readonly List<Action<T>> m_handlers = new List<Action<T>>();

        public void Register(Action<T> handler)
        {
            m_handlers.Add(handler);
        }

        public void Unregister(Action<T> handler)
        {
            m_handlers.Remove(handler);
        }

        public void Raise(T args)
        {
            foreach (Action<T> handler in m_handlers.ToArray())
            {
                handler(args);
            }
        }
    }

    public class ProfileEventList
    {
        public readonly ProfileEvent<NoArgs> LanguageChanged = new ProfileEvent<NoArgs>();
        public readonly ProfileEvent<DeviceChangedArgs> DeviceChanged = new ProfileEvent<DeviceChangedArgs>();
    }

    public static class EventsInstance
    {
        public static readonly ProfileEventList Events = new ProfileEventList();
    }
}
