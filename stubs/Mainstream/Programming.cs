// Stand-in for the host's profile editor. It shows the device's programming section; the
// host's profile engine is not rebuilt, so Apply and Reset have nothing to write.
using System.Windows.Controls;
using Saitek.Devices;

namespace Saitek.Branding.Mainstream
{
    public class CommandEditor
    {
        public bool EnableAdvancedEditor { get; set; }
    }

    public class Programming : UserControl
    {
        public Programming()
        {
            CommandEditor = new CommandEditor();
        }

        public CommandEditor CommandEditor { get; private set; }
        public string DefaultProfile { get; set; }
        public string ProfileLinksFilename { get; set; }
        public TorontoDevice Device { get; set; }

        public UserControl DeviceProgrammingSection
        {
            set { Content = value; }
        }

        public void SetTheProfileRootDirectory(string directory)
        {
        }

        public void Initialize()
        {
        }

        public void Uninitialize()
        {
        }

        public void Apply()
        {
        }

        public void Reset()
        {
        }
    }
}
