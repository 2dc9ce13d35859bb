// Stand-in for the ShellMenu product's ShellMenu class (library ShellMenu.dll): only the members
// that the Subtitles programs call. The license values are kept as given; nothing checks them.
using System;
using System.IO;
using System.Linq;

namespace WindowsShellMenu
{
    public static class ShellMenu
    {
        private static readonly ShellMenuItems allMenuItems = new ShellMenuItems();

        // The command line does not change while the process runs, so it is split once
        private static readonly ShellMenuStartupCommand startupCommand = new ShellMenuStartupCommand(Environment.GetCommandLineArgs().Skip(1));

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
            get { return startupCommand; }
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
