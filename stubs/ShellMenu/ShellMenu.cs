// Stand-in for the ShellMenu product's ShellMenu class (library ShellMenu.dll): only the members
// that the Subtitles programs call. The license values are kept as given; nothing checks them.
using System;
using System.IO;

namespace WindowsShellMenu
{
    public static class ShellMenu
    {
        private static readonly ShellMenuItems allMenuItems = new ShellMenuItems();

        public static string LicenseOwner { get; set; }

        public static string LicenseKey { get; set; }

        public static string ApplicationName { get; set; }

        // The one item set of this process
        public static ShellMenuItems AllMenuItems
        {
            get { return allMenuItems; }
        }

        // This process's command line, less the program
        public static ShellMenuStartupCommand StartupCommand
        {
            get
            {
                string[] commandLine = Environment.GetCommandLineArgs();
                string[] arguments = new string[commandLine.Length - 1];
                Array.Copy(commandLine, 1, arguments, 0, arguments.Length);
                return new ShellMenuStartupCommand(arguments);
            }
        }

        // The folder of saved menus, the user's own
        internal static string SavedMenusFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ShellMenu"); }
        }

        // The saved menu of ApplicationName
        internal static string SavedMenuPath
        {
            get { return Path.Combine(SavedMenusFolder, ApplicationName + ".shellmenu"); }
        }

        // Deletes the saved menu of ApplicationName
        public static void Uninstall()
        {
            File.Delete(SavedMenuPath);
        }
    }
}
