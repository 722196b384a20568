// Plays the host's programming software, and no more: it loads the plug-in, plugs in the
// stand-in mouse and shows the plug-in's view.
using System;
using System.Windows;
using Saitek.CustomArgs;
using Saitek.Devices;
using Saitek.ProfileEvents;

namespace HostExample
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application application = new Application();

            MMOTE.Controller controller = new MMOTE.Controller();
            controller.InstallSeed();

            DeviceList.Plug("mouse-1", 0x0738, 0x1714);

            Window view = (Window)controller.ApplicationView(null);
            view.Show();

            EventsInstance.Events.DeviceChanged.Raise(new DeviceChangedArgs());

            application.Run();
        }
    }
}
