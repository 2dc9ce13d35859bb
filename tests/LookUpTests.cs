using System;
using System.IO;
using Xunit;

namespace Subtitles.Tests
{
    /// <summary>
    /// A click on a language entry hashes the selected file and opens the page for
    /// that hash and language.
    /// </summary>
    public class LookUpTests
    {
        // The file length plus the little-endian 64-bit words of the first and the last 64 KiB of
        // a file over 64 KiB
        private static string MovieHash(byte[] bytes)
        {
            long hash = bytes.Length;
            int tail = bytes.Length - 65536;
            for (int i = 0; i < 65536; i += 8)
            {
                hash += BitConverter.ToInt64(bytes, i) + BitConverter.ToInt64(bytes, tail + i);
            }
            return hash.ToString("x16");
        }

        private static string WriteMovie(int length)
        {
            byte[] bytes = new byte[length];
            new Random(length).NextBytes(bytes);
            string path = Path.Combine(MonoRun.NewConfigHome(), "movie.avi");
            File.WriteAllBytes(path, bytes);
            return path;
        }

        [Fact]
        public void LookUp001OfASmallFileSumsItsWordsTwice()
        {
            string movie = WriteMovie(16);
            byte[] bytes = File.ReadAllBytes(movie);
            string expected = (16 + 2 * (BitConverter.ToInt64(bytes, 0) + BitConverter.ToInt64(bytes, 8))).ToString("x16");

            MonoRun run = MonoRun.Run("001_Subtitles", MonoRun.NewConfigHome(), "run", "eng", movie);

            Assert.Equal(new[] { "http://hashlookup.example/hash-eng-" + expected + ".htm" }, run.OpenedUrls());

            // With several files selected, the first one is looked up
            run = MonoRun.Run("001_Subtitles", MonoRun.NewConfigHome(), "run", "eng", movie, WriteMovie(200000));
            Assert.Equal(new[] { "http://hashlookup.example/hash-eng-" + expected + ".htm" }, run.OpenedUrls());
        }

        [Fact]
        public void LookUp002OfALargeFileSumsItsHeadAndTail()
        {
            string movie = WriteMovie(200000);
            string expected = MovieHash(File.ReadAllBytes(movie));

            MonoRun run = MonoRun.Run("002_Subtitles", MonoRun.NewConfigHome(), "eng", movie);

            Assert.Equal(new[] { "http://movie-captions.example/hash-eng-" + expected + ".htm" }, run.OpenedUrls());

            // With several files selected, the first one is looked up
            run = MonoRun.Run("002_Subtitles", MonoRun.NewConfigHome(), "eng", movie, WriteMovie(16));
            Assert.Equal(new[] { "http://movie-captions.example/hash-eng-" + expected + ".htm" }, run.OpenedUrls());
        }

        [Fact]
        public void LookUpOfAMissingFileOpensNoPage()
        {
            string missing = Path.Combine(MonoRun.NewConfigHome(), "missing.avi");

            MonoRun run = MonoRun.Run("002_Subtitles", MonoRun.NewConfigHome(), "eng", missing);

            Assert.Contains("System.ArgumentException", run.Errors);
            Assert.Empty(run.OpenedUrls());
        }
    }
}
