using System.Windows.Controls;

namespace MMOTE.Pages {
    public partial class Support : UserControl {
    }
}
