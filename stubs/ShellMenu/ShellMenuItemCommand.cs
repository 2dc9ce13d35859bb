// Stand-in for the ShellMenu product's ShellMenuItemCommand (library ShellMenu.dll): the
// command line that a menu item runs.
using System.Collections.Generic;
using System.Reflection;

namespace WindowsShellMenu
{
    public class ShellMenuItemCommand
    {
        private readonly string programPath;
        private readonly List<string> arguments;

        private ShellMenuItemCommand(string programPath, List<string> arguments)
        {
            this.programPath = programPath;
            this.arguments = arguments;
        }

        public static ShellMenuItemCommand ToRunThisProgram(string argument)
        {
            return ToRunThisProgram(new List<string> { argument });
        }

        // The arguments are copied, so later changes to the list do not reach the command
        public static ShellMenuItemCommand ToRunThisProgram(List<string> arguments)
        {
            return new ShellMenuItemCommand(Assembly.GetEntryAssembly().Location, new List<string>(arguments));
        }

        public override string ToString()
        {
            return "\"" + programPath + "\" " + string.Join(" ", arguments);
        }
    }
}
