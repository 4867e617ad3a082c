/*
 * Runs the main window. At load it prepares the settings folders, finds measuring heads from saved
 * HeadInfo XML files and from sensors on COM ports, loads dough templates into the Templates menu,
 * and builds one head-info control and one method-selection row per head. Each loading step
 * reports to a splash screen through UpdateSplash, with a blocking delay, and LoadCompleted marks
 * the end. Pressing Start creates an RppLink kept in HeadInfoToRppLinkMap. Its published output
 * drives the head controls, reports and valve check, and its published data feeds the chart of the
 * selected tab through ActiveSeries. Closing is cancelled once and routed through
 * ClosingRequested, which stops sensors and writes pending reports before the real Close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DoughMonitor.Properties;
using System.Timers;
using EvteRex;
using EvteRex.Extensions;
using DoughMonitor.Resources;

namespace DoughMonitor
{
  /// <summary>
    /// Main Class for GUI for YeastForce Monitor
    /// </summary>
    public partial class DoughMonitorGui : Form
    {
        #region Events
        /// <summary>
        /// called on closing the YFM form.  GUI_.FormClosed
        /// </summary>
        private event EventHandler ClosingRequested;

        /// <summary>
        /// called when load and init completed
        /// </summary>
        public event EventHandler LoadCompleted;

        /// <summary>
        /// called to update the GUI splash screen
        /// </summary>
        public event EventHandler<UpdateSplashEventArgs> UpdateSplash;

        /// <summary>
        /// Hides the form until loading is completed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event, so ProbeControlGUI_Load and the whole Initialize
            // chain, including OnLoadCompleted and its Show call, run inside this call before the
            // Hide below.
            base.OnLoad(e);

            // Hide form from SplashScreen finished till split screen finished
            Hide();
        }

        /// <summary>
        /// Handling finishing CTOR initialization, send event to handler to close splash screen,
        /// showing main form
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnLoadCompleted(EventArgs e)
        {
            // This is the last splash step. Counting from the constructor it is the eighth
            // OnUpdateSplash call, so with a 200 ms splashDelay at least 1.6 s of blocking waits
            // have passed, plus the delay on the next line.
            OnUpdateSplash(new UpdateSplashEventArgs(SplashScreen.LoadingState.Finalized));
            // Blocks the UI thread for splashDelay so the splash screen can paint its final state
            // before the subscriber closes it.
            Task.Delay(splashDelay).Wait();
            // eigentlich hat der Event Handler die Aufgabe, hier im Programm den Splash Screen zu schließen
            LoadCompleted?.Invoke(this, e);
            // The window is shown only after the LoadCompleted subscribers have run.
            Show();
            // Setting TopMost on and back off brings the window in front of other windows once,
            // without keeping it permanently on top.
            TopMost = true;
            Activate();
            TopMost = false;

        }

        /// <summary>
        /// Every splash step passes through here, so each step costs splashDelay milliseconds of
        /// blocking wait on the calling thread, which is the UI thread during construction and
        /// Load.
        /// </summary>
        protected virtual void OnUpdateSplash(UpdateSplashEventArgs e)
        {
            // The wait comes before the event, so the previous state stays visible for at least
            // splashDelay.
            Task.Delay(splashDelay).Wait();
            UpdateSplash?.Invoke(this, e);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Selects which chart UpdateChart refreshes and which series type each RppLink binds in
        /// BindData. It is set from the visible chart tab's text in
        /// TabControl_SelectedIndexChanged.
        /// </summary>
        public ActiveSeries ActiveSeries { get; set; }

        /// <summary>
        /// Static, but assigned a new instance in every DoughMonitorGui constructor, so the last
        /// window created owns it. It holds the SensorId-to-COM-port map used to build and
        /// reconnect heads.
        /// </summary>
        public static AvailableComSensors AvailableComSensors { get; set; }

        /// <summary>
        /// Set once in InitializeAssemblyVersion as Major.Minor.Build.
        /// </summary>
        public static string AssemblyVersion { get; private set; }

        #endregion


        #region privat and internal fields

        /// <summary>
        /// log4net logger named after this class.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Static and keyed by template Title, so two templates with the same title cannot coexist:
        /// Dictionary.Add throws ArgumentException, and the callers of
        /// AddTemplateToYeastForceMonitor catch it.
        /// </summary>
        internal static Dictionary<string, DoughTemplate> AvailableTemplates { get; private set; } = new Dictionary<string, DoughTemplate>();

        /// <summary>
        /// Holds one RppLink per head that has started a measurement, inspection or one-point run.
        /// A head's presence as a key is what the start handlers test to ignore a second start, and
        /// the entry is removed only in HeadInfoControl_ResetHeadInfo.
        /// </summary>
        private Dictionary<HeadInfo, RppLink> HeadInfoToRppLinkMap = new Dictionary<HeadInfo, RppLink>();

        /// <summary>
        /// Filled by the private InitChartSettings overload each time the charts are set up.
        /// </summary>
        private List<Chart> charts = new List<Chart>();

        internal static string AppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        /// <summary>
        /// Head list in display order. InitializeHeadInfoControls replaces it with the name-sorted
        /// map values unless duplicate custom names were found.
        /// </summary>
        private List<HeadInfo> AvailableHeadInfos { get; set; } = new List<HeadInfo>();

        /// <summary>
        /// Head lookup sorted by CustomName. A head whose name is already present is kept out of
        /// this map but stays in AvailableHeadInfos.
        /// </summary>
        private SortedDictionary<string, HeadInfo> SortedHeadNameToHeadInfoMap { get; set; } = new SortedDictionary<string, HeadInfo>();

        /// <summary>
        /// Guards AvailableHeadInfos and SortedHeadNameToHeadInfoMap while the parallel load tasks
        /// add heads, since neither collection is thread-safe.
        /// </summary>
        private readonly object headInfoLock = new object();

        /// <summary>
        /// The single link whose details are currently active. RppLink_Activated deactivates the
        /// previous one, and DeleteSensor clears this when the active link is removed.
        /// </summary>
        private RppLink activeLink;

        /// <summary>
        /// Status colours are shared with other classes through internal static access.
        /// </summary>
        internal static Color ColorRunning = Color.FromArgb(200, 240, 200);

        internal static Color ColorError = Color.FromArgb(210, 110, 110);

        internal static Color ColorCritical = Color.FromArgb(252, 3, 3);

        internal static Color ColorWarning = Color.FromArgb(252, 244, 3);

        internal static Color ColorDisabled = Color.LightSalmon;

        /// <summary>
        /// Shared fonts created once for the whole process and never disposed here.
        /// </summary>
        internal static Font MonospaceFont = new Font(FontFamily.GenericMonospace, 8F);

        internal static Font MonospaceFont10Bold = new Font(FontFamily.GenericMonospace, 10F, FontStyle.Bold);

        /// <summary>
        /// Milliseconds that each OnUpdateSplash and OnLoadCompleted call blocks for.
        /// </summary>
        private int splashDelay = 200;

        /// <summary>
        /// Interval of 10000 ms. It is a System.Timers timer, so Elapsed runs on a thread-pool
        /// thread. Each head hooks into it through AddTimerForSensorUpdate in AddHeadToGui.
        /// </summary>
        private System.Timers.Timer UpdateSensorTimer = new System.Timers.Timer(10000);

        #endregion

        /// <summary>
        /// Constructor YFM Main windows
        /// </summary>
        public DoughMonitorGui()
        {
            // Controls must exist before anything else touches them. The real initialisation waits
            // until the Load event, in Initialize.
            InitializeComponent();
            log.Info("Dough Monitor GUI startet");
            // First splash step. This call already blocks for splashDelay inside the constructor.
            OnUpdateSplash(new UpdateSplashEventArgs(SplashScreen.LoadingState.ShowScreen));
            // Create AvailableComSensors
            AvailableComSensors = new AvailableComSensors(this);
            // At this point only the sensor registry exists. Heads, templates and charts are set
            // up in Initialize on Load.
            log.Info("YeastForceMonitor Initialized");
            
        }

        /// <summary>
        /// Load handler. It runs inside base.OnLoad, within the OnLoad override above.
        /// </summary>
        private void ProbeControlGUI_Load(object sender, EventArgs e)
        {
            Initialize();
        }

        /// <summary>
        /// The order matters. Settings must come first because head and template discovery read
        /// XmlSettingsFolder. Note that InitializeHeadsAndTemplates ends by calling
        /// OnLoadCompleted, so the window is shown before the chart tabs and handlers are set up.
        /// </summary>
        private void Initialize()
        {
            // Sets AssemblyVersion and the window title.
            InitializeAssemblyVersion();
            InitializeSettings();
            InitializeHeadsAndTemplates();
            InitializeChartTabs();
            InitializeHandler();
        }

        /// <summary>
        /// Wires the deferred-close handler and mirrors mouse-wheel scrolling between the head
        /// column and the method column. It also starts the sensor update timer that the heads
        /// hooked into in AddHeadToGui.
        /// </summary>
        private void InitializeHandler()
        {
            ClosingRequested += ProbeControlGui_ClosingRequested;
            // The MouseWheel events are routed to the same handlers as Scroll, so wheel scrolling
            // also keeps both columns aligned.
            flowLayoutPanelHeadInformation.MouseWheel += FlowLayoutPanelHeadInformation_Scroll;
            flowLayoutPanelMethodSelection.MouseWheel += FlowLayoutPanelMethodSelection_Scroll;
            // The timer is started before Elapsed is subscribed here. The heads were already
            // attached to it in AddHeadToGui.
            UpdateSensorTimer.Start();
            UpdateSensorTimer.Elapsed += UpdateSensorTimer_Elapsed;
        }

        private void UpdateSensorTimer_Elapsed(object sender, ElapsedEventArgs e)
        {

        }

        private void InitializeAssemblyVersion()
        {
            // Get current version of our application
            Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
            AssemblyVersion = String.Format(CultureInfo.CurrentCulture, "{0}.{1}.{2}", currentVersion.Major, currentVersion.Minor, currentVersion.Build);
            Text = LocalisationStrings.DoughMonitorTitle + AssemblyVersion;
            log.Debug(this.Text);
        }

        /// <summary>
        /// The four optional chart tabs start checked. Unchecking them here raises their
        /// CheckedChanged handlers, which hide the tabs, so the ShowAdditionalCharts setting only
        /// needs to flip the check marks.
        /// </summary>
        private void InitializeChartTabs()
        {
            if (!Settings.Default.ShowAdditionalCharts)
            {
                tsEnableConcentration.Checked = false;
                tsEnableFlow.Checked = false;
                tsEnablePressure.Checked = false;
                tsEnableTemp.Checked = false;
            }

            // The factored-volume tab only makes sense when a factor other than 1 is set: for
            // example 1.2 shows it and 1.0 hides it.
            TabProducedFactorVolume.SetVisibility(Settings.Default.VolumeFactor != 1.0);
        }

        /// <summary>
        /// Discovery order: refresh COM sensors, load heads from XML, add heads for COM ports, load
        /// templates, then build the controls. It ends with OnLoadCompleted, which shows the
        /// window.
        /// </summary>
        private void InitializeHeadsAndTemplates()
        {
            OnUpdateSplash(new UpdateSplashEventArgs(SplashScreen.LoadingState.SearchCOMPorts));
            // Running the async refresh inside Task.Run keeps its continuations off the UI
            // synchronisation context, so blocking the UI thread with Wait does not wait on the
            // same thread the awaits need.
            Task.Run(async () => { await AvailableComSensors.Refresh(); }).Wait();

            // Needs the SensorIdToComPortMap filled by the refresh above, because it is passed
            // into HeadInfo.InitializeFromXml.
            GetHeadInfoXmlFiles();
            InitHeadsWithRemainingComPorts();

            // Templates are loaded after the heads exist, but before InitializeHeadInfoControls
            // creates the method-selection controls that list them.
            SearchAndLoadTemplates();

            InitializeHeadInfoControls();

            // Removes the placeholder currentDataControl placed in FlowPanelCurrentData by
            // InitializeComponent. RppLink controls are added to this panel later, on Start.
            FlowPanelCurrentData.Controls.Clear();
            // Signals that loading is finished. It raises LoadCompleted and shows the window.
            OnLoadCompleted(EventArgs.Empty);
        }

        /// <summary>
        /// Ensures the output, report, settings and protocol locations exist in the user settings,
        /// creating the folders on disk as needed. Each path is filled only when it is empty, so
        /// user-chosen paths are kept.
        /// </summary>
        private void InitializeSettings()
        {
            // ApplicationSettingsBase.Upgrade copies values from a previous installation's user
            // settings. The flag is cleared and saved so this happens only once.
            if (Settings.Default.UpgradeRequired)
            {
                Settings.Default.Upgrade();
                Settings.Default.UpgradeRequired = false;
                Settings.Default.Save();
            }

            // When the output folder is empty, the report folder is derived from it in the same
            // step. The separate check below covers the case where only ReportFolder is empty.
            if (String.IsNullOrEmpty(Settings.Default.StandardOutputFolder)) // folder for logs, reports, settings
            {
                Settings.Default.StandardOutputFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "EvteRex", "YeastForce Monitor");
                // Directory.CreateDirectory does nothing when the folder already exists, so
                // repeated starts are harmless.
                Directory.CreateDirectory(Settings.Default.StandardOutputFolder);

                Settings.Default.ReportFolder = Path.Combine(Settings.Default.StandardOutputFolder, "Report");
                Directory.CreateDirectory(Settings.Default.ReportFolder);
            }

            if (String.IsNullOrEmpty(Settings.Default.ReportFolder))  // subfolder reports
            {
                Settings.Default.ReportFolder = Path.Combine(Settings.Default.StandardOutputFolder, "Report");
                Directory.CreateDirectory(Settings.Default.ReportFolder);
            }

            if (String.IsNullOrEmpty(Settings.Default.XmlSettingsFolder))
            {
                // Head and template XML files are looked up in this folder by GetHeadInfoXmlFiles
                // and SearchAndLoadTemplates.
                Settings.Default.XmlSettingsFolder = Path.Combine( AppDataFolder, "EvteRex", "YeastForceMonitor", "Settings");
                Directory.CreateDirectory(Settings.Default.XmlSettingsFolder);
            }

            if (String.IsNullOrEmpty(Settings.Default.ProtocolFile))
            {
                // The protocol CSV is placed in the report folder, so ReportFolder has to be
                // resolved before this point.
                Settings.Default.ProtocolFile = Path.Combine(Settings.Default.ReportFolder, "YeastForceMonitorProtocol.csv");
                Settings.Default.Save();
            }

         // Overwritten on every start, so any other value stored for OnePointSlopeRange does not
         // survive a restart. The Save below also persists the folder paths set above that were
         // not saved in their own branch.
         Settings.Default.OnePointSlopeRange = 330;
         Settings.Default.Save();
        }

        /// <summary>
        /// Set by GetHeadInfoXmlFiles when two XML heads share a CustomName. While it is set,
        /// InitializeHeadInfoControls keeps the unsorted list so that no head goes missing.
        /// </summary>
        private bool SomeHeadInfosWithSameCustomName;

        /// <summary>
        /// Stays false until ProbeControlGui_ClosingRequested has finished. While it is false,
        /// FormClosing cancels the close and starts the closing sequence instead.
        /// </summary>
        private bool ReadyForClosing;

        #region Head Info

        /// <summary>
        /// Loads every HeadInfo_*.xml in the settings folder in parallel, one task per file, and
        /// adds each resulting head to both head collections under headInfoLock.
        /// </summary>
        private void GetHeadInfoXmlFiles()
        {
            OnUpdateSplash(new UpdateSplashEventArgs(SplashScreen.LoadingState.SearchHeadInfoXML));
            // Both collections are rebuilt from scratch, so repeated calls do not duplicate heads.
            AvailableHeadInfos.Clear();
            SortedHeadNameToHeadInfoMap.Clear();

            // EnumerateFiles is lazy: the directory is read while iterating, and read again by
            // Count() in the final log line.
            var xmlFiles = Directory.EnumerateFiles(Settings.Default.XmlSettingsFolder,
                "HeadInfo_*.xml", SearchOption.TopDirectoryOnly);

            OnUpdateSplash(new UpdateSplashEventArgs(SplashScreen.LoadingState.InitHeadInfoFromXml));
            log.Debug("Init Head Info From XML");
            var tasks = new List<Task>();
            foreach (var file in xmlFiles)
            {
                tasks.Add(
                    Task.Run(() =>
                    {
                        // A file that throws during parsing, or that yields null, is logged and
                        // skipped. The other files still load.
                        HeadInfo headInfo = null;
                        try
                        {
                            headInfo = HeadInfo.InitializeFromXml(file, AvailableComSensors.SensorIdToComPortMap);
                        }
                        catch (Exception ex)
                        {
                            log.Fatal("Fatal Error Loading HeadInfo XMl", ex);
                        }

                        if (headInfo == null)
                            return;
                        // The lock covers both collections together, so the list and the map
                        // change as one step for each head.
                        lock (headInfoLock)
                        {
                            AvailableHeadInfos.Add(headInfo);
                            log.Debug("Add " + file);
                            try
                            {
                                // SortedDictionary.Add throws ArgumentException for a name that is
                                // already present. The head then stays in AvailableHeadInfos only,
                                // and the flag below makes the GUI use that list.
                                SortedHeadNameToHeadInfoMap.Add(headInfo.CustomName, headInfo);
                            }
                            catch (ArgumentException)
                            {
                                log.Info("Two HeadInfos have the same Custom Name: " + headInfo.CustomName);
                                SomeHeadInfosWithSameCustomName = true;
                            }
                            catch (Exception ex)
                            {
                                log.Fatal("Unknown Exception", ex);
                            }
                        }
                    }
                    ));
            }
            // Blocks until every file task has finished, so the counts logged and the collections
            // used afterwards are complete.
            Task.WaitAll(tasks.ToArray());
            // If two files share a name, the file count and the created count differ, for example
            // "Files: 3 - Created Heads: 2".
            log.Debug("Files: " + xmlFiles.Count() + "  - Created Heads: " + SortedHeadNameToHeadInfoMap.Count);
        }

        /// <summary>
        /// Zu vorhandenen HeadInfos Provesinfos für alle restlichen COM Ports erzeugen
        /// </summary>
        private void InitHeadsWithRemainingComPorts()
        {
            // The splash step is reported even when there is no port map and the method returns
            // straight away.
            OnUpdateSplash(new UpdateSplashEventArgs(SplashScreen.LoadingState.InitHeadsWithComSensors));
            // ComPorts > mit allen Heads synchronisieren und add new Heads

            if (AvailableComSensors.SensorIdToComPortMap == null)
                return;

            // Creates a HeadInfo for each port value in the sensor map, in parallel. Only heads
            // whose SensorId is not 0 are added to the collections.
            var tasks = new List<Task>();
            foreach (var port in (AvailableComSensors.SensorIdToComPortMap.Values))
            {
                tasks.Add(Task.Run(() =>
                    {
                        var headInfo = new HeadInfo(port);
                        if (headInfo == null) return;
                        
                        // A SensorId of 0 is treated as no usable sensor, and the head is dropped.
                        if (headInfo.SensorId != 0)
                        {
                            lock (headInfoLock)
                            {
                                AvailableHeadInfos.Add(headInfo);
                                // Unlike the XML path, a duplicate CustomName here is not caught
                                // inside the task.
                                SortedHeadNameToHeadInfoMap.Add(headInfo.CustomName, headInfo);
                            }
                            log.Debug("Add Com " + port + " as " + headInfo.CustomName);
                        }
                    }
                ));
            }
            // Blocks until all ports have been processed.
            Task.WaitAll(tasks.ToArray());
        }
        #endregion
        #region Templates
        /// <summary>
        ///   Vorhandene Templates als xml Files einlesen, Menu sortieren und Templates sortieren
        ///   wenn keine vorhanden, dann standard laden
        /// </summary>
        private void SearchAndLoadTemplates()
        {
            // Rebuilds AvailableTemplates and the template entries of the Templates menu from the
            // DoughTemplate_*.xml files.
            OnUpdateSplash(new UpdateSplashEventArgs(SplashScreen.LoadingState.SearchAndLoadCustomMethods));
            AvailableTemplates.Clear();

            // Template entries sit above templatesMenuStripSeparator, so its index is the number
            // of entries to remove. For example, with the separator at index 3, RemoveAt(0) runs
            // three times and the separator ends up first.
            var templateItemCount = TemplatesToolStripMenuItem.DropDownItems.IndexOf(templatesMenuStripSeparator);

            for (int i = 0; i < templateItemCount; i++)
            {
                // Index 0 is removed each time because the remaining items shift up after each
                // removal.
                TemplatesToolStripMenuItem.DropDownItems.RemoveAt(0);
            }

            var templates = Directory.EnumerateFiles(Settings.Default.XmlSettingsFolder,
                "DoughTemplate_*.xml", SearchOption.TopDirectoryOnly);
            foreach (var file in templates)
            {
                // Deserialize is outside the try block, so only the duplicate-title
                // ArgumentException from AddTemplateToYeastForceMonitor is caught. That template
                // is skipped, and the rest still load.
                var newTemplate = DoughTemplate.Deserialize(file);
                try
                {
                    AddTemplateToYeastForceMonitor(newTemplate);
                    log.Debug("Added " + file + " as Template");
                }
                catch (ArgumentException)
                {
                    log.Error("Was not able to Add a Template twice");
                }
            }
            // if no template loaded, lead standard File and redo search
            if (templates.Count() == 0)
            {
                // With no template files, a standard one is written and the whole search runs
                // again, so it is loaded and added to the menu through the same path as any other
                // file.
                log.Info("No Template exists, a Standard Template will becreated");
                CreateStandardTemplate();

                SearchAndLoadTemplates();
                log.Info("Standard Template loaded");
            }
        }

        /// <summary>
        /// Writes a template titled "Standard Start" with a DoughVolume of 35.0 through
        /// DoughTemplate.Save.
        /// </summary>
        private void CreateStandardTemplate()
        {
            new DoughTemplate() {Title = "Standard Start", DoughVolume = 35.0}.Save();
        }
        #endregion

        #region Heads etc
        /// <summary>
        /// Add the child Controls of head, method and control to the FlowLayoutPanels
        /// </summary>
        private void InitializeHeadInfoControls()
        {
            // Rebuilds the head entries of the Heads menu and both head columns from
            // AvailableHeadInfos.
            OnUpdateSplash(new UpdateSplashEventArgs(SplashScreen.LoadingState.AddCustomMethodControls));
            //Clear Heads 

            var headItemCount = HeadsToolStripMenuItem.DropDownItems.IndexOf(headsMenuStripSeparator);
            // Same technique as for templates: the head entries above headsMenuStripSeparator,
            // including the placeholder items from InitializeComponent, are removed from index 0
            // on.
            for (int i = 0; i < headItemCount; i++)
            {
                HeadsToolStripMenuItem.DropDownItems.RemoveAt(0);
            }

            // Without duplicate names, the display order becomes the alphabetical order of
            // CustomName. For example, heads loaded as "B" then "A" are shown as "A", "B".
            if (!SomeHeadInfosWithSameCustomName)
                AvailableHeadInfos = SortedHeadNameToHeadInfoMap.Values.ToList();

            // With no heads at all, the panels are left as they are.
            if (AvailableHeadInfos.Count > 0)
            {
                flowLayoutPanelHeadInformation.Controls.Clear();
                flowLayoutPanelMethodSelection.Controls.Clear();
                for (int i = 0; i < AvailableHeadInfos.Count; i++)
                {
                    AddHeadToGui(AvailableHeadInfos[i]);
                }
            }

            // Blocks the UI thread for 3 s during loading. Together with the splash delays, this
            // is most of the startup wait.
            Task.Delay(3000).Wait();  //a little bit time for sensors to find out their attributes
        }

        /// <summary>
        /// Anzeige Für Head im Menu und in der Headslist
        /// </summary>
        /// <param name="headInfo"></param>
        private void AddHeadToGui(HeadInfo headInfo)
        {
            // headInfo w/ Menu item in GUI  
            int menuIndex = HeadsToolStripMenuItem.DropDownItems.IndexOf(headsMenuStripSeparator);
            // Each new head is inserted just above the separator, so heads keep the order in which
            // they were added, above "Search Heads".
            HeadsToolStripMenuItem.DropDownItems.Insert(menuIndex, headInfo.HeadInfoMenuStrip);

            //  headInfo with Method Selection control
            var ms = headInfo.MethodSelectionControl;
            // The method-selection control is created once per head and cached on the HeadInfo, so
            // adding the same head again reuses it.
            if (ms == null)
            {
                ms = new MethodSelectionControl(headInfo);
                headInfo.MethodSelectionControl = ms;
            }
            flowLayoutPanelMethodSelection.Controls.Add(ms);
            // One method-selection row per head. The head-info column on the left holds the
            // matching control in the same order, and the scroll handlers keep the two columns
            // aligned row by row.
            flowLayoutPanelMethodSelection.SetFlowBreak(ms, true);
            // The tab order follows the head's position in the Heads menu: the first head gets 0,
            // the next one 1, and so on.
            ms.TabIndex = menuIndex;

            // A head without an active COM connection is listed but cannot have a method chosen.
            if (!headInfo.ComIsActive)
                ms.ItemsEnabled = false;
            // Hands the shared 10 s timer to the head so it can refresh its sensor state itself.
            headInfo.AddTimerForSensorUpdate(UpdateSensorTimer);

            // Event Handler
            headInfo.HeadInfoMenuStrip.DeleteHeadInfoClick += 
                HeadInfoMenuStrip_DeleteHeadInfoClick;

            // Menu actions for inspection and one-point calibration go to the handlers that create
            // an RppLink in calibration mode.
            headInfo.HeadInfoMenuStrip.StartInspectionClick += 
                HeadInfoMenuStrip_StartInspectionClick;

            headInfo.HeadInfoMenuStrip.StartOnePointClick += 
              HeadInfoMenuStrip_StartOnePointClick;

            // Subscribed, but the handler has no body.
            headInfo.ContentUpdated +=
              HeadInfo_ContentUpdated;

            // headInfo with Control > separat für alle sensoren 
            flowLayoutPanelHeadInformation.Controls.Add(headInfo.HeadInfoControl);

            // The Start, Stop and Reset buttons of the head control drive the measurement life
            // cycle through HeadInfoToRppLinkMap.
            headInfo.HeadInfoControl.ButtonStartClick +=
                HeadInfoControl_ButtonStartClick;
            headInfo.HeadInfoControl.ButtonStopClick +=
                HeadInfoControl_ButtonStopClick;
            headInfo.HeadInfoControl.ResetHeadInfo +=
                HeadInfoControl_ResetHeadInfo;

            // Passes the form in so the head can update its controls. RequestSysInfo then asks the
            // sensor for its system information.
            headInfo.InitiateUpdate(this);

            log.Debug("Add Head to GUI: " + headInfo.SensorId);
            headInfo.RequestSysInfo();
        }
        #endregion

        #region Charts
        /// <summary>
        ///  Initialize a chart to have the desired look and feel.
        /// Otherwise, the chart is blank and contains no series, chart areas, legends, or axes.
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="title"></param>
        /// <param name="unit"></param>
        public static void InitChartSettings(Chart chart, string title, string unit)
        {
            // Removes whatever series the chart holds, including the sample series set up in
            // InitializeComponent.
            chart.Series.Clear();
            
            //Add zoom and scroll controls for series
            chart.EnableZoomAndPanControls();

            // axis configuration ...
            var axisX = chart.ChartAreas[0].AxisX;
            // The X axis keeps its minor grid and ticks. The Y axis is configured with showMinor
            // false below.
            ConfigureAxis(axisX);
            axisX.Title = LocalisationStrings.TimeAxisTitle;
            
            var axisY = chart.ChartAreas[0].AxisY;

            ConfigureAxis(axisY, false);
            // The unit is appended in brackets, for example "Pressure   [ bar ]".
            axisY.Title = title + "   [ " + unit + " ]";
            // A new Font is created on each call and assigned to the axis.
            axisY.TitleFont = new Font(SystemFonts.DefaultFont.FontFamily, 10);

               // making a title...
            if (chart.Titles.Count < 1)
            {
               // A title is only added when the chart has none, so calling this again does not
               // stack titles.
               Font titleFont = new Font( SystemFonts.DefaultFont.FontFamily, 11, FontStyle.Bold);
               System.Windows.Forms.DataVisualization.Charting.Title newTitle = new System.Windows.Forms.DataVisualization.Charting.Title(title, Docking.Top, titleFont, Color.Black);
               chart.Titles.Add(newTitle);
            }
            // Turns off automatic palette colouring for series added later.
            chart.Palette = ChartColorPalette.None;
        }

        /// <summary>
        /// Gives every axis the same grid styling. showMinor switches the minor grid and tick marks
        /// on or off together.
        /// </summary>
        private static void ConfigureAxis(Axis axis, bool showMinor = true)
        {
            axis.MajorGrid.LineColor = Color.DarkGray;

            axis.MinorTickMark.Enabled = showMinor;
            axis.MinorGrid.Enabled = showMinor;

            axis.MinorTickMark.LineColor = Color.WhiteSmoke;
            axis.MinorGrid.LineColor = Color.WhiteSmoke;
            
            axis.MinorGrid.LineDashStyle = ChartDashStyle.Dash;

        }

        /// <summary>
        /// Same as the static version, but also records the chart in chartsAll. Each call appends,
        /// so a chart can appear more than once.
        /// </summary>
        private void InitChartSettings(Chart chart, string title, string unit, List<Chart> chartsAll)
        {
            InitChartSettings(chart, title, unit);
            chartsAll.Add(chart);
        }
        #endregion

        #region Output and Chart updates
        /// <summary>
        /// Applies one probe output to the head's controls. When the probe is stopped or in a later
        /// state, it opens the report windows once per link. It runs on the thread that raised
        /// OutputPublished, and only the report windows are marshalled to the UI thread.
        /// </summary>
        private void UpdateOutput(RppLink rppLink, RaisingPowerProbe.Output output)
        {

            // Time is updated for every output, whatever the probe state.
            var headInfoControl = rppLink.HeadInfo.HeadInfoControl;
            headInfoControl.Time = output.TimeSinceStart;
            try
            {
                // The state is read once so that all the checks below use the same value.
                var state = rppLink.RaisingPowerProbe.State;

                rppLink.CurrentDataControl.UpdateWithOutput(output);

                // if sensor is running update HeadInfo output labels with values of current output
                if (state == RaisingPowerProbe.Status.Running)  
                {
                    headInfoControl.EnableStart(false);
                    headInfoControl.EnableStop(true);
                    // Both flags are recomputed from each output, so they clear again when the
                    // pressure status returns to normal.
                    rppLink.HeadInfo.PressureRisingAlert = output.PressureStatus == RaisingPowerProbe.PressureStatus.Warning;
                    rppLink.HeadInfo.PressureRisingCritical = output.PressureStatus == RaisingPowerProbe.PressureStatus.Critical;
                }
                
                // This relies on the Status enum order: Stopped and every value after it count as
                // finished, so Stop is disabled and Reset enabled.
                if (state >= RaisingPowerProbe.Status.Stopped)
                {
                    headInfoControl.EnableStop(false);
                }

                if (state >= RaisingPowerProbe.Status.Stopped)
                {
                    headInfoControl.EnableReset();

                    // ReportCreated keeps each link to one report per run, even though every later
                    // output passes this point again.
                    if (!rppLink.ReportCreated)
                    {
                        if (Settings.Default.DelayReportCreation)
                        {
                            // With delayed report creation, a run shorter than the template's
                            // SummaryInterval_min returns before the flag is set. For example,
                            // with an interval of 60 a run stopped at 45 minutes gets no report
                            // from this output.
                            if (output.TimeSinceStart.TotalMinutes < rppLink.DoughTemplate.SummaryInterval_min)
                                return;
                        }
                        // Set before the queued calls run, so outputs arriving before the windows
                        // open do not queue a second report.
                        rppLink.ReportCreated = true;
                        // ReportCreator is a window, so it is created and shown on the UI thread
                        // through BeginInvoke, without waiting for it.
                        BeginInvoke((MethodInvoker)(() =>
                        {
                            try
                            {
                                var reportCreator = new ReportCreator(rppLink);
                                reportCreator.Show();
                            }
                            catch (Exception ex)
                            {
                                log.Fatal("Unexpected Exception thrown: ", ex);
                                // On failure the flag is reset so that a later output can try
                                // again.
                                rppLink.ReportCreated = false;
                            }
                        }));
                        // A second report using the volume factor is opened only when VolumeFactor
                        // is not 1.0, matching the factored-volume tab's visibility.
                        BeginInvoke((MethodInvoker)(() =>
                        {
                            try
                            {
                                if (Settings.Default.VolumeFactor != 1.0)
                                {
                                    var factorReportCreator = new ReportCreator(rppLink) { UseVolumeFactor = true };
                                    factorReportCreator.Show();
                                }
                            }
                            catch (Exception ex)
                            {
                                log.Fatal("Unexpected Exception thrown: ", ex);
                                rppLink.ReportCreated = false;
                            }
                        }));
                    }
                }
            }
            catch (Exception e)
            {
                log.Fatal("UpdateOutput Error: ", e);
                // The error is logged and rethrown to the code that raised OutputPublished.
                throw;
            }
        }

        /// <summary>
        /// Refreshes only the chart that belongs to ActiveSeries, on the UI thread. The other
        /// charts are refreshed when their tab is selected, through
        /// TabControl_SelectedIndexChanged.
        /// </summary>
        private void UpdateChart()
        {
            // Callers may be on another thread or already on the UI thread. BeginInvoke queues the
            // refresh in either case.
            BeginInvoke((MethodInvoker)(() =>
            {
                switch (ActiveSeries)
                {
                    case ActiveSeries.ProducedVolume:
                        {
                            // DataAdded is an extension method on Chart, applied to the chart of
                            // the visible tab.
                            ChartVolume.DataAdded();
                            return;
                        }
                    case ActiveSeries.ProducedFactorVolume:
                        {
                            ChartFactorVolume.DataAdded();
                            return;
                        }
                    case ActiveSeries.DoughVolume:
                        {
                            ChartDoughVolume.DataAdded();
                            return;
                        }
                    case ActiveSeries.Flow:
                        {
                            ChartFlow.DataAdded();
                            return;
                        }
                    case ActiveSeries.GasRetentionCapacity:
                        {
                            ChartGasRetention.DataAdded();
                            return;
                        }
                    case ActiveSeries.Concentration:
                        {
                            ChartConcentration.DataAdded();
                            return;
                        }
                    case ActiveSeries.Temperature:
                        {
                            ChartTemperature.DataAdded();
                            return;
                        }
                    case ActiveSeries.Pressure:
                        {
                            ChartPressure.DataAdded();
                            return;
                        }
                    // ActiveSeries values without a chart fall through without refreshing
                    // anything.
                    default:
                        return;
                }
            }));
        }

        /// <summary>
        /// Used while closing: it stops the probe if it is still running, then shows the report
        /// modally. The same delayed-report rule as in UpdateOutput can skip it.
        /// </summary>
        private async Task CreateReport(RppLink rppLink)
        {
            // States below Stopped are still active in the Status enum order, so the measurement
            // is stopped first and awaited.
            if (rppLink.RaisingPowerProbe.State < RaisingPowerProbe.Status.Stopped)
                await rppLink.StopMeasurement();

            // The last output supplies the run time used for the delay check.
            var output = rppLink.RaisingPowerProbe.LastOutput;
            if (Settings.Default.DelayReportCreation)
            {
                if (output.TimeSinceStart.TotalMinutes < rppLink.DoughTemplate.SummaryInterval_min)
                    return;
            }

            // Invoke blocks the calling thread until the modal report dialog closes. This keeps
            // the caller's task, and so Task.WhenAll in the closing handler, pending until the
            // user has finished.
            Invoke((MethodInvoker)(() =>
            {
                try
                {
                    var reportCreator = new ReportCreator(rppLink);
                    reportCreator.ShowDialog();
                }
                catch (Exception e)
                {
                    log.Fatal("Unexpected Exception in CreateReport", e);
                }
            }));
        }
        #endregion

        #region TabControl and RppLink Data Handling 
        /// <summary>
        /// http://stackoverflow.com/questions/20615579/how-to-reset-axis-for-newly-added-series-in-winforms
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="series"></param>
        private void RemoveSensorFromChart(Chart chart, Series series)
        {
            // Does nothing when the series is not in the chart, so it is safe to call for every
            // chart of a link.
            if (chart.Series.Contains(series) )
            {
                // After removing a series, the zoom is reset before the axes are recalculated
                // through DataAdded.
                chart.Series.Remove(series);

                // if axis was zoomed, reset View.Zoom before calling axis.Maximum/Minimum 
                chart.ResetZoom();  
                chart.DataAdded(); 
            }
        }

        /// <summary>
        /// Removes all eight series of a link from their charts and closes the link. Exceptions are
        /// logged rather than thrown, so a reset still completes in the GUI.
        /// </summary>
        private void DeleteSensor(RppLink rppLink)
        {
            try
            {
                RemoveSensorFromChart(ChartVolume, rppLink.VolumeSeries);
                RemoveSensorFromChart(ChartFactorVolume, rppLink.FactorVolumeSeries);
                RemoveSensorFromChart(ChartDoughVolume, rppLink.DoughVolumeSeries);
                RemoveSensorFromChart(ChartFlow, rppLink.FlowSeries);
                RemoveSensorFromChart(ChartPressure, rppLink.PressureSeries);
                RemoveSensorFromChart(ChartGasRetention, rppLink.GasRetentionCapacitySeries);
                RemoveSensorFromChart(ChartTemperature, rppLink.TemperatureSeries);
                RemoveSensorFromChart(ChartConcentration, rppLink.ConcentrationSeries);
                // Closes the link only after its series are out of the charts.
                rppLink.Close();

                // Clears activeLink when the closed link was the active one, so RppLink_Activated
                // does not later call Deactivate on it.
                if (activeLink == rppLink)
                {
                    activeLink = null;
                    rppLink = null;
                }
            }
            catch (Exception e)
            {
                log.Fatal("Unexpected Exception in DeleteSensor", e);
            }
        }

        /// <summary>
        /// Maps the selected tab's visible Text to ActiveSeries. The strings must match the tab
        /// texts set in InitializeComponent exactly, otherwise the previous ActiveSeries is kept.
        /// </summary>
        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (TabControlCharting.SelectedTab.Text)
            {
                case "Produced Volume":
                    ActiveSeries = ActiveSeries.ProducedVolume;
                    break;
                case "Factored Volume":
                    ActiveSeries = ActiveSeries.ProducedFactorVolume;
                    break;
                case "Flow":
                    ActiveSeries = ActiveSeries.Flow;
                    break;
                case "Dough Volume":
                    ActiveSeries = ActiveSeries.DoughVolume;
                    break;
                case "Pressure":
                    ActiveSeries = ActiveSeries.Pressure;
                    break;
                case "Gas Retention":
                    ActiveSeries = ActiveSeries.GasRetentionCapacity;
                    break;
                case "Temp":
                    ActiveSeries = ActiveSeries.Temperature;
                    break;
                case "CO2":
                    ActiveSeries = ActiveSeries.Concentration;
                    break;
            }

            // The rebinding is queued rather than run inside the tab-change event. Every link
            // rebinds its data to the new series type before the chart is refreshed.
            BeginInvoke((MethodInvoker)(() =>
            {
                foreach (var rppLink in HeadInfoToRppLinkMap.Values)
                {
                    rppLink.BindData(ActiveSeries);
                }
                UpdateChart();
            }));
        }

        /// <summary>
        /// Each menu check mark directly shows or hides its tab through the SetVisibility
        /// extension. These handlers also run when InitializeChartTabs unchecks the items.
        /// </summary>
        private void TsEnableFlow_CheckedChanged(object sender, EventArgs e)
        {
            TabFlow.SetVisibility(tsEnableFlow.Checked);
        }

        private void TsEnablePressure_CheckedChanged(object sender, EventArgs e)
        {
            TabPressure.SetVisibility(tsEnablePressure.Checked);
        }

        private void TsEnableTemp_CheckedChanged(object sender, EventArgs e)
        {
            TabTemperature.SetVisibility(tsEnableTemp.Checked);
        }

        private void TsEnableConcentration_CheckedChanged(object sender, EventArgs e)
        {
            TabConcentration.SetVisibility(tsEnableConcentration.Checked);
        }

        /// <summary>
        /// Makes the Produced Volume tab visible whenever the tab context menu opens.
        /// </summary>
        private void EnableTabsMenu_Opening(object sender, CancelEventArgs e)
        {
            TabProducedVolume.SetVisibility(true);
        }
        #endregion

        #region GUI and HeadInfo Stuff

        // tastatur select events dürfen eigentlich nur auf tabcontrol1 wirken.....
        private void DoughMonitorGui_Shown(object sender, EventArgs e)
        {
            // Gives keyboard focus to the chart tabs once the window is first shown, and hides the
            // current-data panel until a link asks for it.
            TabControlCharting.Select();
            FlowPanelCurrentData.Hide();
        }

        /// <summary>
        /// Rescans the COM ports. Sensors that already belong to listed heads are reconnected or
        /// dropped from the map, and each port left over becomes a new head.
        /// </summary>
        private async void SearchSensorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The true argument is passed into Refresh. Only after a successful scan are the known
            // heads reconciled.
            await AvailableComSensors.Refresh(true);

            // vermeide doppelt erfasste Geräte in dem (disconnecte) und cleanup out menüs
            if (!AvailableComSensors.HasFoundSensors) return;
            foreach (var headInfo in AvailableHeadInfos)
            {
                if (headInfo.ComIsActive)
                {
                    // A head that is already connected keeps its port. Removing its id from the
                    // map stops the loop below from creating a second head for it.
                    if (AvailableComSensors.SensorIdToComPortMap.ContainsKey(headInfo.SensorId))
                        AvailableComSensors.SensorIdToComPortMap.Remove(headInfo.SensorId);
                }
                else
                {
                    // An inactive head reconnects first. Its id is then removed from the map, so
                    // the loop below does not create a second head for it.
                    await headInfo.Connect("");
                    AvailableComSensors.SensorIdToComPortMap.Remove(headInfo.SensorId);
                }
                // All known heads, connected or reconnected, are asked for their system
                // information again.
                headInfo.RequestSysInfo();
            }

            // noch nicht gelistete Köpfe (wie z.b. bei 2 gleichen Köpfen) mitaddieren
            foreach (var port in AvailableComSensors.SensorIdToComPortMap.Values)
            {
                // The ports left in the map have no listed head yet, for example a second head of
                // the same kind, and each becomes a new head when its SensorId is not 0.
                var headInfo = new HeadInfo(port);
                if (headInfo == null)
                    continue;
                if (headInfo.SensorId == 0)
                    continue;

                AvailableHeadInfos.Add(headInfo);
                // The new head goes into both collections and straight into the GUI, without
                // rebuilding the existing controls.
                SortedHeadNameToHeadInfoMap.Add(headInfo.CustomName, headInfo);
                log.Debug(String.Concat("Add Com ",port, " as ",headInfo.CustomName));

                AddHeadToGui(headInfo);
            }
        }

        // nicht benötigt da windows scrollt
        private void FlowLayoutPanelHeadInformation_Scroll(object sender, EventArgs e)
        {
            // Copies the head column's vertical scroll position to the method column, so that row
            // n in one column stays level with row n in the other.
            var flpHeadInfo = flowLayoutPanelHeadInformation;
            var flpMethods = flowLayoutPanelMethodSelection;

            flpMethods.VerticalScroll.Value = flpHeadInfo.VerticalScroll.Value;
            flpMethods.PerformLayout();
        }
      
        private void FlowLayoutPanelMethodSelection_Scroll(object sender, EventArgs e)
        {
            var flpHeadInfo = flowLayoutPanelHeadInformation;
            var flpMethods = flowLayoutPanelMethodSelection;

            // The opposite direction: scrolling the method column moves the head column to the
            // same offset.
            flpHeadInfo.VerticalScroll.Value = flpMethods.VerticalScroll.Value;
            flpHeadInfo.PerformLayout();
        }

        // event is fired when netto content size of controls is changed
        private void FlowLayoutPanelMethodSelection_Resize(object sender, EventArgs e)
        {
            // When the method column shows a horizontal scrollbar, its visible height shrinks. The
            // head column's bottom spacer grows from 7 to 25 px to match, and shrinks back to 7
            // when the bar disappears.
            var flpMethods = flowLayoutPanelMethodSelection;
            var bottomHeight = 7;

            if (flpMethods.HorizontalScroll.Visible)
            {
                // The height is only set when it differs, so repeated Resize events do not
                // relayout the panel.
                if (panelHeadInfoBottom.Height == bottomHeight)
                {
                    panelHeadInfoBottom.Height = bottomHeight + 18;
                }
            }
            else if (panelHeadInfoBottom.Height != bottomHeight)
            {
                panelHeadInfoBottom.Height = bottomHeight;
            }
        }

        private void FlowLayoutSensors_Leave(object sender, EventArgs e)
        {
            // The panel stays open while focus has moved into it. Leaving the head list in any
            // other direction hides it.
            if (!FlowPanelCurrentData.ContainsFocus)
            FlowPanelCurrentData.Hide();
        }

        /// <summary>
        /// Shared handler for chart clicks, entering the chart tabs, and a link's HideDetails
        /// event.
        /// </summary>
        private void HideCurrentDataDetails(object sender, EventArgs e)
        {
            FlowPanelCurrentData.Hide();
        }

        /// <summary>
        /// The first close attempt is always cancelled and handed to ClosingRequested. Only after
        /// that handler sets ReadyForClosing and calls Close again does the form actually close.
        /// </summary>
        private void ProbeControlGui_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ReadyForClosing)
            {
                e.Cancel = true; // YFMonitor Frm wird "nur" unsichtbar (close ist asynchron)
                ClosingRequested(sender, new EventArgs());
            }
        }
        /// <summary>
        /// Closing sequence. With no links it closes straight away. Otherwise it asks for
        /// confirmation, stops sensors that are running or have an error, opens reports for stopped
        /// runs that have none yet, and then closes for real.
        /// </summary>
        private async void ProbeControlGui_ClosingRequested(object sender, EventArgs e)
        {
            log.Debug("Request Closing Start:");

            //Ask to stop
            if (!ReadyForClosing)
            {    if (HeadInfoToRppLinkMap.Count == 0)
                {
                    // With no links there is nothing to stop or report, so the form closes without
                    // asking.
                    ReadyForClosing = true;
                    Close();
                    return;
                }
            var result = MessageBox.Show("Do you really want to Close the YeastForce Monitor?",
                "Already Leaving?", MessageBoxButtons.OKCancel);

            // On Cancel, ReadyForClosing stays false and the window remains open. The next close
            // attempt starts this sequence again.
            if (result== DialogResult.Cancel)
            {
                return;
                
            }

            if (result == DialogResult.OK)
            {
                    //Stop all Sensors 
                    foreach (var rppLink in HeadInfoToRppLinkMap.Values)
                    {
                        var state = rppLink.RaisingPowerProbe.State;
                        // Sensors in the Running or HasError state are stopped. A balloon on the
                        // head's control tells the user which one is being stopped.
                        if (state == RaisingPowerProbe.Status.Running
                            || state == RaisingPowerProbe.Status.HasError)
                        {
                            new EvteRex.ToolTip()
                            {
                                IsBalloon = true, ToolTipTitle = "Stopping Sensor before Quit",
                                ToolTipIcon = ToolTipIcon.Info
                            }.Show("Stop Sensor " + rppLink.Id, rppLink.HeadInfo.HeadInfoControl, 1500);
                            // Short pauses between links space out the stop commands. With two
                            // links, the loop waits at least 2 × 100 ms, plus 200 ms for each
                            // sensor that is stopped.
                            await Task.Delay(200);
                            await rppLink.RaisingPowerProbe.StopMeasurement();
                        }
                        await Task.Delay(100);
                    }
                    //Inform User

                    bool reportsCreated = true;
                    foreach (var rppLink in HeadInfoToRppLinkMap.Values)
                    {
                        // True only if every link already has its report. This only selects which
                        // closing message is shown.
                        reportsCreated = reportsCreated && rppLink.ReportCreated;
                    }

                    var tooltip = new EvteRex.ToolTip()
                    {
                        IsBalloon = true,
                        ToolTipTitle = "Closing Dough Monitor",
                        ToolTipIcon = ToolTipIcon.Info
                    };
                    if (reportsCreated)
                    {
                        tooltip.Show("Programm closes after releasing Resources", PanelMillLeft,
                            3000);
                }
                else
                {
                        tooltip.Show("Programm closes after creating Reports", PanelMillLeft, 3000);
                }
                    // Gives the balloon time to be read before the report dialogs appear.
                    await Task.Delay(2000);
                }
            }

            // Reached after confirming with OK. Links that are initialised, have no report yet,
            // and have reached Stopping or a later state each get a report.
            log.Debug("ClosingRequestedEvent_Remove Sensors Start");
            if (HeadInfoToRppLinkMap.Count > 0)
            {
                var tasks = new List<Task>();
                foreach (var rppLink in HeadInfoToRppLinkMap.Values)
                {
                    var rpp = rppLink.RaisingPowerProbe;
                    if (rppLink.Initialized
                        && !rppLink.ReportCreated
                        && rpp.State >= RaisingPowerProbe.Status.Stopping)
                    {
                        // CreateReport runs on the thread pool and shows its dialog through
                        // Invoke, so several reports can wait at the same time without blocking
                        // this handler.
                        tasks.Add(Task.Run(async () => { await CreateReport(rppLink); }));

                    }
                    await Task.Delay(200);
                }
                // Waits until every report dialog has been closed before the form closes.
                await Task.WhenAll(tasks);
            }

            // Setting the flag first lets the following Close pass through FormClosing.
            ReadyForClosing = true;
            Close();
        }

        /// <summary>
        /// Handles the Start event of HeadInfoControl.
        /// OnStart is created as RppLink find new head connected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void HeadInfoControl_ButtonStartClick(object sender, HeadInfo.TransferArgs e)
        {
            // Starts a measurement for a head that has no link yet, using the template chosen in
            // its control. Clicks on a head that already has a link are ignored.
            var headInfoControl = (HeadInfoControl)sender;
            if (!HeadInfoToRppLinkMap.ContainsKey(e.HeadInfo))
            {
                var rppLink = new RppLink(e.HeadInfo, headInfoControl.DoughTemplate);
                log.Debug("*" + rppLink.Id + "* BtnStart pressed");
                // The link is registered before any await, so a second click during the start is
                // already rejected by the check above.
                HeadInfoToRppLinkMap.Add(e.HeadInfo, rppLink);

                if (rppLink.Initialized)        // For RE Sensors only. Template identical anyway
                {
                    // For initialised links the valve is set before the measurement starts, and
                    // only after that are the output, data and activation events subscribed.
                    await rppLink.OpenAndSetValve();
                    await rppLink.StartMeasurement();

                    headInfoControl.EnableStart(false);

                    rppLink.OutputPublished += RppLink_OutputPublished;
                    rppLink.DataPublished += RppLink_DataPublished;
                    rppLink.Activated += RppLink_Activated;
                    rppLink.ActivationRequested += RppLink_ActivationRequested;
                }
                // Each link's current-data control is added hidden. It is shown when the link asks
                // for its details.
                FlowPanelCurrentData.Controls.Add(rppLink.CurrentDataControl);
                rppLink.CurrentDataControl.Visible = false;
                rppLink.CurrentDataControl.HideDetails += HideCurrentDataDetails;

                rppLink.Activate();
                // While a head is measuring, its method choice and its template's menu actions are
                // locked. HeadInfoControl_ResetHeadInfo unlocks them.
                e.HeadInfo.MethodSelectionControl.ItemsEnabled = false;
                e.HeadInfo.HeadInfoMenuStrip.UpdateMenuRunningMode();
                rppLink.DoughTemplate.TemplateToolStripMenuItem.ItemsEnabled = false;

                //Add the series to be shown

                if (ChartVolume.Series.Count > 0 && ChartVolume.Series[0].Name == "Series1")
                {
                    // The first chart series still being the "Series1" sample from
                    // InitializeComponent marks the first start since launch. All eight charts are
                    // then cleared and styled once.
                    InitChartSettings(ChartVolume, LocalisationStrings.ProducedVolume, "ml", charts);
                    InitChartSettings(ChartFactorVolume, LocalisationStrings.ProducedFactorVolume, "ml", charts);
                    InitChartSettings(ChartFlow, LocalisationStrings.Flow, "ml / min", charts);
                    InitChartSettings(ChartDoughVolume, LocalisationStrings.DoughVolume, "ml", charts);
                    InitChartSettings(ChartPressure, LocalisationStrings.Pressure, "bar", charts);
                    InitChartSettings(ChartGasRetention, LocalisationStrings.GasRetentionCapacity, "%", charts);
                    InitChartSettings(ChartTemperature, LocalisationStrings.Temperature, "°C", charts);
                    InitChartSettings(ChartConcentration, LocalisationStrings.Concentration, "Vol.-%", charts);
                }

                // Only the volume chart is checked, since the link's eight series are always added
                // and removed as a set.
                if (!ChartVolume.Series.Contains(rppLink.VolumeSeries))
                {
                    ChartVolume.Series.Add(rppLink.VolumeSeries);
                    ChartFactorVolume.Series.Add(rppLink.FactorVolumeSeries);
                    ChartFlow.Series.Add(rppLink.FlowSeries);
                    ChartDoughVolume.Series.Add(rppLink.DoughVolumeSeries);
                    ChartPressure.Series.Add(rppLink.PressureSeries);
                    ChartGasRetention.Series.Add(rppLink.GasRetentionCapacitySeries);
                    ChartTemperature.Series.Add(rppLink.TemperatureSeries);
                    ChartConcentration.Series.Add(rppLink.ConcentrationSeries);
                }

                // Switches to the charts page so the new run is visible right away.
                TabControlMain.SelectedTab = TabDisplayCharts;
            }
            log.Debug("ButtonStart clicked  " + e.HeadInfo.CustomName + " " + e.HeadInfo.SensorId);
        }

        /// <summary>
        /// Stops the head's running link. Reset is enabled only when the probe really reports
        /// Stopped, otherwise the result is just logged.
        /// </summary>
        private async void HeadInfoControl_ButtonStopClick(object sender, HeadInfo.TransferArgs e)
        {
            var headInfoControl = (HeadInfoControl)sender;
            // A head without a link has nothing to stop, and nothing happens.
            if (HeadInfoToRppLinkMap.ContainsKey(e.HeadInfo))
            {
                var rppLink = HeadInfoToRppLinkMap[e.HeadInfo];
                await rppLink.StopMeasurement();

                var rpp = rppLink.RaisingPowerProbe;
                if (rpp.State == RaisingPowerProbe.Status.Stopped)
                {
                    log.Debug("Sensor " + rppLink.Id + " stopped");
                    headInfoControl.EnableStart(false);
                    headInfoControl.EnableReset();
                }
                else
                {
                    log.Debug("Sensor " + rpp.SensorId + " not stopped");
                }
            }
        }

        private void HeadInfo_ContentUpdated(object sender, ContentUpdatedEventArgs e)
        {
        }

        /// <summary>
        /// Removes the head's menu entry and both of its controls from the GUI. The head stays in
        /// AvailableHeadInfos and SortedHeadNameToHeadInfoMap.
        /// </summary>
        private void HeadInfoMenuStrip_DeleteHeadInfoClick(object sender, HeadInfo.TransferArgs e)
        {
            try
            {
                var headInfo = e.HeadInfo;
                var hiMenuStrip = (HeadInfoMenuStrip)sender;

                HeadsToolStripMenuItem.DropDown.Items.Remove(hiMenuStrip);
                flowLayoutPanelHeadInformation.Controls.Remove(headInfo.HeadInfoControl);
                flowLayoutPanelMethodSelection.Controls.Remove(headInfo.MethodSelectionControl);
            }
            catch (Exception ex)
            {
                log.Fatal("Deletion Exception for HeadInfo MenuItem", ex);
            }
        }

        /// <summary>
        /// Ends a head's run: unlocks its method selection and menus, removes its link from the
        /// map, charts and current-data panel, and closes the link. The head must have an entry in
        /// HeadInfoToRppLinkMap, because the indexer below throws KeyNotFoundException otherwise.
        /// </summary>
        private void HeadInfoControl_ResetHeadInfo(object sender, HeadInfo.TransferArgs e)
        {

            var headInfo = e.HeadInfo;
            var rppLink = HeadInfoToRppLinkMap[headInfo];
            var template = rppLink.DoughTemplate;

            headInfo.MethodSelectionControl.Reset();
            if (FlowPanelCurrentData.Controls.Contains(rppLink.CurrentDataControl))
            {
                FlowPanelCurrentData.Controls.Remove(rppLink.CurrentDataControl);
            }
            // Unsubscribing here stops the closed link's control from hiding the shared panel
            // later.
            rppLink.CurrentDataControl.HideDetails -= HideCurrentDataDetails;
            
            headInfo.Status = HeadStatus.Resetted;
            headInfo.MethodSelectionControl.ItemsEnabled = true;
            headInfo.HeadInfoMenuStrip.UpdateMenuRunningMode();
            
            // Removed from the map before the template check below, so the link being reset does
            // not count as a user of its own template.
            HeadInfoToRppLinkMap.Remove(headInfo);

            // The template is unlocked unless another link still uses the same template instance.
            // For example, with two heads on template T, resetting one of them leaves T locked.
            rppLink.DoughTemplate.TemplateToolStripMenuItem.ItemsEnabled = true;
            foreach (var otherLink in HeadInfoToRppLinkMap.Values)
            {
                if (otherLink.DoughTemplate == template)
                {
                    rppLink.DoughTemplate.TemplateToolStripMenuItem.ItemsEnabled = false;
                    break;
                }
            }
            // Removes the link's series and closes it, then lets the head refresh its own display.
            DeleteSensor(rppLink);
            headInfo.InitiateUpdate(this);

        }

        /// <summary>
        /// Starts a volume inspection. It needs a ready sensor and a selected template, then runs
        /// the measurement in calibration mode and opens the inspection dialog owned by this form.
        /// </summary>
        private async void HeadInfoMenuStrip_StartInspectionClick(object sender, HeadInfo.TransferArgs e)
        {
            log.Debug("Start Inspection event on GUI");
            if (!HeadInfoToRppLinkMap.ContainsKey(e.HeadInfo))
            {
                var template = e.HeadInfo.HeadInfoControl.DoughTemplate;
                // A heating sensor or a signal that is too low blocks the start before any link is
                // created.
                if (e.HeadInfo.IsHeating || e.HeadInfo.SignalTooLow)
                {
                   MessageBox.Show(LocalisationStrings.SensorIsNotReady);
                    return;
                }

                if (template==null)
                {
                    MessageBox.Show(LocalisationStrings.PleaseSelectATemplate);
                    return;
                }

                var rppLink = new RppLink(e.HeadInfo, template );
                log.Debug("*" + rppLink.Id + "* Start Inspection pressed");
                // The link is stored before the await, so a repeated click is ignored while the
                // inspection is running.
                HeadInfoToRppLinkMap.Add(e.HeadInfo, rppLink);

                if (rppLink.Initialized)
                {
                    // Calibration mode is switched on before the measurement starts.
                    // CalibrationDialog_FormClosed switches it off again.
                    e.HeadInfo.CalibrationMode = true;
                
                    await rppLink.StartMeasurement();

                    e.HeadInfo.HeadInfoControl.EnableStart(false);
                    template.TemplateToolStripMenuItem.ItemsEnabled = false;

                    rppLink.CalibrationDialog = new CalibrationForm(rppLink)
                    {
                        StartPosition = FormStartPosition.CenterParent
                    };
                    // When the dialog closes, CalibrationDialog_FormClosed stops the measurement
                    // and resets the head control.
                    rppLink.CalibrationDialog.FormClosed += CalibrationDialog_FormClosed;
                    // Awaiting the dialog delays the menu update until ShowVolumeInspection
                    // completes.
                    await rppLink.CalibrationDialog.ShowVolumeInspection(this);

                    e.HeadInfo.HeadInfoMenuStrip.UpdateMenuRunningMode();

                }
            }
        }

        /// <summary>
        /// Starts a one-point calibration. It works like the inspection, except that the readiness
        /// check comes first and a missing template is replaced by a fresh one.
        /// </summary>
        private async void HeadInfoMenuStrip_StartOnePointClick(object sender, HeadInfo.TransferArgs e)
        {
            log.Debug("Start Calibration event on GUI");
          if (!HeadInfoToRppLinkMap.ContainsKey(e.HeadInfo))
          {
            if (e.HeadInfo.IsHeating || e.HeadInfo.SignalTooLow)
                {
                    MessageBox.Show(LocalisationStrings.SensorIsNotReady);
                return;
              }

              var template = e.HeadInfo.HeadInfoControl.DoughTemplate;
              if (template == null)
                {
                  template = new DoughTemplate(true);  //0 Volumen
              }

              var rppLink = new RppLink(e.HeadInfo, template);
            log.Debug("*" + rppLink.Id + "* Start OnePoint pressed");
            // The link is stored before the await, so a repeated click is ignored.
            HeadInfoToRppLinkMap.Add(e.HeadInfo, rppLink);

                if (rppLink.Initialized)
                {
                    e.HeadInfo.CalibrationMode = true;

                    await rppLink.StartMeasurement();

                    e.HeadInfo.HeadInfoControl.EnableStart(false);
                    template.TemplateToolStripMenuItem.ItemsEnabled = false;

                    rppLink.CalibrationDialog = new CalibrationForm(rppLink)
                    {
                        StartPosition = FormStartPosition.CenterParent
                    };
                    rppLink.CalibrationDialog.FormClosed += CalibrationDialog_FormClosed;
                    // The dialog is opened in one-point mode, owned by this form.
                    await rppLink.CalibrationDialog.ShowOnePointCalibration(this);

                    e.HeadInfo.HeadInfoMenuStrip.UpdateMenuRunningMode();

                }
            }
        }

        /// <summary>
        /// Runs when an inspection or calibration dialog closes. It stops the measurement, leaves
        /// calibration mode and returns the head control to its reset state. The link stays in
        /// HeadInfoToRppLinkMap.
        /// </summary>
        private async void CalibrationDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.Debug("CalibrationDialog closed");
            var calibrationForm = sender as CalibrationForm;
            var rppLink = calibrationForm.RppLink;

            var headInfo = rppLink.HeadInfo;
            var headInfoControl = headInfo.HeadInfoControl;
            var rpp = rppLink.RaisingPowerProbe;

            // The stop is awaited before the state is checked, so the log below reflects the
            // result of the stop.
            await rppLink.StopMeasurement();
            headInfo.CalibrationMode = false;

            if (rpp.State == RaisingPowerProbe.Status.Stopped)
            {
                log.Debug("Sensor " + rppLink.Id + " stopped");
            }
            else
            {
                log.Debug("Sensor " + rpp.SensorId + " not stopped");
            }

            // Start and Stop are both disabled, whatever state the stop left the probe in.
            headInfoControl.EnableStart(false);
            headInfoControl.EnableStop(false);
            headInfoControl.Reset();

            headInfo.HeadInfoMenuStrip.UpdateMenuRunningMode();
        }
        #endregion

        #region Templates

        /// <summary>
        /// Keeps the AvailableTemplates key in step with a renamed template. The old key is found
        /// by reference, so renaming "A" to "B" removes "A" and adds the same object under "B".
        /// </summary>
        private void DoughTemplate_ContentUpdated(object sender, ContentUpdatedEventArgs e)
        {
            var template = (DoughTemplate)sender;
            var name = template.Title;
            log.Debug("Template Updated:  " + name);

            var oldName = AvailableTemplates.FirstOrDefault(x => x.Value == template).Key;
            // An update that leaves the title unchanged does not touch the dictionary.
            if (name != oldName)
            {
                AvailableTemplates.Remove(oldName);
                AvailableTemplates.Add(name, template);
            }
        }

        /// <summary>
        /// Imports a template XML chosen by the user. It is registered, offered to every head and
        /// saved, unless a template with the same title already exists.
        /// </summary>
        private void LoadTemplateMenuItem_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = Settings.Default.XmlSettingsFolder;
                dialog.Filter = LocalisationStrings.XmlFilesFilter;
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var newTemplate = DoughTemplate.Deserialize(dialog.FileName);
                    try
                    {
                        // Registered first: a duplicate title throws here, before any head or file
                        // changes, and ends in the message below.
                        AddTemplateToYeastForceMonitor(newTemplate);
                        AddTemplateToMethodSelections(newTemplate);
                        newTemplate.Save();
                        log.Debug("Added " + dialog.FileName + " as Template");
                    }
                    catch (ArgumentException)
                    {
                        MessageBox.Show(String.Format(CultureInfo.InvariantCulture, LocalisationStrings.TemplateAlreadyExists,
                            newTemplate.Title),
                                        LocalisationStrings.CouldNotLoadTemplate,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1,
                                        MessageBoxOptions.RightAlign);
                    }
                }
            }
        }

        /// <summary>
        /// Requires each head to have its MethodSelectionControl, which AddHeadToGui creates for
        /// every head it shows.
        /// </summary>
        private void AddTemplateToMethodSelections(DoughTemplate template)
        {
            foreach (HeadInfo headInfo in AvailableHeadInfos)
            {
                headInfo.MethodSelectionControl.AddTemplate(template);
            }
        }

        /// <summary>
        /// Creates an empty template with a user-entered name, registers and saves it, offers it to
        /// every head, and then opens its editor.
        /// </summary>
        private void NewTemplateMenuItem_Click(object sender, EventArgs e)
        {
            using (var form = new EnterTextForm(LocalisationStrings.EnterTemplateName, "",
                                                LocalisationStrings.CreateNewTemplate, ""))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // An empty or whitespace-only name is ignored without any message.
                    if (!String.IsNullOrWhiteSpace(form.TextBoxText))
                    {
                        var newTemplate = new DoughTemplate(true) { Title = form.TextBoxText };
                        newTemplate.InitiateUpdate(sender);

                        try
                        {
                            AddTemplateToYeastForceMonitor(newTemplate);
                            newTemplate.Save();

                            AddTemplateToMethodSelections(newTemplate);

                            log.Debug("Added " + newTemplate.XmlFileName + " as New Template");
                            // Opens the edit dialog straight away by clicking the template's Edit
                            // entry in code.
                            newTemplate.TemplateToolStripMenuItem.TemplatesContext.EditTemplateItem.PerformClick();
                            log.Debug("New Template > ToolstripMenu Edit Complete");
                        }
                     catch (ArgumentException)
                      {
                         MessageBox.Show(String.Format(CultureInfo.InvariantCulture, LocalisationStrings.TemplateAlreadyExists, newTemplate.Title),
                                        LocalisationStrings.CreateNewTemplate,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1,
                                        MessageBoxOptions.RightAlign);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes a template's menu entry and its dictionary entry. The key removed is the menu
        /// item's Text, so it has to equal the template Title used as the key.
        /// </summary>
        private void TemplateToolStripMenuItem_DeleteTemplateClick(object sender, EventArgs e)
        {
            try
            {
                var dtMenuStrip = (DoughTemplateMenuStrip)sender;
                TemplatesToolStripMenuItem.DropDownItems.Remove(dtMenuStrip);
                AvailableTemplates.Remove(dtMenuStrip.Text);
            }
            catch (Exception ex)
            {
                log.Fatal("Deletion Exception for TemplateMenuStrip", ex);
            }
        }

        /// <summary>
        /// Copies an existing template into a new one with a user-entered name. The new template
        /// then goes through the same register, save, offer and edit steps as a new template.
        /// </summary>
        private void TemplateToolStripMenuItem_SaveAsTemplateClick(object sender, DoughTemplate.TransferArgs e)
        {
            var originTemplate = e.Template;
            using (var form = new EnterTextForm(LocalisationStrings.EnterTemplateName, "",
                                                LocalisationStrings.CopyTemplateIntoNew, ""))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (!String.IsNullOrWhiteSpace(form.TextBoxText))
                    {
                        var newTemplate = new DoughTemplate(true);
                        // All properties come from the source first. The title is replaced
                        // afterwards, so the copy does not clash with the source's key.
                        originTemplate.CopyProperties(newTemplate);
                        
                        newTemplate.Title = form.TextBoxText;
                        newTemplate.InitiateUpdate(sender);

                        try
                        {
                            AddTemplateToYeastForceMonitor(newTemplate);
                            newTemplate.Save();
                            AddTemplateToMethodSelections(newTemplate);
                            
                            log.Debug("Added " + newTemplate.XmlFileName + " as New Template from source: " + originTemplate.Title);
                            newTemplate.TemplateToolStripMenuItem.TemplatesContext.EditTemplateItem.PerformClick();
                            log.Debug("New Template > ToolstripMenu SaveAs Complete");
                        }
                        catch (ArgumentException)
                        {
                           MessageBox.Show(
                                                                       String.Format(
                                                                                     CultureInfo.InvariantCulture,
                                                                                     LocalisationStrings.TemplateAlreadyExists,
                                                                                     newTemplate.Title),
                                                                       LocalisationStrings.CreateNewTemplate,
                                                                       MessageBoxButtons.OK,
                                                                       MessageBoxIcon.Error,
                                                                       MessageBoxDefaultButton.Button1,
                                                                       MessageBoxOptions.RightAlign);
                                          }
                    }
                }
            }
        }

        /// <summary>
        /// Registers a template: dictionary, menu entry above the separator, and handlers. The
        /// dictionary Add is done first, so a duplicate title throws ArgumentException before the
        /// menu or the handlers change.
        /// </summary>
        private void AddTemplateToYeastForceMonitor(DoughTemplate doughTemplate)
        {
            AvailableTemplates.Add(doughTemplate.Title, doughTemplate);
            var index = TemplatesToolStripMenuItem.DropDownItems.IndexOf(templatesMenuStripSeparator);
            TemplatesToolStripMenuItem.DropDownItems.Insert(index, doughTemplate.TemplateToolStripMenuItem);
            doughTemplate.TemplateToolStripMenuItem.DeleteTemplateClick += TemplateToolStripMenuItem_DeleteTemplateClick;
            doughTemplate.TemplateToolStripMenuItem.SaveAsTemplateClick += TemplateToolStripMenuItem_SaveAsTemplateClick;
            // Lets renames made in the editor re-key AvailableTemplates through
            // DoughTemplate_ContentUpdated.
            doughTemplate.ContentUpdated += DoughTemplate_ContentUpdated;
        }
        #endregion
        /// <summary>
        /// Counts consecutive outputs that report an open valve, across every link handled by
        /// CheckValveState.
        /// </summary>
        private int valveOpenCounter;

        /// <summary>
        /// A link asking to show its details makes the shared current-data panel visible.
        /// </summary>
        private void RppLink_ActivationRequested(object sender, RppLink.RppLinkEventArgs e)
        {
            FlowPanelCurrentData.Show();
        }

        /// <summary>
        /// Keeps at most one active link: activating a new link deactivates the previous one.
        /// Activating the same link again does nothing.
        /// </summary>
        private void RppLink_Activated(object sender, RppLink.RppLinkEventArgs e)
        {
            var rppLink = (RppLink)sender;
            if (activeLink == rppLink)
                return;
            if (activeLink != null)
            {
                activeLink.Deactivate();
            }
            activeLink = rppLink;
        }

        /// <summary>
        /// New data is bound to the active series type on the UI thread. UpdateChart then queues
        /// the chart refresh as a further UI message.
        /// </summary>
        private void RppLink_DataPublished(object sender, DataPublishedEventArgs e)
        {
            var rppLink = (RppLink)sender;
            BeginInvoke((MethodInvoker)(() =>
            {
                    rppLink.BindData(ActiveSeries);
                    UpdateChart();
            }));
        }

        /// <summary>
        /// Output is processed on the thread that raised the event: head controls and reports
        /// first, then the valve check.
        /// </summary>
        private void RppLink_OutputPublished(object sender, OutputPublishedEventArgs e)
        {
            var rppLink = (RppLink)sender;
            UpdateOutput(rppLink, e.Output);
            CheckValveState(rppLink, e.Input);
        }

        /// <summary>
        /// If the air valve is kept open for more than 8 seconds, it will return to pressure threshold control mode
        /// Only for RPP V4 with firmware 3.x.y or higher.
        /// </summary>
        /// <param name="rppLink"></param>
        /// <param name="input"></param>
        private void CheckValveState(RppLink rppLink, RaisingPowerProbe.Input input)
        {
            // Only links whose RppCom is an RppComMenuFree take part in the valve check.
            if (rppLink.HeadInfo.RppCom is RppComMenuFree)
            {
                if (input.ValveIsOpen)
                {
                    // The counter is compared before it is incremented: outputs 1 to 9 with an
                    // open valve see 0 to 8, and the 10th sees 9, which passes. From then on the
                    // valve state is sent again on every open-valve output until an output reports
                    // the valve closed.
                    if (valveOpenCounter++ > 8)
                    {
                        // Wait blocks the output thread until the valve command has completed.
                        rppLink.SetValveState(RppCom.ValveState.UsePressureThreshold).Wait();
                    }
                }
                else
                    valveOpenCounter = 0;
            }
        }

        /// <summary>
        /// Shows the options modally, then re-evaluates the factored-volume tab, because
        /// VolumeFactor may have changed.
        /// </summary>
        private void SettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var optionsDialog = new OptionsForm())
            {
                optionsDialog.StartPosition = FormStartPosition.CenterParent;
                optionsDialog.ShowDialog();

                TabProducedFactorVolume.SetVisibility(Settings.Default.VolumeFactor != 1.0);
            }
        }

        private void LabelHeadInformation_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// The Help menu item is created with Visible set to false, so this handler only runs once
        /// the item is made visible.
        /// </summary>
        private void HelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(LocalisationStrings.HelperButtonToolTipText);
        }

      }
}
