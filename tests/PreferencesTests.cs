/*
 * Runs the 001 preferences command twice against the dialog.ini in the build folder. The first run
 * starts with the file at 0; the test polls the X display through xdotool until a "Language
 * preferences" window appears, kills the still-running process and expects the file to hold 1. The
 * second run must end on its own with code 0 and leave 1.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Subtitles.Tests
{
    /// <summary>
    /// "preferences" shows the dialog only while dialog.ini holds exactly 0.
    /// </summary>
    public class PreferencesTests
    {
        /// <summary>
        /// dialog.ini sits beside Subtitles.exe, so the test writes it there before starting the
        /// program.
        /// </summary>
        private static readonly string DialogIni = Path.Combine(Path.GetDirectoryName(MonoRun.Exe("001_Subtitles")), "dialog.ini");

        // The ids of the windows of that name on the display
        private static string FindWindows(string name)
        {
            ProcessStartInfo start = new ProcessStartInfo("xdotool", "search --name \"" + name + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process search = Process.Start(start))
            {
                string windows = search.StandardOutput.ReadToEnd().Trim();
                search.WaitForExit();
                return windows;
            }
        }

        [Fact]
        public void PreferencesShowsTheDialogOnceAndMarksItShown()
        {
            File.WriteAllText(DialogIni, "0");
            using (Process first = MonoRun.Start("001_Subtitles", MonoRun.NewConfigHome(), "preferences"))
            {
                string windows = "";
                // Polls every half second for at most 60 tries, about 30 seconds, and stops as
                // soon as xdotool prints a window id.
                for (int i = 0; i < 60 && windows == ""; i++)
                {
                    Thread.Sleep(500);
                    windows = FindWindows("Language preferences");
                }
                // This is read before Kill, so it shows the dialog was keeping the process alive
                // rather than the program having already exited.
                bool running = !first.HasExited;
                first.Kill();
                Assert.NotEqual("", windows);
                Assert.True(running);
            }
            Assert.Equal("1", File.ReadAllText(DialogIni));

            // Shown once: the next run ends by itself and leaves the mark
            MonoRun second = MonoRun.Run("001_Subtitles", MonoRun.NewConfigHome(), "preferences");
            Assert.Equal(0, second.ExitCode);
            Assert.Equal("1", File.ReadAllText(DialogIni));
        }
    }
}
