/*
 * Starts the application by installing process-wide exception logging and reading command-line
 * switches into the stored settings. It then shows a splash window on its own STA thread while the
 * main window is built and run on the calling thread. The main window drives the splash through
 * two events: UpdateSplash passes each loading state, and LoadCompleted closes the splash and
 * brings the main window forward. Both threads share the splash field, which is cleared once the
 * splash closes, so each handler checks it for null or disposal first.
 */
using System;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using DoughMonitor.Properties;
using System.Threading;

namespace DoughMonitor
{
    static class Program
    {
        /// <summary>
        /// The logger is named after the Program type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        static SplashScreen loadingSplash;
        static DoughMonitorGui doughMonitorGui;
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            log.Debug("StartUp ------------------------ ");
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionTrapper;
            Application.ThreadException += Application_ThreadException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The plateau count is set before the dead-volume reader calls Save, so it is stored
            // along with that save. The session flag reset below comes after that save.
            ReadArgumentForPlateauValue(args);
            ReadArgumentForDeadVolumeCorrection(args);
            // defaults for this session
            ResetSessionVars();
            try
            {
                LoadSplash();
            }
            catch (Exception e)
            {
                log.Fatal("Programm was killed", e);
                // Rethrowing still ends the process after logging.
                throw;
            }
        }

        static void ResetSessionVars()
        {
            Settings.Default.SessionAllowAnySlope = false;
        }

        private static void LoadSplash()
        {
            loadingSplash = new SplashScreen();

            if (loadingSplash != null)
            {
                // Splash screen as a Windows Form running in parallel
                Thread splashThread = new Thread
                    (
                        new ThreadStart
                        (() =>
                        {
                            Application.Run(loadingSplash);
                            return;
                        }
                        )
                    );
                // A Windows Forms message loop needs a single-threaded apartment.
                splashThread.SetApartmentState(ApartmentState.STA);
                splashThread.Start();
            }
            // Load DoughMonitor gui
            doughMonitorGui = new DoughMonitorGui();
            doughMonitorGui.LoadCompleted += DoughMonitorGuiLoadCompleted;
            doughMonitorGui.UpdateSplash += DoughMonitorGuiUpdateSplash;
            // Start the main window
            Application.Run(doughMonitorGui);
            if (loadingSplash != null && !loadingSplash.Disposing && !loadingSplash.IsDisposed)
            {
                // The splash window's handle belongs to the splash thread, so calls to it are
                // marshalled there. This branch is reached only if loading never completed,
                // because completion disposes and clears the splash. Closing it ends the splash
                // thread, so the process can end.
                loadingSplash.Invoke(new Action(() => loadingSplash.Close()));
            }
        }
        /// <summary>
        /// Any argument that contains "pvc", in any case, is used when the rest of it parses as an
        /// integer once every "pvc" is removed. For example, "PVC12" becomes "pvc12", then "12",
        /// then 12. Later matches overwrite earlier ones, so the last match wins. Main ignores the
        /// returned flag.
        /// </summary>
        private static bool ReadArgumentForPlateauValue(string[] args)
        {
            bool result = false;
            foreach (string arg in args)
            {
                string lowerArg = arg.ToLower();
                int val;
                if (lowerArg.Contains("pvc") && int.TryParse(lowerArg.Replace("pvc", ""), out val))
                {
                    Settings.Default.PlateauValueCount = val;
                    result = true;
                    log.Debug("New PlateauValueCount: " + val);
                }
            }
            return result;
        }
        private static bool ReadArgumentForDeadVolumeCorrection(string[] args)
        {
            bool result = false;
            // The flag starts as false on every launch, so correction is on only when an argument
            // containing "dvcor" is passed.
            Settings.Default.UseDeadVolumeCorrection = false;
            foreach (string arg in args)
            {
                if (arg.ToLower().Contains("dvcor"))
                {
                    Settings.Default.UseDeadVolumeCorrection = true;
                    result = true;
                    log.Info("DeadVolumeCorrection: DeadVolume will be increased by produced Voluem");
                }
            }
            // This stores both switch values for later launches.
            Settings.Default.Save();
            return result;
        }

        // Handle UI exceptions
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // The handler only logs. The UI message loop keeps running after it returns.
            log.Fatal("Unhandled Exception Trapped: ", e.Exception);
        }

        // Handle non-UI exceptions
        static void UnhandledExceptionTrapper(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // When ExceptionObject is not an Exception, the cast yields null, and the fallback
                // below logs its text instead.
                log.Fatal("Unhandled Exception Trapped: ", e.ExceptionObject as Exception);
            }
            catch (Exception)
            {
                log.Fatal("Unhandled Exception Trapped: " + e.ExceptionObject.ToString());
            }
        }

        private static void DoughMonitorGuiUpdateSplash(object sender, UpdateSplashEventArgs e)
        {
            // The GUI can raise this after LoadCompleted has already closed and cleared the
            // splash.
            if (loadingSplash == null || loadingSplash.Disposing || loadingSplash.IsDisposed)
                return;

            log.Debug("UpdateSplash changed " + e.LoadingState.ToString());
            // State is set here from the GUI thread. Only the bring-to-front step is queued
            // without blocking to the thread that owns the splash.
            loadingSplash.State = e.LoadingState;
            try
            {
                loadingSplash.BeginInvoke(new Action(() =>
                                    {
                                        // Turning TopMost on and then off lifts the window above
                                        // the others without leaving it pinned there.
                                        loadingSplash.TopMost = true;
                                        loadingSplash.Activate();
                                        loadingSplash.TopMost = false;
                                    }));
            }
            catch (Exception ex)
            {
                log.Fatal("Unexpected Error in UpdateSplash", ex);
            }
        }

        private static void DoughMonitorGuiLoadCompleted(object sender, EventArgs e)
        {
            if (loadingSplash == null || loadingSplash.Disposing || loadingSplash.IsDisposed)
                return;

            // Unsubscribing stops later state updates from reaching a splash that is closing.
            doughMonitorGui.UpdateSplash -= DoughMonitorGuiUpdateSplash;
            // A fast load can end before the splash thread has made the window's handle, which
            // BeginInvoke needs.
            SpinWait.SpinUntil(() => loadingSplash.IsHandleCreated, 5000);
            // Closing the splash on its own thread ends that thread's Application.Run. Clearing
            // the field lets the other checks see that the splash is gone.
            loadingSplash.BeginInvoke(new Action(() =>
                                {
                                    loadingSplash.Close();
                                    loadingSplash.Dispose();
                                    loadingSplash = null;
                                }));
            // The same TopMost toggle moves focus from the splash to the main window.
            doughMonitorGui.TopMost = true;
            doughMonitorGui.Activate();
            doughMonitorGui.TopMost = false;
        }      
    }
}
