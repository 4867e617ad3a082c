/*
 * Shows and edits one head's settings and calibration record as a user control built on a HeadInfo
 * object. The properties read from HeadInfo but their setters only render a value into the
 * matching widget, so UpdateControlWithHeadInfo refreshes the whole view by assigning them from
 * HeadInfo. It runs at construction, on every HeadInfo ContentUpdated event and on Update. User
 * edits to colour and the show-always box go the other way: they are written into HeadInfo, saved
 * and announced through InitiateUpdate.
 */
#region using
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DoughMonitor.Resources;
using EvteRex.Extensions;
using log4net;
using System.Drawing;
#endregion

namespace DoughMonitor
{
    public partial class HeadConfigurationControl : UserControl
    {
        #region Member
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Fills the colour combo box in this order; the combo holds the colour names as strings,
        /// not Color values, and its owner-draw handler turns each name back into a colour.
        /// </summary>
        private static List<Color> PersonalColorPaletteSorted { get; } = new List<Color>() {
            Color.Firebrick,
            Color.Red,
            Color.DarkOrange,
            Color.Gold,
            Color.Yellow,
            Color.LawnGreen,
            Color.Green,
            Color.Lime,
            Color.SpringGreen,
            Color.DarkTurquoise,
            Color.Cyan,
            Color.DeepSkyBlue,
            Color.SteelBlue,
            Color.DodgerBlue,
            Color.RoyalBlue,
            Color.DarkBlue,
            Color.Blue,
            Color.SlateBlue,
            Color.Indigo,
            Color.DarkViolet,
            Color.Magenta,
            Color.DeepPink,
            Color.Crimson };
        /// <summary>
        /// Holds the same 23 colours as the sorted palette in a different order; nothing in this
        /// control reads it.
        /// </summary>
        public static List<Color> PersonalColorPaletteMixed { get; } = new List<Color>() {
            Color.Firebrick,
            Color.Gold,
            Color.Lime,
            Color.SpringGreen,
            Color.Cyan,
            Color.DodgerBlue,
            Color.DarkBlue,
            Color.DarkViolet,
            Color.Magenta,
            Color.Crimson,
            Color.Red,
            Color.DarkOrange,
            Color.Yellow,
            Color.LawnGreen,
            Color.Green,
            Color.DarkTurquoise,
            Color.RoyalBlue,
            Color.Blue,
            Color.DeepPink,
            Color.SlateBlue,
            Color.Indigo,
            Color.DeepSkyBlue,
            Color.SteelBlue
        };

        HeadInfo HeadInfo;
        /// <summary>
        /// The getter returns HeadInfo's name while the setter only changes the text box, so
        /// reading right after writing still gives the HeadInfo value.
        /// </summary>
        public string CustomName {
            get { return HeadInfo.CustomName; }               
            set { TextBoxHeadName.InvokeIfRequired(c => { c.Text = value; }); }
        }

        /// <summary>
        /// Round-trips through CustomColor: the setter turns the name into a Color with
        /// Color.FromName, and the getter returns the Name of HeadInfo's colour.
        /// </summary>
        public string CustomColorName {
            get { return CustomColor.Name; }
            set
            {
                CustomColor = Color.FromName(value);
            }
        }

        public Color CustomColor {
            get { return HeadInfo.CustomColor; }
            set
            {
                ColorPanel.InvokeIfRequired(c => { c.BackColor = value; });
                try
                {
                    // Selection is matched by name against the string items added in Initialize.
                    ComboBoxPickColor.InvokeIfRequired(c => { c.SelectedItem =  value.Name; });
                }//on cross thread operations the colors defined by name could be unknown in this thread...
                catch (Exception e)                       {
                    log.Error(@"Could not assign Color to combobox", e);
                }
            }
        }

        public bool ShowAlways {
            get { return HeadInfo.ShowAlways; }
            set
            {
                CheckBoxShowAlways.InvokeIfRequired(c => { c.Checked = value; });
            }
        }
        public string LastSerialCom { 
            get { return HeadInfo.LastSerialCom; }               
            // Builds the group box title from the given port text, the separator constant and
            // HeadInfo's sensor id; with "COM3" and id 17 it reads COM3, then the separator, then
            // 17.
            set { groupBoxConfigurationBorder.InvokeIfRequired(c => { c.Text = $"{value}{ConstantStrings._MinusWithSpaces}{HeadInfo.SensorId}"; }); }
        }
        public int SensorId {
            get { return HeadInfo.SensorId; }
            set {
                groupBoxConfigurationBorder.InvokeIfRequired(c => { c.Text = $"{HeadInfo.LastSerialCom}{ConstantStrings._MinusWithSpaces}{HeadInfo.SensorId}"; });
                // Fills the sensor id into the localised file label; the designer fills the same
                // label with a fixed number until this setter runs.
                labelXmlFile.InvokeIfRequired(c => { c.Text = string.Format(LocalisationStrings.HeadInfo_Xml,value); });
            }
        }

        public DateTime LastVolumeInspectionDate {
            get { return HeadInfo.LastVolumeInspectionDate; }
            set {
                // A default DateTime means no record yet and shows "unknown"; any other value is
                // shown as year-month-day, independent of the culture.
                string date = "unknown";
                if (value != default(DateTime))
                    date = value.ToString("yyyy-MM-dd");
                TextBoxLastInspectionDate.InvokeIfRequired(c => { c.Text = date; });
            }
        }
        public DateTime LastOnePointDate {
            get { return HeadInfo.LastOnePointDate; }
            set {
                string date = "unknown";
                if (value != default(DateTime))
                    date = value.ToString("yyyy-MM-dd");
                textBoxLast1PointDate.InvokeIfRequired(c => { c.Text = date; });
            }
        }

        public double LastVolumeInspectionDeviceHours {
            get { return HeadInfo.LastVolumeInspectionDeviceHours; }
            set {
                string hours = "unknown";
                // Zero hours also means "not recorded", so a real reading of exactly 0 is
                // indistinguishable and shows "unknown".
                if (value != 0)
                    hours = value.ToString();
                textBoxLastInspectionHours.InvokeIfRequired(c => { c.Text = hours; });
            }
        }

        public double LastOnePointDeviceHours {
            get { return HeadInfo.LastOnePointDeviceHours; }
            set
            {
                string hours = "unknown";
                if (value != 0)
                    hours = value.ToString();
                textBoxLast1PointHours.InvokeIfRequired(c => { c.Text = hours; });
            }
        }

        public double CurrentOnePointValue {
            get { return HeadInfo.CurrentOnePointValue; }
            set {
                string number = "unknown";
                // Formats with five decimals, so 0.123456 shows as 0.12346 (decimal mark per
                // current culture); zero shows "unknown".
                if (value != 0)
                    number = value.ToString("F5");
                textBox1PointValue.InvokeIfRequired((c) => { c.Text = number; });
            }
        }

        public double CurrentDeviceHours {
            get { return HeadInfo.CurrentDeviceHours; }
            set { 
                string number = "unknown";
                if (value != 0)
                    number = value.ToString();               
                textBoxTodaysHours.InvokeIfRequired(c => { c.Text = number;});
            }
        }

        /// <summary>
        /// Write-only; it only stamps the current time into the read-only text box and is set to
        /// DateTime.Now on every refresh.
        /// </summary>
        DateTime DateToday {
            set
            {
                textBoxTodaysDate.InvokeIfRequired(c => { c.Text = value.ToString("yyyy-MM-dd HH:mm"); });
            }
        }

        /// <summary>
        /// Forwards subscriptions straight to the OK button, whose DialogResult is OK, so the host
        /// sees the button itself as sender.
        /// </summary>
        public event EventHandler ButtonOKClick {
            add { buttonOK.Click += value; }
            remove { buttonOK.Click -= value; }
        }
        #endregion

        #region Constructor
        public HeadConfigurationControl()
        {
            HeadInfo = new HeadInfo();
            InitializeComponent();
            // Must follow InitializeComponent, because Initialize fills and wires controls that
            // the designer code creates.
            Initialize();
        }

        public HeadConfigurationControl(HeadInfo head)
        {
            HeadInfo = head;
            InitializeComponent();
            Initialize();
        }

        void Initialize() {
            // Items have to exist before UpdateControlWithHeadInfo, otherwise the CustomColor
            // setter has no name to select.
            foreach (Color color in PersonalColorPaletteSorted)
            {
                ComboBoxPickColor.Items.Add(color.Name);
            }
            UpdateControlWithHeadInfo();
            // The designer starts this box checked, so setting false fires its CheckedChanged
            // handler, which hides the expert group and shrinks the control to its short height.
            CheckBoxShowExpertOptions.Checked = false;
            // These two handlers are attached only after the first fill, so the initial
            // programmatic assignments do not write back into HeadInfo or save it;
            // SelectionChangeCommitted fires only on user choices, not on SelectedItem being set
            // in code.
            ComboBoxPickColor.SelectionChangeCommitted += ComboBoxPickColor_SelectionChangeCommitted;
            CheckBoxShowAlways.CheckedChanged += CheckBoxShowAlways_CheckedChanged;
            HeadInfo.ContentUpdated += HeadInfo_ContentUpdated;
        }
        #endregion

        #region Update Methods
        void UpdateControlWithHeadInfo() {
            if (HeadInfo == null){
                return;
            }
            // Assigns this control's properties from HeadInfo, and each setter reached this way
            // renders its value into a widget.
            Reflection.CopyProperties(HeadInfo, this);
            textBoxHeadSpace.Text = HeadInfo.HeadVolume.ToString("F0");
            DateToday = DateTime.Now;
            
            // While the head is in the Started state the colour, show-always and both calibration
            // buttons are locked; any other status unlocks them.
            if(HeadInfo.Status == HeadStatus.Started)
            {
                SetRunning(true);
            }else
            {
                SetRunning(false);
            }          
        }

        private void SetRunning(bool running) {
            ComboBoxPickColor.Enabled = !running;
            CheckBoxShowAlways.Enabled = !running;
            ButtonStart1Point.Enabled = !running;
            ButtonStartVolumeInspection.Enabled = !running;
        }
        /// <summary>
        /// Hides Control.Update with new, so the refresh from HeadInfo happens only when called
        /// through a HeadConfigurationControl reference; a call through a Control reference runs
        /// just the base repaint.
        /// </summary>
        public new void Update() 
        {
            UpdateControlWithHeadInfo();
            base.Update();
        }
        #endregion

        #region Event
        private void HeadInfo_ContentUpdated(object sender, ContentUpdatedEventArgs e)
        {
            UpdateControlWithHeadInfo();
        }
        void ComboBoxPickColor_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = e.Bounds;
            // A negative index is passed when there is no item to draw, such as an empty list, so
            // nothing is painted then.
            if (e.Index >= 0)
            {
                string n = ((ComboBox)sender).Items[e.Index].ToString();
                Font f = ComboBoxPickColor.Font;
                Brush b = new SolidBrush(Color.FromName(n));
                g.DrawString(n, f, Brushes.Black, r.X, r.Top);
                // Draws the swatch 85 pixels right of the name, 50 wide and inset 5 pixels top and
                // bottom; for item bounds 15 pixels high the swatch is 5 pixels tall.
                g.FillRectangle(b, r.X + 85, r.Y + 5, 50, r.Height - 10);
                b.Dispose();
            }
        }

        private void CheckBoxShowExpertOptions_CheckedChanged(object sender, EventArgs e)
        {
            GroupBoxExpertOptions.Visible = CheckBoxShowExpertOptions.Checked;
            if (CheckBoxShowExpertOptions.Checked)
            {
                // 337 is the full designed height; 139 ends just above the expert group box, which
                // starts at y 142, so the collapsed control shows only the basic settings.
                this.Height = 337;
            }
            else
            {
                this.Height = 139;
            }
        }

        private void ComboBoxPickColor_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                var combobox = ((ComboBox)sender);
                Console.WriteLine(combobox.SelectedItem);
                // An unknown name would give Color.FromName an empty, non-known colour rather than
                // an exception; only names from the palette are offered here.
                Color newColor = Color.FromName(combobox.SelectedItem.ToString());
                ColorPanel.BackColor = newColor;
                // Updates HeadInfo before notifying and saving, so listeners and the stored file
                // both see the new colour.
                HeadInfo.CustomColor = newColor;
                HeadInfo.InitiateUpdate(this);
                HeadInfo.Save();
            }
            catch (Exception exception)
            {
                // Any steps before the failing one stay applied.
                log.Error("Could not apply the head colour", exception);
            }
        }

        private void CheckBoxShowAlways_CheckedChanged(object sender, EventArgs e)
        {
            // Reads the box state after the change and persists it, then notifies other views with
            // this control as sender.
            HeadInfo.ShowAlways = CheckBoxShowAlways.Checked;
            HeadInfo.Save();
            HeadInfo.InitiateUpdate(this);
        }

        private void ButtonStart1Point_Click(object sender, EventArgs e)
        {            
            // Reuses the head's context menu action, so starting the measurement here behaves the
            // same as choosing it from the menu.
            HeadInfo.HeadInfoMenuStrip.HeadInfoContext.StartOnePointMenuItem.PerformClick();
        }

        private void ButtonStartVolumeInspection_Click(object sender, EventArgs e)
        {            
            HeadInfo.HeadInfoMenuStrip.HeadInfoContext.StartInspectionMenuItem.PerformClick();
        }

        private void HeadConfigurationControl_Load(object sender, EventArgs e)
        {
            // System info is requested on load only when the head is not in the Started state.
            if(HeadInfo.Status != HeadStatus.Started)
            {
                log.Debug(@"HeadInfoControl Load");
                HeadInfo.RequestSysInfo();//request system info on load
            }
        }
        #endregion

    }
}
