// Stand-in for the ShellMenu product's startup command type (library ShellMenu.dll): the
// arguments this process was started with, split into paths and other arguments.
using System.Collections.Generic;
using System.IO;

namespace WindowsShellMenu
{
    public class ShellMenuStartupCommand
    {
        private readonly List<string> filesDirectoriesDrivesAddresses = new List<string>();
        private readonly List<string> arguments = new List<string>();

        internal ShellMenuStartupCommand(IEnumerable<string> commandArguments)
        {
            foreach (string argument in commandArguments)
            {
                // An existing file or folder is a path, anything else an argument
                if (File.Exists(argument) || Directory.Exists(argument))
                {
                    filesDirectoriesDrivesAddresses.Add(argument);
                }
                else
                {
                    arguments.Add(argument);
                }
            }
        }

        public List<string> FilesDirectoriesDrivesAddresses
        {
            get { return filesDirectoriesDrivesAddresses; }
        }

        public List<string> Arguments
        {
            get { return arguments; }
        }

        public bool IsIncludingArgument(string argument)
        {
            return arguments.Contains(argument);
        }
    }
}
