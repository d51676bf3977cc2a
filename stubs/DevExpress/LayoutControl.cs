// Stand-in for the DevExpress WPF control suite (commercial, not served by any registry): the layout
// control the client uses. A LayoutGroup, and the LayoutControl that holds the groups, stack their
// items as a WPF StackPanel does, in the group's Orientation.
using System.Windows.Controls;

namespace DevExpress.Xpf.LayoutControl
{
    public class LayoutGroup : StackPanel
    {
    }

    public class LayoutControl : LayoutGroup
    {
    }
}
