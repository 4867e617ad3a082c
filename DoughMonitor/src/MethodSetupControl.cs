/*
 * Edits one DoughTemplate through a fixed dialog. The constructor loads a metadata set shared
 * across the process, binds four combo boxes to it through the nested MetaType helper, and copies
 * the template's values into the controls. Property getters read the template, while most setters
 * write only to a control; each control's Validating handler then writes its value back into the
 * template, so an edit reaches the template when focus leaves that control. Picking the last entry
 * of a combo opens a list editor and saves the metadata. The Save button saves the template and
 * raises its update event with this form as initiator, and the form's own ContentUpdated handler
 * ignores that event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

using EvteRex.Extensions;

using DoughMonitor.Resources;

using log4net;

namespace DoughMonitor
{
    public partial class MethodSetupControl : Form
    {

        /// <summary>
        /// Logger named after this form's type; the nested MetaType class also writes to it, since
        /// it can read the outer static field.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger
        (
            MethodBase.GetCurrentMethod().DeclaringType
        );

        /// <summary>
        /// InitDictionary appends these two keys after the real entries of every combo list. A
        /// metadata entry equal to either one would make Dictionary.Add throw during the rebuild,
        /// and the SelectionChangeCommitted handlers match against them by value.
        /// </summary>
        private const string noSelection = "-------";
        private const string NewOrEditText = "< New > Or < Edit >";

        /// <summary>
        /// The template being edited: getters read from it and Validating handlers write into it.
        /// </summary>
        DoughTemplate doughTemplate;
        /// <summary>
        /// Static, so it is shared by every instance; LoadMetaDataSources returns early once it is
        /// set, so the lists are loaded once per process.
        /// </summary>
        static MetadataSources metadata;

        /// <summary>
        /// The getter reads the template, but the setter leaves the template unchanged: it only
        /// shows the value in the disabled name box and refreshes the file-name label from the
        /// template's XmlFileName.
        /// </summary>
        public string Title { get { return doughTemplate.Title;  }
            set
            {
                textBoxTemplateName.InvokeIfRequired(c => c.Text = value);
                labelXmlFileName.InvokeIfRequired(c => c.Text = doughTemplate.XmlFileName);
            }
        }

        /// <summary>
        /// Plain setters like this one only push the value into the control through
        /// InvokeIfRequired; the template changes later, when that control's Validating handler
        /// copies the control back.
        /// </summary>
        public bool MustChangeComment
        {
            get { return doughTemplate.MustChangeComment; }
            set { checkBoxMustChangeComment.InvokeIfRequired(c => c.Checked = value); }
        }
        public bool UseDefaultComment
        {
            get { return doughTemplate.UseDefaultComment; }
            set { checkBoxUseDefaultComment.InvokeIfRequired(c => c.Checked = value); }
        }
        public string DefaultComment
        {
            get { return doughTemplate.DefaultComment; }
            set { textBoxDefaultComment.InvokeIfRequired(c => c.Text = value); }
        }
        /// <summary>
        /// The double is cast to decimal for the NumericUpDown; a value outside the control's range
        /// of 0 to 9999 makes the Value assignment throw ArgumentOutOfRangeException.
        /// </summary>
        public double JarVolume
        {
            get { return doughTemplate.JarVolume; }
            set { numericJarVolume.InvokeIfRequired(c => c.Value = (decimal)value); }
        }
        public double DoughVolume
        {
            get { return doughTemplate.DoughVolume; }
            set { numericDoughVolume.InvokeIfRequired(c => c.Value = (decimal)value); }
        }
        /// <summary>
        /// Unlike the plain setters, this one selects the value in the combo and also writes it
        /// into the template, but only when MetaType.Select reports success. Select appends an
        /// unknown value to the list first. Exceptions are logged, not rethrown; these include a
        /// null MetaType before FillMetaDataDictionaries runs and a null value, which makes
        /// ContainsKey throw.
        /// </summary>
        public string StorageOrigin
        {
            get { return doughTemplate.StorageOrigin; }
            set
            {
                try { if (MetaTypeStorageOrigin.Select(value)) doughTemplate.StorageOrigin = value; }
                catch (Exception ex) { log.Error("Error when loading comboBox: ", ex); }
            }
        }
        /// <summary>
        /// Same select-then-store pattern as StorageOrigin, applied to the dough type list.
        /// </summary>
        public string DoughType
        {
            get { return doughTemplate.DoughType; }
            set
            {
                try { if (MetaTypeDoughType.Select(value)) doughTemplate.DoughType = value; }
                catch (Exception ex) { log.Error("Error when loading comboBox: ", ex); }
            }
        }
        /// <summary>
        /// Same select-then-store pattern, applied to the packaging list.
        /// </summary>
        public string Packaging
        {
            get { return doughTemplate.Packaging; }
            set
            {
                try { if (MetaTypePackaging.Select(value)) doughTemplate.Packaging = value; }
                catch (Exception ex) { log.Error("Error when loading comboBox: ", ex); }
            }
        }
        /// <summary>
        /// Same select-then-store pattern, applied to the dilution list.
        /// </summary>
        public string Dilution
        {
            get { return doughTemplate.Dilution; }
            set
            {
                try { if (MetaTypeDilution.Select(value)) doughTemplate.Dilution = value; }
                catch (Exception ex) { log.Error("Error when loading comboBox: ", ex); }
            }
        }
        /// <summary>
        /// The int converts implicitly to decimal; any value above the control's Maximum of 9999
        /// throws on assignment.
        /// </summary>
        public int MeasurementDuration
        {
            get { return doughTemplate.MeasurementDuration; }
            set { numericMeasurementDuration.InvokeIfRequired(c => c.Value = value); }
        }
        /// <summary>
        /// The target control is disabled in the designer and accepts 0 to 10, so a value above 10
        /// throws.
        /// </summary>
        public int StartDelay
        {
            get { return doughTemplate.StartDelay; }
            set { numericStartDelay.InvokeIfRequired(c => c.Value = value); }
        }
        /// <summary>
        /// The control's Minimum is 5, so assigning 0 here throws, even though 0 is the default of
        /// an unset int.
        /// </summary>
        public int LoggingInterval_sec
        {
            get { return doughTemplate.LoggingInterval_sec; }
            set { numericLoggingInterval.InvokeIfRequired(c => c.Value = value); }
        }

        public int CalculationTemperature
        {
            get { return doughTemplate.CalculationTemperature; }
            set { numericCalculationTemperature.InvokeIfRequired(c => c.Value = value); }
        }

        public bool LogRawData
        {
            get { return doughTemplate.LogRawData; }
            set { checkBoxLogRawData.InvokeIfRequired(c => c.Checked = value); }
        }
        /// <summary>
        /// ValidateDurationAndInterval assigns through this setter, so its correction first reaches
        /// the numeric control. The template only receives it once that control validates.
        /// </summary>
        public int SummaryInterval_min
        {
            get { return doughTemplate.SummaryInterval_min; }
            set { numericSummaryInterval.InvokeIfRequired(c => c.Value = value); }
        }
        public bool ShowChartProducedVolume
        {
            get { return doughTemplate.ShowChartProducedVolume; }
            set { checkBoxShowProducedVolume.InvokeIfRequired(c => c.Checked = value); }
        }
        public bool ShowChartDoughVolume
        {
            get { return doughTemplate.ShowChartDoughVolume; }
            set { checkBoxShowDoughVolume.InvokeIfRequired(c => c.Checked = value); }
        }
        public bool ShowChartGasRetention
        {
            get { return doughTemplate.ShowChartGasRetention; }
            set { checkBoxShowGasRetention.InvokeIfRequired(c => c.Checked = value); }
        }
        public bool CreatePdf
        {
            get { return doughTemplate.CreatePdf; }
            set { checkBoxCreatePdf.InvokeIfRequired(c => c.Checked = value); }
        }
        public bool WriteIntoCsvReport
        {
            get { return doughTemplate.WriteIntoCsvReport; }
            set { checkBoxWriteIntoCsvReport.InvokeIfRequired(c => c.Checked = value); }
        }

        /// <summary>
        /// One helper per combo box. Each is null until FillMetaDataDictionaries runs and is
        /// replaced by a new instance every time it runs.
        /// </summary>
        private MetaType MetaTypeStorageOrigin { get; set; }
        private MetaType MetaTypeDoughType { get; set; }
        private MetaType MetaTypePackaging { get; set; }
        private MetaType MetaTypeDilution { get; set; }

        /// <summary>
        /// Write-only: disables everything inside the outer panel and hides the Save button, which
        /// sits in that same panel.
        /// </summary>
        internal bool ControlsEnabled
        {
            set
            {
                flowLayoutPanelSurrounding.Enabled = value;
                buttonSave.Visible = value;
            }
        }
        /// <summary>
        /// Keeps one metadata string list in step with a combo box. The list becomes a dictionary
        /// from text to position, and the combo is bound to that dictionary, so a value is selected
        /// by looking up its index.
        /// </summary>
        class MetaType
        {
            public Collection<string> StringCollection { get; private set; }
            /// <summary>
            /// Example: list ["A","B"] gives A→0, B→1, "-------"→2, "&lt; New &gt; Or &lt; Edit
            /// &gt;"→3.
            /// </summary>
            public Dictionary<string, int> DictionaryForComboBox { get; } = new Dictionary<string, int>();
            public ComboBox ComboBox { get; private set; }

            /// <summary>
            /// Builds the dictionary and binds it at once, so the combo is usable as soon as the
            /// constructor returns.
            /// </summary>
            public MetaType(Collection<string> stringCollection, ComboBox comboBox)
            {
                ComboBox = comboBox;
                StringCollection = stringCollection;
                InitDictionary();
                FillComboBox();
            }

            /// <summary>
            /// Positions are taken from the running Count, so indexes follow list order and the two
            /// sentinels always get the last two. A duplicate string in the list makes Add throw
            /// ArgumentException.
            /// </summary>
            public void InitDictionary()
            {
                DictionaryForComboBox.Clear();
                foreach (var value in StringCollection)
                {
                    DictionaryForComboBox.Add(value, DictionaryForComboBox.Count);
                }
                DictionaryForComboBox.Add(noSelection, DictionaryForComboBox.Count);
                DictionaryForComboBox.Add(NewOrEditText, DictionaryForComboBox.Count);
            }

            /// <summary>
            /// A BindingSource over the dictionary supplies KeyValuePair&lt;string,int&gt; items.
            /// Key is shown, and Value (the index) is what SelectedValue matches. The
            /// SelectionChangeCommitted handlers cast items back to that pair type.
            /// </summary>
            public void FillComboBox()
            {
                ComboBox.DataSource = new BindingSource(DictionaryForComboBox, null);
                ComboBox.DisplayMember = "Key";
                ComboBox.ValueMember = "Value";
            }

            /// <summary>
            /// Opens the list editor on the current list. Only an OK result replaces the list and
            /// rebuilds the dictionary and combo. The list is returned in both cases so the caller
            /// can store it back into metadata.
            /// </summary>
            public Collection<string> Edit()
            {
                ModifyMetaDataForm modifyMetaDataForm = new ModifyMetaDataForm(StringCollection);
                if (modifyMetaDataForm.ShowDialog() == DialogResult.OK)
                {
                    StringCollection = modifyMetaDataForm.StringCollection;
                    InitDictionary();
                    FillComboBox();
                }
                return StringCollection;
            }

            
            /// <summary>
            /// Appends to the list and rebuilds everything; any exception is logged and reported as
            /// false.
            /// </summary>
            bool AddString(string value)
            {
                try
                {
                StringCollection.Add(value);
                InitDictionary();
                FillComboBox();

                log.Debug("Added " + value + " to stringCollection, dictionary and comboBox");
                return true;
                }
                catch (Exception ex)
                {
                    log.Error("Not able to add new Value to MetaData", ex);
                    return false;
                }
            }

            /// <summary>
            /// A known value is selected by its index. An unknown value is appended instead and the
            /// result of that append is returned, so true does not tell the caller which path was
            /// taken.
            /// </summary>
            public bool Select(string selectedValue)
            {
                if (DictionaryForComboBox.ContainsKey(selectedValue))
                {
                    ComboBox.InvokeIfRequired(c => c.SelectedValue = DictionaryForComboBox[selectedValue]);
                    return true;
                }
                else
                {
                    if (AddString(selectedValue) == false)
                    {
                        log.Debug("Add >>" + selectedValue + "<< to ComboBox not succeed");
                        return false;
                    }
                    else return true;
                }
            }

        }

        /// <summary>
        /// The order matters: controls must exist before the metadata lists are bound, the MetaType
        /// helpers must exist before FillComboBoxes uses the combo-backed setters, and the template
        /// values are copied in last so they override the designer defaults.
        /// </summary>
        public MethodSetupControl(DoughTemplate template)
        {
            doughTemplate = template;

            InitializeComponent();
            LoadMetaDataSources();
            FillMetaDataDictionaries();
            FillComboBoxes();

            UpdateControlWithTemplate();
            // Subscribing after the first copy means that initial copy cannot re-enter through the
            // event handler.
            doughTemplate.ContentUpdated += DoughTemplate_ContentUpdated;

            // Wires Enter-to-advance key handling once the controls are filled.
            Initialize();
            // place in center of parent window
            //https://stackoverflow.com/questions/2146151/how-to-center-a-winform-to-its-parent
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Builds only the controls around a blank template; the metadata and combo setup run
        /// later, in the Load handler.
        /// </summary>
        internal MethodSetupControl()
        {
            // needed for VS Formbrowser preview
            doughTemplate = new DoughTemplate();
            InitializeComponent();
        }

        /// <summary>
        /// Only the direct children of each container are scanned. Here that means the two text
        /// boxes placed directly in the group box whose TabStop is true, the jar and dough
        /// numerics, the use-default-comment check box, and the four measurement numerics.
        /// </summary>
        private void Initialize()
        {
            foreach (var control in GroupBoxConfigurations.Controls.OfType<TextBox>())
            {
                if (control.TabStop)
                    control.KeyUp += new KeyEventHandler(Control_KeyUp);
            }
            foreach (var control in flowLayoutPanelConfiguration.Controls.OfType<NumericUpDown>())
            {
                control.KeyUp += new KeyEventHandler(Control_KeyUp);
            }
            checkBoxUseDefaultComment.KeyUp += new KeyEventHandler(Control_KeyUp);


            foreach (var control in flowLayoutPanelMeasurementOptions.Controls.OfType<NumericUpDown>())
            {
                control.KeyUp += new KeyEventHandler(Control_KeyUp);
            }


            // These are the five report check boxes. The summary-interval numeric sits inside its
            // own panel, so this scan does not reach it.
            foreach (var control in flowLayoutPanelReportProperties.Controls.OfType<CheckBox>())
            {
                control.KeyUp += new KeyEventHandler(Control_KeyUp);
            }
        }

        /// <summary>
        /// Each metadata list must hold at least one entry, because an empty template value is
        /// replaced by the list's first item through the combo-backed setters.
        /// </summary>
        private void FillComboBoxes()
        {
            //if no value is stored in public property variable, choose the first value in metaData dictionary
            if (String.IsNullOrWhiteSpace(StorageOrigin)) StorageOrigin = metadata.StorageOrigin[0];
            if (String.IsNullOrWhiteSpace(DoughType)) DoughType = metadata.DoughType[0];
            if (String.IsNullOrWhiteSpace(Packaging)) Packaging = metadata.Packaging[0];
            if (String.IsNullOrWhiteSpace(Dilution)) Dilution = metadata.Dilution[0];
        }

        /// <summary>
        /// If the settings path is missing or points to no file, the code loads the bundled file
        /// under Resources, or builds defaults when that file is absent too. It then writes a copy
        /// into the XML settings folder and remembers that path only if serialization succeeded.
        /// Otherwise it reads the stored path directly.
        /// </summary>
        private void LoadMetaDataSources()
        {
            if (metadata != null)
            {
                return;
            }
            else //init and load metadata
            {

                string metaDataFilePath = Properties.Settings.Default.MetaDataSourceFile;
                if (
                    string.IsNullOrEmpty(metaDataFilePath)
                    || File.Exists(metaDataFilePath) == false
                )
                {
                    // The bundled file name comes from the localisation strings, so it can differ
                    // per language.
                    metaDataFilePath = Path.Combine("Resources", LocalisationStrings.MetaDataFile);

                    if (File.Exists(metaDataFilePath))
                    {
                        log.Debug("MetaDataFile: " + metaDataFilePath);
                        metadata = MetadataSources.Deserialize(metaDataFilePath);
                    }
                    else
                    {
                        metadata = new MetadataSources(initialization: true);
                    }
                    // Later runs read this saved copy instead of the bundled one, as long as the
                    // setting was saved below.
                    metaDataFilePath = Path.Combine(Properties.Settings.Default.XmlSettingsFolder, "MetaDataSource.xml");
                    if (MetadataSources.Serialize(metaDataFilePath, metadata))
                    {
                        Properties.Settings.Default.MetaDataSourceFile = metaDataFilePath;
                        Properties.Settings.Default.Save();
                    }

                }
                else
                {
                    log.Debug("MetaDataFile: " + Properties.Settings.Default.MetaDataSourceFile);
                    metadata = MetadataSources.Deserialize(metaDataFilePath);
                }
                // Covers a deserialization that returned null on either branch, so the combo setup
                // always has lists to work with.
                if (metadata == null) metadata = new MetadataSources(initialization: true);
                log.Debug("MetaData loaded");
            }
        }

        /// <summary>
        /// Creates new helpers and rebinds all four combos to the current metadata lists; any
        /// earlier helpers are simply replaced.
        /// </summary>
        private void FillMetaDataDictionaries()
        {
            MetaTypeStorageOrigin = new MetaType(metadata.StorageOrigin, comboBoxStorageOrigin);
            MetaTypeDoughType = new MetaType(metadata.DoughType, comboBoxDoughType);
            MetaTypePackaging = new MetaType(metadata.Packaging, comboBoxPackaging);
            MetaTypeDilution = new MetaType(metadata.Dilution, comboBoxDilution);
        }

        #region Event Handler

        // Handles the ContentUpdated event of doughTemplate.
        private void DoughTemplate_ContentUpdated(object sender, ContentUpdatedEventArgs e)
        {
            // Reloads the controls only for updates raised by other parties; the form's own Save
            // passes itself as initiator and is skipped here.
            if (e.Initiator.Equals(this) == false) // update is not initiated from inside this form, otherwise stupid initial EventTrigger on windows forms occur
            {
                UpdateControlWithTemplate();
            }
        }

        // Event Handler for textboxes. update is possible be pressing enter
        // Enter jumps to the next item
        void Control_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Moves forward in tab order, only to tab stops, into nested containers, and
                // wrapping at the end. Leaving the control this way raises its Validating event,
                // which is what stores the value in the template.
                SelectNextControl((Control)sender, true, true, true, true);
            }
        }

        #endregion Event Handler

        #region Functions

        private void UpdateControlWithTemplate()
        {
            log.Debug("Updating MethodSetupControl");
            // The form's setters are what push values into controls, so any property copied onto
            // this form lands in its matching control; for the four combo-backed properties it
            // also writes back into the template.
            EvteRex.Extensions.Reflection.CopyProperties(doughTemplate, this);
        }

        private void Save()
        {
            // Raises the template update with this form as initiator, the same way the Save button
            // does, without saving the template first.
            doughTemplate.InitiateUpdate(this);
        }

        #endregion Functions

        #region Event Handlers 

        //\ General Settings //\

        private void NumericJarVolume_Validating(object sender, CancelEventArgs e)
        {
            // Example: jar 525 and dough 37.5 give total = 525 + HeadVolumeStandard and dead =
            // that total − 37.5. Both are rounded to one decimal before display.
            doughTemplate.JarVolume = (double)numericJarVolume.Value;
            textBoxDeadVolume.Text = Math.Round(doughTemplate.JarVolume + HeadInfo.HeadVolumeStandard - doughTemplate.DoughVolume, 1).ToString();
            textBoxTotalVolume.Text = Math.Round(doughTemplate.JarVolume + HeadInfo.HeadVolumeStandard, 1).ToString();
        }
        private void NumericDoughVolume_Validating(object sender, CancelEventArgs e)
        {
            // The total does not depend on dough volume, so only the dead volume is recomputed
            // here.
            doughTemplate.DoughVolume = (double)numericDoughVolume.Value;
            textBoxDeadVolume.Text = Math.Round(doughTemplate.JarVolume + HeadInfo.HeadVolumeStandard - doughTemplate.DoughVolume, 1).ToString();
        }

        private void ComboBoxStorageOrigin_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedItem must be the KeyValuePair bound by FillComboBox; any other item makes
            // the nullable's Value throw.
            string selectedValue = ((sender as ComboBox).SelectedItem as KeyValuePair<string, int>?).Value.Key;
            // Three cases: the edit entry opens the list editor and saves the metadata, the dash
            // entry restores the template's current value, and any other entry is stored in the
            // template.
            if (selectedValue == NewOrEditText)
            {
                metadata.StorageOrigin = MetaTypeStorageOrigin.Edit();
                metadata.Save();
                // After editing, the template's value is reselected if it is still in the list;
                // otherwise the first entry is selected and stored. This needs at least one entry
                // left in the list.
                if (MetaTypeStorageOrigin.StringCollection.Contains(doughTemplate.StorageOrigin)) StorageOrigin = doughTemplate.StorageOrigin;
                else StorageOrigin = MetaTypeStorageOrigin.StringCollection[0];
            }
            else if (selectedValue != noSelection)
            {
                doughTemplate.StorageOrigin = selectedValue;
            }
            else StorageOrigin = doughTemplate.StorageOrigin;
        }

        /// <summary>
        /// Same three-way handling as the storage origin combo, applied to the dough type list.
        /// </summary>
        private void ComboBoxDoughType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string selectedValue = ((sender as ComboBox).SelectedItem as KeyValuePair<string, int>?).Value.Key;
            if (selectedValue == NewOrEditText)
            {
                metadata.DoughType = MetaTypeDoughType.Edit();
                metadata.Save();
                if (MetaTypeDoughType.StringCollection.Contains(doughTemplate.DoughType)) DoughType = doughTemplate.DoughType;
                else DoughType = MetaTypeDoughType.StringCollection[0];
            }
            else if (selectedValue != noSelection)
            {
                doughTemplate.DoughType = selectedValue;
            }
            else DoughType = doughTemplate.DoughType;
        }

        /// <summary>
        /// Same three-way handling, applied to the packaging list.
        /// </summary>
        private void ComboBoxPackaging_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string selectedValue = ((sender as ComboBox).SelectedItem as KeyValuePair<string, int>?).Value.Key;
            if (selectedValue == NewOrEditText)
            {
                metadata.Packaging = MetaTypePackaging.Edit();
                metadata.Save();
                if (MetaTypePackaging.StringCollection.Contains(doughTemplate.Packaging)) Packaging = doughTemplate.Packaging;
                else Packaging = MetaTypePackaging.StringCollection[0];
            }
            else if (selectedValue != noSelection)
            {
                doughTemplate.Packaging = selectedValue;
            }
            else Packaging = doughTemplate.Packaging;
        }

        /// <summary>
        /// Same three-way handling, applied to the dilution list.
        /// </summary>
        private void ComboBoxDilution_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string selectedValue = ((sender as ComboBox).SelectedItem as KeyValuePair<string, int>?).Value.Key;
            if (selectedValue == NewOrEditText)
            {
                metadata.Dilution = MetaTypeDilution.Edit();
                metadata.Save();
                if (MetaTypeDilution.StringCollection.Contains(doughTemplate.Dilution)) Dilution = doughTemplate.Dilution;
                else Dilution = MetaTypeDilution.StringCollection[0];
            }
            else if (selectedValue != noSelection)
            {
                doughTemplate.Dilution = selectedValue;
            }
            else Dilution = doughTemplate.Dilution;
        }


        //\ Default Comment //\

        private void CheckBoxUseDefaultComment_Validating(object sender, CancelEventArgs e)
        {
            // Like every Validating handler below, this copies one control into the template
            // without cancelling, so focus always moves on.
            doughTemplate.UseDefaultComment = checkBoxUseDefaultComment.Checked;
        }
        private void TextBoxDefaultComment_Validating(object sender, CancelEventArgs e)
        {
            doughTemplate.DefaultComment = textBoxDefaultComment.Text;
            log.Debug("Default Comment: " + doughTemplate.DefaultComment);
        }
        private void CheckBoxMustChangeComment_Validating(object sender, CancelEventArgs e)
        {
            doughTemplate.MustChangeComment = checkBoxMustChangeComment.Checked;
        }


        //\ Measurement Options //\

        private void NumericMeasurementDuration_Validating(object sender, CancelEventArgs e)
        {
            // The duration is stored before the check because ValidateDurationAndInterval reads it
            // back through the getter, that is, from the template.
            doughTemplate.MeasurementDuration = (int)numericMeasurementDuration.Value;
            ValidateDurationAndInterval();
        }
        private void NumericLoggingInterval_Validating(object sender, CancelEventArgs e)
        {
            doughTemplate.LoggingInterval_sec = (int)numericLoggingInterval.Value;
        }
        private void NumericStartDelay_Validating(object sender, CancelEventArgs e)
        {
            doughTemplate.StartDelay = (int)numericStartDelay.Value;
        }

        private void NumericCalculationTemperature_Validating(object sender, CancelEventArgs e)
        {
            doughTemplate.CalculationTemperature = (int)numericCalculationTemperature.Value;
        }

        private void CheckBoxLogRawData_Validating(object sender, CancelEventArgs e)
        {
            doughTemplate.LogRawData = checkBoxLogRawData.Checked;
        }

        //\ Report Options //\

        private void NumericSummaryInterval_Validating(object sender, CancelEventArgs e)
        {
            // Stores the interval first so the check sees the new value; the check may then
            // overwrite the control again.
            doughTemplate.SummaryInterval_min = (int)numericSummaryInterval.Value;
            ValidateDurationAndInterval();
        }
        private void CheckBoxShowProducedVolume_Validating(object sender, CancelEventArgs e)
        {
            doughTemplate.ShowChartProducedVolume = checkBoxShowProducedVolume.Checked;
        }
        private void CheckBoxShowDoughVolume_Validating(object sender, CancelEventArgs e)
        {
            doughTemplate.ShowChartDoughVolume = checkBoxShowDoughVolume.Checked;
        }
        private void CheckBoxShowGasRetention_Validating(object sender, CancelEventArgs e)
        {
            doughTemplate.ShowChartGasRetention = checkBoxShowGasRetention.Checked;
        }
        private void CheckBoxCreatePdf_Validating(object sender, CancelEventArgs e)
        {
            doughTemplate.CreatePdf = checkBoxCreatePdf.Checked;
        }
        private void CheckBoxWriteIntoCsvReport_Validating(object sender, CancelEventArgs e)
        {
            doughTemplate.WriteIntoCsvReport = checkBoxWriteIntoCsvReport.Checked;
        }

        //\ Help Controls //\

        private async void ButtonSave_Click(object sender, EventArgs e)
        {
            // Yields to the message loop for 10 ms before the template is saved.
            await System.Threading.Tasks.Task.Delay(10);
            doughTemplate.Save();
            log.Debug("Save: >> Default Comment: " + doughTemplate.DefaultComment);
            // Passing this as initiator makes DoughTemplate_ContentUpdated skip reloading this
            // form.
            doughTemplate.InitiateUpdate(this);
        }

        private void MethodSetupControl_Load(object sender, EventArgs e)
        {
            // Runs the constructor's setup again. The metadata load returns early if metadata is
            // already loaded, but the helpers and combo bindings are rebuilt and the template
            // values are copied again.
            LoadMetaDataSources();
            FillMetaDataDictionaries();
            FillComboBoxes();
            UpdateControlWithTemplate();
        }

        private void ValidateDurationAndInterval()
        {
            //Validate SummaryInterval
            if (MeasurementDuration == 0) return;
            if (SummaryInterval_min == 0) return;
            // Example: duration 120 and interval 10 give 12 points, which lies inside the kept
            // band, so nothing changes.
            double summaryPointCount = (double)MeasurementDuration / (double)SummaryInterval_min;

            // Only a count strictly between 10 and 18 is kept. Example: duration 200 and interval
            // 10 give 20, so the table picks 15 (200 < 230), about 13.3 points. With duration 120
            // and interval 2 the count is 60, so the interval is reset to 10.
            if (summaryPointCount >= 18d || summaryPointCount <= 10d)
            {
                if (MeasurementDuration < 16) SummaryInterval_min = 1;
                else if (MeasurementDuration < 30) SummaryInterval_min = 2;
                else if (MeasurementDuration < 50) SummaryInterval_min = 4;
                else if (MeasurementDuration < 90) SummaryInterval_min = 5;
                else if (MeasurementDuration < 150) SummaryInterval_min = 10;
                else if (MeasurementDuration < 230) SummaryInterval_min = 15;
                else if (MeasurementDuration < 300) SummaryInterval_min = 20;
                else if (MeasurementDuration < 450) SummaryInterval_min = 30;
                else if (MeasurementDuration < 600) SummaryInterval_min = 40;
                else SummaryInterval_min = 60;
            }
        }

        #endregion Event Handlers 
    }
}
