/*
 * Shows the map monitor screen, its XAML bound to the given view model.
 */
using System.Windows.Controls;

namespace DortaNex.Module.MapMonitor
{
    public partial class MapMonitorView : UserControl
    {
        public MapMonitorView(MapMonitorViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
