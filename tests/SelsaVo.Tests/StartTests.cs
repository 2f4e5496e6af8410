/*
 * Checks how MediaFarm starts. With no usable cache.txt in the sample folder it scans the library
 * and writes the cache; otherwise it reads the cache. The two paths are told apart by counting
 * their log messages before and after each step, because the log is shared across tests. The last
 * test runs the built program itself and waits for its web server to answer.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace SelsaVo.Tests
{
    /// <summary>
    /// The start: the library scanned into cache.txt or read from it, and the program run as its
    /// users run it.
    /// </summary>
    public class StartTests
    {
        private readonly string cache = Path.Combine(Sample.Folder, "cache.txt");

        public StartTests()
        {
            Sample.Prepare();
        }

        private static int Logged(string description)
        {
            // Counts messages whose description begins with the given text, so a message that has
            // more detail after that text still counts.
            return Log.Instance.Read().ToArray().Count(message => message.Description.StartsWith(description));
        }

        [Fact]
        public void ScanWritesTheCacheAndTheNextStartReadsIt()
        {
            // Deleting the cache forces a scan, and the count taken first lets the test expect
            // exactly one more scan message.
            File.Delete(cache);
            int scans = Logged("Refreshing media collection");

            new MediaFarm();
            string[] lines = File.ReadAllLines(cache);
            // The cache has 13 lines, with tab-separated records from the second line on; a song
            // with no artist is stored as Unknown.
            Assert.Equal(13, lines.Length);
            Assert.Equal("Audio\tAnna Berg\tCoastlines\tHarbour Lights\t1", lines[1]);
            Assert.Contains("Audio\tUnknown\tField Notes\tField Recording\t8", lines);
            Assert.Contains("Radio\tRadio Station\thttp://radio.example/jazz\tJazz Lounge FM\t9", lines);
            Assert.Equal(scans + 1, Logged("Refreshing media collection"));

            int reads = Logged("Reading song media collection cache");
            // This second MediaFarm finds the cache current and reads it: one more read message,
            // no further scan, and 9 audio entries.
            var farm = new MediaFarm();
            Assert.Equal(reads + 1, Logged("Reading song media collection cache"));
            Assert.Equal(scans + 1, Logged("Refreshing media collection"));
            Assert.Equal(9, farm.AudioCount);
            Assert.Equal("Copper Sky", farm.GetSong(6).Title);
        }

        [Fact]
        public void ACacheWhoseCountNoLongerMatchesIsRebuilt()
        {
            // A two-line cache written by hand does not match the library and is replaced by a
            // full scan.
            File.WriteAllLines(cache, new[] { "then", "Audio\tGone\tGone\tGone\t0" });

            new MediaFarm();

            Assert.Equal(13, File.ReadAllLines(cache).Length);
        }

        [Fact]
        public void ProgramStartsServesAndWritesItsDebugLog()
        {
            string debug = Path.Combine(Sample.Folder, "debug.txt");
            // The debug log is emptied so the lines checked below come from this run, and the
            // cache is deleted so the program has to scan.
            File.WriteAllText(debug, "");
            File.Delete(cache);
            var exe = ConfigurationManager.OpenExeConfiguration(Path.Combine(Sample.Folder, "SelsaVo.exe"));
            var stored = exe.GetSection("serverConfig") as ServerConfig;
            // The port comes from the serverConfig section of the program's own config file, or is
            // 6060 when that section is absent.
            int port = stored == null ? 6060 : stored.port;

            // Runs the built program under mono in the sample folder, with its environment set for
            // this run.
            var start = new ProcessStartInfo("mono", "SelsaVo.exe") { WorkingDirectory = Sample.Folder, UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["WMPLIB_LIBRARY"] = Path.Combine(Sample.Folder, "library.txt");
            Process program = Process.Start(start);
            try
            {
                string page = null;
                // Polls up to 60 times, 500 ms apart, which gives the program about 30 seconds; a
                // WebException only means it is not listening yet.
                for (int tries = 0; page == null && tries < 60; tries++)
                {
                    Thread.Sleep(500);
                    try { page = Sample.Get("http://localhost:" + port + "/").Item3; }
                    catch (System.Net.WebException) { }
                }
                Assert.Contains("SelsaVo start menu", page);
                Assert.Equal(13, File.ReadAllLines(cache).Length);

                string log;
                // FileShare.ReadWrite allows the read while the running program may still hold
                // debug.txt open for writing.
                using (var reader = new StreamReader(new FileStream(debug, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    log = reader.ReadToEnd();
                Assert.Contains("Message\tWelcome to SelsaVo " + Version.Instance.CurrentVersion(), log);
                Assert.Contains("Message\tNewest downloadable version", log);
                Assert.Contains("Message\tValid registration key not found :(", log);
                Assert.Contains("Message\tWeb server started at http://", log);
                Assert.Contains("Debug: FormDeskbar.cs\tFormDeskbar() - end", log);
            }
            finally
            {
                // The program is killed and waited for before debug.txt is deleted, so nothing is
                // still writing to it.
                program.Kill();
                program.WaitForExit();
                File.Delete(debug);
            }
        }
    }
}
