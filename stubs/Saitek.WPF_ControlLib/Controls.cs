// Stand-in for the host's control library: a button with an image, and the section that the
// host's profile editor programs one mouse button through.
using System.Windows.Controls;

namespace Saitek.WPF_ControlLib
{
    public class ImageButton : Button
    {
    }
}

namespace Saitek.ProfileControl
{
    /// <summary>
    /// The host's profile editor is not rebuilt: the section shows its caption and has no
    /// command editor behind it.
    /// </summary>
    public class CommandSection : ContentControl
    {
        public void Initialize()
        {
        }

        public void Uninitialize()
        {
        }
    }
}
