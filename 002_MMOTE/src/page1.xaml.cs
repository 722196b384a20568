/*
 * Code-behind for the first page, which holds the command sections for buttons 1–8.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Saitek.Dispatcher;
using Saitek;
using Saitek.ProfileControl;
using Saitek.Telemetry;
using Mainstream = Saitek.Branding.Mainstream.Mainstream;

using Saitek.Device.Input;
using Saitek.Device.Input.Action;
using Saitek.Device.Input.Section;
using Saitek.Device.Input.Section.Command;

namespace MMOTE
{
	/// <summary>
	/// Interaction logic for page1.xaml
	/// </summary>
	public partial class Page1 : UserControl
	{
        public Page1()
        {
            // Creates the named child controls that MMOTE_Programming reads in its Initialize
            // method.
            this.InitializeComponent();
        }
	};
}
