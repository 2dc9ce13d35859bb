// Stand-in for the ShellMenu product's application shellmenu.exe, which applies the saved menus
// to Explorer: here it prints every saved menu to standard output.
using System;
using System.IO;

namespace WindowsShellMenu
{
    internal static class ShellMenuApplication
    {
        public static int Main(string[] args)
        {
            if (Directory.Exists(ShellMenu.SavedMenusFolder))
            {
                string[] menus = Directory.GetFiles(ShellMenu.SavedMenusFolder, "*.shellmenu");
                Array.Sort(menus, StringComparer.Ordinal);
                foreach (string menu in menus)
                {
                    Console.WriteLine("[" + Path.GetFileNameWithoutExtension(menu) + "]");
                    Console.Write(File.ReadAllText(menu));
                }
            }
            return 0;
        }
    }
}
