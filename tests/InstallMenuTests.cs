/*
 * Runs each program with no arguments under mono, giving it a fresh config home. It then reads the
 * saved menu file from the ShellMenu folder of that home and checks it line by line: depth, text,
 * weight, icon, extensions and command. Each test also requires the program's printed output to
 * contain the saved text under a [Subtitles] header.
 */
using System.IO;
using Xunit;

namespace Subtitles.Tests
{
    /// <summary>
    /// With no arguments each program saves its menu and starts shellmenu.exe,
    /// which prints it.
    /// </summary>
    public class InstallMenuTests
    {
        /// <summary>
        /// These are the codes expected at the end of the language entries' commands, in menu
        /// order. In 001 the entries begin at line index 2; in 002 they begin at index 1.
        /// </summary>
        private static readonly string[] Codes001 = "all alb ara asy bos bul cat chi hrv cze dan nld eng esp est fsi fin fra glg geo deu grc isr hin hun isl ind ita jpn kaz kor lva lit ltz mkd may nor occ pol por bra rum rus zaf slk slv spa swe syr tha tur ukr urd vtn oth".Split(' ');
        private static readonly string[] Codes002 = "all alb ara asy bos bul cat chi hrv cze dan nld eng esp est fsi fin fra glc geo deu grc isr hin hun isl ind ita jpn kaz kor lva lit ltz mkd may nor occ pol por bra rum rus zaf slk slv spa swe syr tha tur ukr urd vtn oth".Split(' ');

        private static string[] Fields(string line)
        {
            // Saved lines are indented by two spaces per depth level, so the spaces are trimmed
            // before the tab split. For example, "  1\tAll languages\t..." gives "1" as field 0
            // and "All languages" as field 1.
            return line.TrimStart(' ').Split('\t');
        }

        private static string SavedMenu(string configHome)
        {
            return File.ReadAllText(Path.Combine(configHome, "ShellMenu", "Subtitles.shellmenu"));
        }

        [Fact]
        public void Install001SavesTheMenuBetweenSeparatorsOnceAndPrintsIt()
        {
            string configHome = MonoRun.NewConfigHome();
            MonoRun run = MonoRun.Run("001_Subtitles", configHome);
            Assert.Equal(0, run.ExitCode);
            string saved = SavedMenu(configHome);
            // TrimEnd drops the newline after the last line, so Split does not yield a trailing
            // empty entry.
            string[] lines = saved.TrimEnd('\n').Split('\n');

            // The 59 lines are one separator, the top item, 55 language entries, the preferences
            // item and a closing separator. The language entries sit at indexes 2 to 56.
            Assert.Equal(59, lines.Length);
            Assert.Equal("separator", lines[0]);
            // The empty last field shows that the top item carries no command of its own.
            Assert.Equal(new[] { "0", "Look for Subtitles", "plain", "CubeRainbow", "264,3g2,3gp,amv,asf,avi,avs,divx,flv,m2ts,m2v,mkv,mov,mp4,mpeg,mpg,rm,rmvb,vob,wmv,f4v,mpeg4,swf,xvid", "" }, Fields(lines[1]));
            for (int i = 0; i < Codes001.Length; i++)
            {
                string[] entry = Fields(lines[2 + i]);
                Assert.Equal("1", entry[0]);
                Assert.EndsWith("Subtitles.exe\" run " + Codes001[i], entry[5]);
            }
            Assert.Equal("All languages", Fields(lines[2])[1]);
            Assert.Equal("Others", Fields(lines[56])[1]);
            string[] preferences = Fields(lines[57]);
            Assert.Equal("Language preferences", preferences[1]);
            Assert.EndsWith("Subtitles.exe\" preferences", preferences[5]);
            Assert.Equal("separator", lines[58]);
            // The output holds more than the menu, so the check looks for the header followed by
            // the exact saved text rather than comparing the whole output.
            Assert.Contains("[Subtitles]\n" + saved, run.Output);

            // A second install replaces the menu, it does not add to it
            Assert.Equal(0, MonoRun.Run("001_Subtitles", configHome).ExitCode);
            Assert.Equal(saved, SavedMenu(configHome));
        }

        [Fact]
        public void Install002SavesABoldMenuWithEveryLanguage()
        {
            string configHome = MonoRun.NewConfigHome();
            MonoRun run = MonoRun.Run("002_Subtitles", configHome);
            Assert.Equal(0, run.ExitCode);
            string saved = SavedMenu(configHome);
            string[] lines = saved.TrimEnd('\n').Split('\n');

            // The 56 lines are the top item plus 55 language entries, with no separators and no
            // preferences item.
            Assert.Equal(56, lines.Length);
            string[] top = Fields(lines[0]);
            // Only the first four fields are compared exactly; the extension list is checked just
            // for the two entries named below.
            Assert.Equal(new[] { "0", "Look for Subtitles", "bold", "CubeBlueBorder" }, new[] { top[0], top[1], top[2], top[3] });
            Assert.Contains("wmv", top[4].Split(','));
            Assert.Contains("zmv", top[4].Split(','));
            for (int i = 0; i < Codes002.Length; i++)
            {
                string[] entry = Fields(lines[1 + i]);
                Assert.Equal("1", entry[0]);
                // In 002 the language code follows the program path directly, with no run word
                // before it.
                Assert.EndsWith("Subtitles.exe\" " + Codes002[i], entry[5]);
            }
            Assert.Contains("[Subtitles]\n" + saved, run.Output);
        }
    }
}
