/*
 * Shows the About screen, its XAML bound to the given view model.
 */
using System.Windows.Controls;

namespace DortaNex.Module.About
{
    public partial class AboutView : UserControl
    {
        public AboutView(AboutViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
