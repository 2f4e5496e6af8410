/*
 * Drives the tray and its windows in process. xUnit builds a new TrayTests for each test, so each
 * test gets its own FormDeskbar. Menu items are clicked through the private context menu, the form
 * a click opens is taken from Application.OpenForms, and controls and handlers are reached by name
 * through Sample. Settings tests restore the configuration they change. Launched learns what a
 * program started from a window would be asked to open by putting a shell script of that name
 * first on PATH.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SelsaVo.Tests
{
    /// <summary>
    /// The tray and the windows it opens, built as the tray builds them and acted on.
    /// </summary>
    public class TrayTests
    {
        private readonly FormDeskbar tray;

        /// <summary>
        /// The tray opens SelsaVoIcon.ico beside the running program, here the test host: it is put
        /// there for the start and taken away again.
        /// </summary>
        public TrayTests()
        {
            Sample.Prepare();
            string icon = Path.Combine(Application.StartupPath, "SelsaVoIcon.ico");
            // The icon is copied only when it is absent and deleted only if this test copied it,
            // so an icon already beside the host stays, even when building the tray throws.
            bool placed = !File.Exists(icon);
            if (placed)
                File.Copy(Path.Combine(Sample.Folder, "SelsaVoIcon.ico"), icon);
            try
            {
                tray = new FormDeskbar();
            }
            finally
            {
                if (placed)
                    File.Delete(icon);
            }
        }

        private void Click(string menuText)
        {
            var menu = (ContextMenu)Sample.Field(tray, "contextMenu1");
            // The text must match exactly, mnemonic ampersand included; Single throws if no item,
            // or more than one, has it.
            menu.MenuItems.Cast<MenuItem>().Single(item => item.Text == menuText).PerformClick();
        }

        private T Open<T>(string menuText) where T : Form
        {
            Click(menuText);
            // Takes the newest open form of that type, so a window of the same kind left open
            // earlier is not picked.
            return Application.OpenForms.OfType<T>().Last();
        }

        private static ApplicationConfig ReadAgain()
        {
            // Passing true allows the non-public constructor, giving a separate ApplicationConfig
            // besides Instance, which the tests use to see what Apply saved.
            return (ApplicationConfig)Activator.CreateInstance(typeof(ApplicationConfig), true);
        }

        /// <summary>
        /// Runs act with a stand-in for program first on PATH, and gives what it was asked to open.
        /// </summary>
        private static string Launched(string program, Action act)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string asked = Path.Combine(folder, "asked");
            // The script writes all its arguments on one line to the asked file, so an empty
            // result means the program was started with no arguments.
            File.WriteAllText(Path.Combine(folder, program), "#!/bin/sh\necho \"$@\" > " + asked + "\n");
            Process.Start("chmod", "+x " + Path.Combine(folder, program)).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The colon separator and chmod need a Unix-like host; the folder goes first so its
            // script is found before any real program of that name.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                act();
                // Waits up to 50 × 100 ms for the script to run, then 100 ms more so its write has
                // finished; if the file never appears, the read throws and the test fails.
                for (int tries = 0; !File.Exists(asked) && tries < 50; tries++)
                    Thread.Sleep(100);
                Thread.Sleep(100);
                return File.ReadAllText(asked).Trim();
            }
            finally
            {
                // PATH is restored and the folder removed even when act or the read throws.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TrayShowsVersionServerNameAndAddress()
        {
            var icon = (NotifyIcon)Sample.Field(tray, "notifyIcon1");
            Assert.True(icon.Visible);
            // The tooltip has three lines: the name with major and minor version, the configured
            // server name, then the server address.
            Assert.Equal("SelsaVo " + Version.Instance.CurrentMajorAndMinorString() + "\n" + ApplicationConfig.Instance.Name +
                " server at\n" + WebServer.Instance.ListenerAddress, icon.Text);
        }

        [Fact]
        public void ViewOpensTheRemoteAtTheServersAddress()
        {
            var view = Open<FormView>("&View");
            Assert.Equal(WebServer.Instance.ListenerAddress, Sample.Find<Label>(view, "labelUrl").Text);
            // The refresh click has no assertion of its own; it only has to run without throwing.
            Sample.Find<Button>(view, "buttonRefresh").PerformClick();
            view.Close();
        }

        [Fact]
        public void SettingsSavedWithApplyStandAndCancelDropsAnEdit()
        {
            var config = ApplicationConfig.Instance;
            string name = config.Name;
            int port = config.Port, max = config.MaxListCount;
            try
            {
                // These values are set before the form opens, so the form is expected to show them
                // and to start with Apply disabled.
                config.Port = 9500;
                config.MaxListCount = 150;
                var settings = Open<FormSettings>("&Settings");
                var serverName = Sample.Find<TextBox>(settings, "serverNameTextBox");
                var apply = Sample.Find<Button>(settings, "applyButton");
                Assert.Equal(name, serverName.Text);
                Assert.Equal(9500, (int)Sample.Find<NumericUpDown>(settings, "portNumericUpDown").Value);
                Assert.Equal(150, (int)Sample.Find<NumericUpDown>(settings, "maxCountNumericUpDown").Value);
                Assert.False(apply.Enabled);

                serverName.Text = "Kitchen";
                Sample.Find<NumericUpDown>(settings, "portNumericUpDown").Value = 6262;
                Sample.Find<NumericUpDown>(settings, "maxCountNumericUpDown").Value = 42;
                Sample.Find<CheckBox>(settings, "checkBoxCheckForUpdates").Checked = true;
                // Any edit enables Apply, and Apply saves the values and disables itself again.
                Assert.True(apply.Enabled);
                apply.PerformClick();
                Assert.False(apply.Enabled);

                var stored = ReadAgain();
                Assert.Equal("Kitchen", stored.Name);
                Assert.Equal(6262, stored.Port);
                Assert.Equal(42, stored.MaxListCount);
                Assert.True(stored.CheckForUpdates);

                serverName.Text = "Cellar";
                // Cancel disposes the form without saving the edit, so the stored name stays
                // Kitchen.
                Sample.Find<Button>(settings, "cancelButton").PerformClick();
                Assert.True(settings.IsDisposed);
                Assert.Equal("Kitchen", ReadAgain().Name);
            }
            finally
            {
                // Restores the shared Instance; CheckForUpdates is set off rather than back to its
                // earlier value.
                config.Name = name;
                config.Port = port;
                config.MaxListCount = max;
                config.CheckForUpdates = false;
            }
        }

        [Fact]
        public void RescanRebuildsTheCacheAndRestartsTheServer()
        {
            string cache = Path.Combine(Sample.Folder, "cache.txt");
            // A one-line stale cache shows whether the rescan rewrote it.
            File.WriteAllText(cache, "stale\n");
            var settings = Open<FormSettings>("&Settings");
            try
            {
                Sample.Find<Button>(settings, "rescanMediaArchive").PerformClick();
                Assert.Equal(13, File.ReadAllLines(cache).Length);
                // The rescan ends by starting the web server again, so the newest log entry is its
                // start message and the start page answers on the configured port.
                Assert.StartsWith("Web server started at", Log.Instance.Read().Last().Description);
                Assert.Contains("SelsaVo start menu", Sample.Get("http://localhost:" + ApplicationConfig.Instance.Port + "/").Item3);
            }
            finally
            {
                // Stops the server and its Broker so no listener is left on the port for later
                // tests.
                WebServer.StopWebServer();
                settings.Close();
            }
        }

        [Fact]
        public void LaunchMediaPlayerStartsWmplayer()
        {
            var settings = Open<FormSettings>("&Settings");
            // Both the link and the picture start the player with no arguments.
            Assert.Equal("", Launched("wmplayer.exe", () => Sample.Call(settings, "launchWMPlayerLinkLabelClicked")));
            Assert.Equal("", Launched("wmplayer.exe", () => Sample.Call(settings, "wmplayerPictureBox_Click")));
            settings.Close();
        }

        [Fact]
        public void RegistrationKeyPastedIntoOneBoxIsCheckedAtOnce()
        {
            var settings = Open<FormSettings>("&Settings");
            // A whole key pasted into the third box is spread over all five boxes, and
            // Registration gets it at once, upper-cased.
            Sample.Find<TextBox>(settings, "registrationBox3").Text = "abcde-00000-fghij-klmno-12345";

            Assert.Equal("abcde", Sample.Find<TextBox>(settings, "registrationBox1").Text);
            Assert.Equal("12345", Sample.Find<TextBox>(settings, "registrationBox5").Text);
            Assert.Equal("ABCDE-00000-FGHIJ-KLMNO-12345", Registration.Instance.Key);
            Assert.False(Registration.Instance.Okay);
            // A refused key leaves the label's text and font unchanged.
            Assert.Equal("Registration key", Sample.Find<Label>(settings, "regLabel6").Text);
            Assert.False(Sample.Find<Label>(settings, "regLabel1").Font.Strikeout);

            // The buy link starts the browser with the site's purchase address as its only
            // argument.
            Assert.Equal("http://www.selsavo.example#buy", Launched("iexplore", () => Sample.Call(settings, "linkLabel1_LinkClicked")));
            settings.Close();
        }

        [Fact]
        public void LogListsTheMessagesNewestIncludedOnReload()
        {
            var log = Open<FormLog>("&Log");
            var list = Sample.Find<ListView>(log, "listViewLog");
            // The list already matches the log when the form opens, before any Reload click.
            Assert.Equal(Log.Instance.Read().Count, list.Items.Count);

            Log.Instance.Add("Message", "Logged after opening");
            Sample.Find<Button>(log, "buttonReload").PerformClick();
            // Sub-item 0 is the date, so the name and description sit at 1 and 2.
            var newest = list.Items[list.Items.Count - 1];
            Assert.Equal("Message", newest.SubItems[1].Text);
            Assert.Equal("Logged after opening", newest.SubItems[2].Text);
            log.Close();
        }

        [Fact]
        public void AboutShowsTheVersionAndOkClosesIt()
        {
            var about = Open<FormAbout>("&About");
            Assert.Equal("Version " + Version.Instance.CurrentVersion(), Sample.Find<Label>(about, "labelVersion").Text);
            Sample.Find<Button>(about, "buttonOk").PerformClick();
            // Close disposes a form that was not shown with ShowDialog, so IsDisposed shows that
            // OK closed it.
            Assert.True(about.IsDisposed);
        }

        [Fact]
        public void ExitRemovesTheTrayIcon()
        {
            var icon = (NotifyIcon)Sample.Field(tray, "notifyIcon1");
            Click("E&xit");
            // Exit hides the tray icon and disposes the tray form.
            Assert.False(icon.Visible);
            Assert.True(tray.IsDisposed);
        }
    }
}
