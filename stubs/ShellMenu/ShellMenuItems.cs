// Stand-in for the ShellMenu product's ShellMenuItems (library ShellMenu.dll): the items of the
// menu in order, saved as a text file in the user's application data folder.
using System.Collections.Generic;
using System.IO;

namespace WindowsShellMenu
{
    public class ShellMenuItems
    {
        private readonly List<ShellMenuItem> items = new List<ShellMenuItem>();

        public void Clear()
        {
            items.Clear();
        }

        public void AddSeparator()
        {
            items.Add(new ShellMenuItem(null, null, null, null, null));
        }

        public ShellMenuItem Add(string text, ShellMenuItemCommand command, ShellMenuItemIcon icon, string extensions)
        {
            return Add(text, command, icon, extensions, null);
        }

        public ShellMenuItem Add(string text, ShellMenuItemCommand command, ShellMenuItemIcon icon, string extensions, ShellMenuItem parent)
        {
            ShellMenuItem item = new ShellMenuItem(text, command, icon, extensions, parent);
            items.Add(item);
            return item;
        }

        // Writes the saved menu of ShellMenu.ApplicationName, one line an item
        public void SaveChanges()
        {
            Directory.CreateDirectory(ShellMenu.SavedMenusFolder);
            List<string> lines = new List<string>();
            foreach (ShellMenuItem item in items)
            {
                lines.Add(item.ToString());
            }
            File.WriteAllLines(ShellMenu.SavedMenuPath, lines);
        }
    }
}
