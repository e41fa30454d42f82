/*
 * Code-behind for a status bar user control that only loads its XAML.
 */
using System.Windows.Controls;

namespace FrontDesk.Panels.StatusBar;

public partial class StatusBarView : UserControl
{
    public StatusBarView()
    {
        this.InitializeComponent();
    }
}
