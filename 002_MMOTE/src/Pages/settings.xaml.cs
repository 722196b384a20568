using Saitek.Devices;
using System.Windows;
using System.Windows.Controls;

namespace MMOTE.Pages {
    public partial class Settings : UserControl {
    }
}
