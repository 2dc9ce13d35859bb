// Stand-in for the ShellMenu product's ShellMenuItem (library ShellMenu.dll): one item of the
// menu, or a separator.
namespace WindowsShellMenu
{
    public class ShellMenuItem
    {
        internal ShellMenuItem(string text, ShellMenuItemCommand command, ShellMenuItemIcon icon, string extensions, ShellMenuItem parent)
        {
            Text = text;
            Command = command;
            Icon = icon;
            Extensions = extensions;
            Parent = parent;
        }

        internal string Text { get; private set; }

        internal ShellMenuItemCommand Command { get; private set; }

        internal ShellMenuItemIcon Icon { get; private set; }

        internal string Extensions { get; private set; }

        internal ShellMenuItem Parent { get; private set; }

        public bool IsBold { get; set; }

        // A separator has no text
        internal bool IsSeparator
        {
            get { return Text == null; }
        }

        internal int Depth
        {
            get { return Parent == null ? 0 : Parent.Depth + 1; }
        }

        // One line of the saved menu, its fields apart by tabs
        public override string ToString()
        {
            if (IsSeparator)
            {
                return "separator";
            }
            return new string(' ', 2 * Depth) + Depth + "\t" + Text + "\t" + (IsBold ? "bold" : "plain") + "\t" + Icon + "\t" + Extensions + "\t" + Command;
        }
    }
}
