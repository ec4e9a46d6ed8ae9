/*
 * Contract for a navigation button: display text plus the command that navigates.
 */
using System.Windows.Input;

namespace DortaNex.Presentation
{
    public interface IButtonViewModel
    {
        string Header { get; }
        ICommand NavigationCommand { get; }
    }
}
