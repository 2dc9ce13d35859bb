using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Subtitles.Tests
{
    /// <summary>
    /// Starts a built Subtitles.exe under mono, as a user does, and keeps what it printed.
    /// </summary>
    public class MonoRun
    {
        public static readonly string Root = FindRoot();

        public int ExitCode;
        public string Output;
        public string Errors;

        public static string Exe(string program)
        {
            return Path.Combine(Root, program, "bin", "Debug", "net48", "Subtitles.exe");
        }

        // Starts the program with Mono's process log on, so the URL it opens shows
        public static Process Start(string program, string configHome, params string[] arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Exe(program) + "\" " + string.Join(" ", arguments));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["MONO_LOG_LEVEL"] = "debug";
            start.EnvironmentVariables["MONO_LOG_MASK"] = "io-layer-process";
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = configHome;
            return Process.Start(start);
        }

        // Runs the program to its end, and to the end of what it and shellmenu.exe print
        public static MonoRun Run(string program, string configHome, params string[] arguments)
        {
            using (Process process = Start(program, configHome, arguments))
            {
                Task<string> output = process.StandardOutput.ReadToEndAsync();
                Task<string> errors = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(120000) || !Task.WaitAll(new Task[] { output, errors }, 60000))
                {
                    process.Kill();
                    throw new TimeoutException(program + " " + string.Join(" ", arguments) + " did not end");
                }
                MonoRun run = new MonoRun();
                run.ExitCode = process.ExitCode;
                run.Output = output.Result;
                run.Errors = errors.Result;
                return run;
            }
        }

        public static string NewConfigHome()
        {
            string folder = Path.Combine(Path.GetTempPath(), "subtitles-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // The URLs that the program asked Mono to start: Debian's Mono 6.8 logs them to standard output
        public List<string> OpenedUrls()
        {
            List<string> urls = new List<string>();
            foreach (Match match in Regex.Matches(Output + Errors, @"process_create: Couldn't find executable (http\S*)"))
            {
                urls.Add(match.Groups[1].Value);
            }
            return urls;
        }

        private static string FindRoot()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(folder, "001_Subtitles")))
            {
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            }
            return folder;
        }
    }
}
