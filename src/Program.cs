/*
 * Starts the program by fetching its singletons, turning on file logging and handling unhandled
 * exceptions, and a named mutex lets only one instance run. Main then checks for updates, starts
 * two registration reminder threads, refreshes the media cache, and runs the web server for as
 * long as the deskbar form's message loop runs. ApplicationConfig keeps the server settings in the
 * executable's configuration file: it writes defaults when the section is missing and saves after
 * each accepted change. The order matters, since log and the registration state must be ready
 * before the handlers and threads read them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Configuration;

namespace SelsaVo {
    public class Program {
        private static Log log;
        private static Version version;
        private static ApplicationConfig config;
        private static Registration registration;
        private static Thread registrationThread;
        private static Thread registrationExitThread;
        private static WebServer webServer;
        private static Globals globals;
         public static void InitializeUnhandledExceptionHandler() {
            // Attaches DbgExceptionHandler, which only logs and shows a short message.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(DbgExceptionHandler);
        }
         public static void DbgExceptionHandler(Object sender, UnhandledExceptionEventArgs args) {

            Exception e = (Exception) args.ExceptionObject;
            log.Debug("Exception",e.Message + "\n" + e.GetType() + "\nStack Trace:\n" + e.StackTrace);

            MessageBox.Show(
                         "A fatal problem has occurred.\n" + e.Message +
                         "\nin: " + e.GetType(),
                         "Program Stopped",
                         MessageBoxButtons.OK, MessageBoxIcon.Error,
                         MessageBoxDefaultButton.Button1
                       );
        }

        [STAThread]
        static void Main() {
            // The singletons are fetched first because the exception handlers and later steps use
            // log.
            log = Log.Instance;
            version = Version.Instance;
            webServer = WebServer.Instance;
            globals = Globals.Instance;
            config = ApplicationConfig.Instance;
            globals.StartupPath = Application.StartupPath;
            // File logging goes into the startup folder and starts before the first log.Add.
            log.EnableFileLogging(Application.StartupPath);

            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionHandler);

            Application.EnableVisualStyles();

            // The mutex is created with initial ownership; a second instance, which does not get
            // it, ends here. Referencing mtx at the end of Main keeps it alive until the program
            // exits.
            System.Threading.Mutex mtx = new System.Threading.Mutex(true, "SelsaVo_running", out bool createdNew);
            if (!createdNew)
                return;
            // These lines run only in the first instance.
            log.Add("Message", "Welcome to SelsaVo " + version.CurrentVersion());
            log.Add("Message", "Newest downloadable version " + version.NewestVersion());
            CheckForUpdate();

           

            log.Debug("Program.cs", "Main() - 052");
            registration = Registration.Instance;
            log.Debug("Program.cs", "Main() - 58");
            // Runs before the threads start, because CheckForRegistrationKeyAndQuit reads Okay
            // right away and decides then whether to start its countdown.
            registration.CheckExistingKey(Application.StartupPath);
            log.Debug("Program.cs", "Main() - 059");
            // Two threads: one repeats a reminder every 65 minutes, and the other closes the
            // program after 60 minutes if it was unregistered at start.
            registrationThread = new Thread(new ThreadStart(CheckForRegistrationKey));
            registrationThread.Start();
            registrationExitThread = new Thread(new ThreadStart(CheckForRegistrationKeyAndQuit));
            registrationExitThread.Start();
            log.Debug("Program.cs", "Main() - 066");
            log.Add("Message", "Updating media collection cache");

            MediaFarm mFarm = new MediaFarm();
            mFarm.FetchSongMediaCollection(false);

            
            // Logging is enabled again before the server and form run.
            log.Disable = false;
            // Application.Run blocks until the form closes, so the web server runs for the form's
            // lifetime.
            WebServer.StartWebServer();
            Application.Run(new FormDeskbar());
            WebServer.StopWebServer();
            // New threads are foreground threads by default, so they are aborted here to let the
            // process end while they sleep.
            if (registrationThread != null) {
                registrationThread.Abort();
            }
            if (registrationExitThread != null) {
                registrationExitThread.Abort();
            }
            GC.KeepAlive(mtx);
        }
        private static void CheckForUpdate() {
            // Nothing happens unless update checks are enabled in the config and a newer version
            // is reported; answering Yes starts a browser process on the download page.
            if (config.CheckForUpdates && version.UpdateAvailable()) {
                log.Add("Message", "A newer version of SelsaVo is available, version " + version.NewestVersion());
                DialogResult update = MessageBox.Show("A newer version (" + version.NewestVersion() + ") of SelsaVo is available." +
                                             "Want to visit http://www.mediacontrol.example download section?", "SelsaVo Update",
                                             MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (update == DialogResult.Yes) {
                    Process DownloadSelsaVo = new Process();
                    DownloadSelsaVo.EnableRaisingEvents = false;
                    DownloadSelsaVo.StartInfo.FileName = "iexplore";
                    DownloadSelsaVo.StartInfo.Arguments = "http://www.mediacontrol.example#download";
                    DownloadSelsaVo.Start();
                }
            }
        }

        /// So we dont pull on and on.
        public static void CheckForRegistrationKeyAndQuit() {
            // Okay is read once: if registered then, the method returns at once. Otherwise it
            // sleeps 60 × 60000 = 3,600,000 ms, stops the reminder thread and the service, shows a
            // notice, opens the purchase page and exits.
            int checkEverySoOftenInMinutes = 60;
            if (registration.Okay == false) {
                Thread.Sleep(60000 * checkEverySoOftenInMinutes );
                registrationThread.Abort();
                WebServer.StopService();
                MessageBox.Show("Please registrate SelsaVo and support the further development!\n\nSelsaVo has been used for more than " + checkEverySoOftenInMinutes +
                                  " minutes and will now exit.\n\nThis will not happen when SelsaVo is registrated.\n\nBuy the registration key at www.mediacontrol.example", "SelsaVo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Process PurchaseSelsaVo = new Process();
                PurchaseSelsaVo.EnableRaisingEvents = false;
                PurchaseSelsaVo.StartInfo.FileName = "iexplore";
                PurchaseSelsaVo.StartInfo.Arguments = "http://www.mediacontrol.example#buy";
                PurchaseSelsaVo.Start();
                Application.Exit();
            }
        }
        /// So we dont pull on and on.
        public static void CheckForRegistrationKey() {
            int checkEverySoOftenInMinutes = 65;
            // Okay is checked again after each 65-minute sleep, so the reminders stop once the key
            // is valid.
            while (registration.Okay == false) {
                Thread.Sleep(60000 * checkEverySoOftenInMinutes );
                MessageBox.Show("Please registrate SelsaVo and support the further development!\nThis popup will go away when SelsaVo is registrated.\n\nBuy the registration key at www.mediacontrol.example", "SelsaVo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// Catches all unhandled exception
        /// http://www.codeproject.com/csharp/ExceptionHandler.asp
        private static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs ue) {
            // Gets the Exception
            Exception e = (Exception) ue.ExceptionObject;
            // Creates the message to be shown
            string msg = "Unhandled Exception:\n\n" + e.Message + "\n\n" + e.GetType() +
                "\n\nStack Trace:\n" + e.StackTrace + "\n\n" +
                "Please send this information to support@mediacontrol.example\n\n";
            // The full text, stack trace included, is logged and then shown to the user.
            log.Debug("UnhandledException!!!", msg);
            MessageBox.Show(msg, "Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

      
    }

    /// <summary>
    /// Singleton created when the static Instance field is initialized; every setter saves the
    /// whole configuration file.
    /// </summary>
    internal sealed class ApplicationConfig {
        /// Programwide configuration handler class.
        private System.Configuration.Configuration config;
        /// Handling of server configurations.
        private ServerConfig serverConfig;
        /// Programwide configuration.
        public static readonly ApplicationConfig Instance = new ApplicationConfig();
        /// Programwide configuration handler class.
        private ApplicationConfig() {
            // ConfigurationUserLevel.None opens the application's own configuration file next to
            // the executable.
            config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The stored section is read first; defaults are written only when there is none.
            serverConfig = config.GetSection("serverConfig") as ServerConfig;
            // The defaults are name "Livingroom", port 6060, 30 list rows and update checks turned
            // off.
            if (serverConfig == null) {
                serverConfig = new ServerConfig();
                serverConfig.name = "Livingroom";
                serverConfig.port = 6060;
                serverConfig.maxListCount = 30;
                serverConfig.checkForUpdates = false;
                try {
                    // A section of another type makes the cast give null; removing it first lets
                    // Add run, which would fail on an existing name. Failures of the remove are
                    // ignored.
                    config.Sections.Remove("serverConfig");
                }
                catch {
                }
                config.Sections.Add("serverConfig", serverConfig);
                config.Save();
            }
        }
        public string Name {
            get {
                return serverConfig.name;
            }
            set {
                // A null name is ignored and nothing is saved.
                if (value != null) {
                    serverConfig.name = value;
                    config.Save();
                }
            }
        }
        public int Port {
            get {
                return serverConfig.port;
            }
            set {
                // Only 81 to 9998 is accepted: 6060 is stored, while 80 or 9999 is ignored without
                // any message.
                if (value > 80 && value < 9999) {
                    serverConfig.port = value;
                    config.Save();
                }
            }
        }
        public int MaxListCount {
            get {
                return serverConfig.maxListCount;
            }
            set {
                // Values of 0 or less are ignored; MediaCollection uses this as its row cap.
                if (value > 0) {
                    serverConfig.maxListCount = value;
                    config.Save();
                }
            }
        }
        public bool CheckForUpdates {
            get {
                return serverConfig.checkForUpdates;
            }
            set {
                // Every assignment is stored and saved, with no check.
                serverConfig.checkForUpdates = value;
                config.Save();
            }
        }
    }
}
