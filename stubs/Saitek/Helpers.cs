// Stand-in for the host's helper library: UI-thread calls, web links and the host's folders.
using System;
using System.Diagnostics;
using System.IO;

namespace Saitek.Helpers
{
    /// <summary>
    /// Runs delegates on the thread that created it, which is the UI thread for the pages.
    /// </summary>
    public class Threading
    {
        public delegate void ThreadSafeDelegateNoArgs();

        private readonly System.Windows.Threading.Dispatcher m_dispatcher =
            System.Windows.Threading.Dispatcher.CurrentDispatcher;

        public void MakeThreadSafe(ThreadSafeDelegateNoArgs function)
        {
            if (m_dispatcher.CheckAccess())
            {
                function();
            }
            else
            {
                m_dispatcher.Invoke(function);
            }
        }
    }
}

namespace Saitek.Internet
{
    public static class Url
    {
        /// <summary>
        /// Opens the address with the shell's web browser.
        /// </summary>
        public static void Launch(string url, object owner)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}

namespace Saitek
{
    public static class Folders
    {
        private static readonly string HostRoot =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ProfileHost");

        public static string MadCatzRoot
        {
            get { return Path.Combine(HostRoot, "Profiles"); }
        }

        public static string MadCatzProgramsRoot
        {
            get { return Path.Combine(HostRoot, "Programs"); }
        }
    }
}
