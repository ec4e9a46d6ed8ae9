/*
 * The application's main window, built from its XAML layout.
 */
using System.Windows;

namespace DortaNex
{
    public partial class Shell : Window
    {
        public Shell()
        {
            InitializeComponent();
        }
    }
}
