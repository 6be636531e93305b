// Stand-in for the WPF.DazzleUI2 skin library, an outside control library that no registry serves.
// It holds only the four controls the program's XAML names, each the plain WPF control it skins.
namespace WPF.DazzleUI2.Controls
{
    public class DazzleWindow : System.Windows.Window { }

    public class DazzleTabControl : System.Windows.Controls.TabControl { }

    public class DazzleTabItem : System.Windows.Controls.TabItem { }

    public class DazzleButton : System.Windows.Controls.Button { }
}
