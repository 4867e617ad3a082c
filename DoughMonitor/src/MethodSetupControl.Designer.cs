namespace DoughMonitor
{
    partial class MethodSetupControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodSetupControl));
            this.flowLayoutPanelSurrounding = new System.Windows.Forms.FlowLayoutPanel();
            this.GroupBoxConfigurations = new System.Windows.Forms.GroupBox();
            this.checkBoxMustChangeComment = new System.Windows.Forms.CheckBox();
            this.textBoxDefaultComment = new System.Windows.Forms.TextBox();
            this.checkBoxUseDefaultComment = new System.Windows.Forms.CheckBox();
            this.textBoxTemplateName = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.flowLayoutPanelConfiguration = new System.Windows.Forms.FlowLayoutPanel();
            this.label39 = new System.Windows.Forms.Label();
            this.numericJarVolume = new System.Windows.Forms.NumericUpDown();
            this.label40 = new System.Windows.Forms.Label();
            this.textBoxTotalVolume = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.numericDoughVolume = new System.Windows.Forms.NumericUpDown();
            this.label42 = new System.Windows.Forms.Label();
            this.textBoxDeadVolume = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.comboBoxStorageOrigin = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.comboBoxDoughType = new System.Windows.Forms.ComboBox();
            this.label45 = new System.Windows.Forms.Label();
            this.comboBoxPackaging = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.comboBoxDilution = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.GroupBoxMeasurementOptions = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelMeasurementOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.label50 = new System.Windows.Forms.Label();
            this.numericMeasurementDuration = new System.Windows.Forms.NumericUpDown();
            this.label51 = new System.Windows.Forms.Label();
            this.numericStartDelay = new System.Windows.Forms.NumericUpDown();
            this.label49 = new System.Windows.Forms.Label();
            this.numericLoggingInterval = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numericCalculationTemperature = new System.Windows.Forms.NumericUpDown();
            this.checkBoxLogRawData = new System.Windows.Forms.CheckBox();
            this.GroupBoxReportProperties = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelReportProperties = new System.Windows.Forms.FlowLayoutPanel();
            this.panelSummaryInterval = new System.Windows.Forms.Panel();
            this.label48 = new System.Windows.Forms.Label();
            this.numericSummaryInterval = new System.Windows.Forms.NumericUpDown();
            this.checkBoxShowProducedVolume = new System.Windows.Forms.CheckBox();
            this.checkBoxShowDoughVolume = new System.Windows.Forms.CheckBox();
            this.checkBoxShowGasRetention = new System.Windows.Forms.CheckBox();
            this.checkBoxCreatePdf = new System.Windows.Forms.CheckBox();
            this.checkBoxWriteIntoCsvReport = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.labelXmlFileName = new System.Windows.Forms.Label();
            this.flowLayoutPanelSurrounding.SuspendLayout();
            this.GroupBoxConfigurations.SuspendLayout();
            this.flowLayoutPanelConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericJarVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDoughVolume)).BeginInit();
            this.flowLayoutPanel7.SuspendLayout();
            this.GroupBoxMeasurementOptions.SuspendLayout();
            this.flowLayoutPanelMeasurementOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericMeasurementDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStartDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLoggingInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCalculationTemperature)).BeginInit();
            this.GroupBoxReportProperties.SuspendLayout();
            this.flowLayoutPanelReportProperties.SuspendLayout();
            this.panelSummaryInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSummaryInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanelSurrounding
            // 
            this.flowLayoutPanelSurrounding.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanelSurrounding.Controls.Add(this.GroupBoxConfigurations);
            this.flowLayoutPanelSurrounding.Controls.Add(this.flowLayoutPanel7);
            this.flowLayoutPanelSurrounding.Controls.Add(this.buttonSave);
            this.flowLayoutPanelSurrounding.Controls.Add(this.labelXmlFileName);
            this.flowLayoutPanelSurrounding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelSurrounding.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flowLayoutPanelSurrounding.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelSurrounding.Name = "flowLayoutPanelSurrounding";
            this.flowLayoutPanelSurrounding.Size = new System.Drawing.Size(605, 377);
            this.flowLayoutPanelSurrounding.TabIndex = 0;
            // 
            // GroupBoxConfigurations
            // 
            this.GroupBoxConfigurations.BackColor = System.Drawing.SystemColors.Control;
            this.GroupBoxConfigurations.Controls.Add(this.checkBoxMustChangeComment);
            this.GroupBoxConfigurations.Controls.Add(this.textBoxDefaultComment);
            this.GroupBoxConfigurations.Controls.Add(this.checkBoxUseDefaultComment);
            this.GroupBoxConfigurations.Controls.Add(this.textBoxTemplateName);
            this.GroupBoxConfigurations.Controls.Add(this.label47);
            this.GroupBoxConfigurations.Controls.Add(this.flowLayoutPanelConfiguration);
            this.GroupBoxConfigurations.Location = new System.Drawing.Point(3, 3);
            this.GroupBoxConfigurations.Name = "GroupBoxConfigurations";
            this.GroupBoxConfigurations.Size = new System.Drawing.Size(342, 329);
            this.GroupBoxConfigurations.TabIndex = 0;
            this.GroupBoxConfigurations.TabStop = false;
            this.GroupBoxConfigurations.Text = "Modify Configuration Set";
            // 
            // checkBoxMustChangeComment
            // 
            this.checkBoxMustChangeComment.AutoSize = true;
            this.checkBoxMustChangeComment.Checked = true;
            this.checkBoxMustChangeComment.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMustChangeComment.Location = new System.Drawing.Point(12, 231);
            this.checkBoxMustChangeComment.Name = "checkBoxMustChangeComment";
            this.checkBoxMustChangeComment.Size = new System.Drawing.Size(161, 17);
            this.checkBoxMustChangeComment.TabIndex = 7;
            this.checkBoxMustChangeComment.Text = "User Must Change Comment";
            this.checkBoxMustChangeComment.UseVisualStyleBackColor = true;
            this.checkBoxMustChangeComment.Validating += new System.ComponentModel.CancelEventHandler(this.CheckBoxMustChangeComment_Validating);
            // 
            // textBoxDefaultComment
            // 
            this.textBoxDefaultComment.Location = new System.Drawing.Point(12, 277);
            this.textBoxDefaultComment.Multiline = true;
            this.textBoxDefaultComment.Name = "textBoxDefaultComment";
            this.textBoxDefaultComment.Size = new System.Drawing.Size(315, 46);
            this.textBoxDefaultComment.TabIndex = 6;
            this.textBoxDefaultComment.Text = "Frischhefe-Teig Standard 50g";
            this.textBoxDefaultComment.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxDefaultComment_Validating);
            // 
            // checkBoxUseDefaultComment
            // 
            this.checkBoxUseDefaultComment.AutoSize = true;
            this.checkBoxUseDefaultComment.Checked = true;
            this.checkBoxUseDefaultComment.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUseDefaultComment.Location = new System.Drawing.Point(12, 254);
            this.checkBoxUseDefaultComment.Name = "checkBoxUseDefaultComment";
            this.checkBoxUseDefaultComment.Size = new System.Drawing.Size(132, 17);
            this.checkBoxUseDefaultComment.TabIndex = 5;
            this.checkBoxUseDefaultComment.Text = "Use Default Comment:";
            this.checkBoxUseDefaultComment.UseVisualStyleBackColor = true;
            this.checkBoxUseDefaultComment.Validating += new System.ComponentModel.CancelEventHandler(this.CheckBoxUseDefaultComment_Validating);
            // 
            // textBoxTemplateName
            // 
            this.textBoxTemplateName.Enabled = false;
            this.textBoxTemplateName.Location = new System.Drawing.Point(125, 16);
            this.textBoxTemplateName.Name = "textBoxTemplateName";
            this.textBoxTemplateName.Size = new System.Drawing.Size(202, 20);
            this.textBoxTemplateName.TabIndex = 0;
            this.textBoxTemplateName.Text = "Frischhefe-Teig Standard";
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(9, 18);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(110, 17);
            this.label47.TabIndex = 0;
            this.label47.Text = "Configuration Name:";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // flowLayoutPanelConfiguration
            // 
            this.flowLayoutPanelConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanelConfiguration.Controls.Add(this.label39);
            this.flowLayoutPanelConfiguration.Controls.Add(this.numericJarVolume);
            this.flowLayoutPanelConfiguration.Controls.Add(this.label40);
            this.flowLayoutPanelConfiguration.Controls.Add(this.textBoxTotalVolume);
            this.flowLayoutPanelConfiguration.Controls.Add(this.label41);
            this.flowLayoutPanelConfiguration.Controls.Add(this.numericDoughVolume);
            this.flowLayoutPanelConfiguration.Controls.Add(this.label42);
            this.flowLayoutPanelConfiguration.Controls.Add(this.textBoxDeadVolume);
            this.flowLayoutPanelConfiguration.Controls.Add(this.label43);
            this.flowLayoutPanelConfiguration.Controls.Add(this.comboBoxStorageOrigin);
            this.flowLayoutPanelConfiguration.Controls.Add(this.label44);
            this.flowLayoutPanelConfiguration.Controls.Add(this.comboBoxDoughType);
            this.flowLayoutPanelConfiguration.Controls.Add(this.label45);
            this.flowLayoutPanelConfiguration.Controls.Add(this.comboBoxPackaging);
            this.flowLayoutPanelConfiguration.Controls.Add(this.label46);
            this.flowLayoutPanelConfiguration.Controls.Add(this.comboBoxDilution);
            this.flowLayoutPanelConfiguration.Location = new System.Drawing.Point(6, 42);
            this.flowLayoutPanelConfiguration.Name = "flowLayoutPanelConfiguration";
            this.flowLayoutPanelConfiguration.Size = new System.Drawing.Size(330, 165);
            this.flowLayoutPanelConfiguration.TabIndex = 3;
            // 
            // label39
            // 
            this.label39.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label39.Location = new System.Drawing.Point(3, 4);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(110, 17);
            this.label39.TabIndex = 0;
            this.label39.Text = global::DoughMonitor.Resources.LocalisationStrings.JarVolume + global::DoughMonitor.Resources.ConstantStrings._space + global::DoughMonitor.Resources.ConstantStrings._ml;
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericJarVolume
            // 
            this.numericJarVolume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericJarVolume.DecimalPlaces = 1;
            this.numericJarVolume.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericJarVolume.Location = new System.Drawing.Point(119, 3);
            this.numericJarVolume.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numericJarVolume.Name = "numericJarVolume";
            this.numericJarVolume.Size = new System.Drawing.Size(52, 20);
            this.numericJarVolume.TabIndex = 0;
            this.numericJarVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericJarVolume.Value = new decimal(new int[] { 525, 0, 0, 0 });
            this.numericJarVolume.Validating += new System.ComponentModel.CancelEventHandler(this.NumericJarVolume_Validating);
            // 
            // label40
            // 
            this.label40.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label40.Location = new System.Drawing.Point(177, 4);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(90, 17);
            this.label40.TabIndex = 1;
            this.label40.Text = global::DoughMonitor.Resources.LocalisationStrings.Total + global::DoughMonitor.Resources.ConstantStrings._space + global::DoughMonitor.Resources.ConstantStrings._ml;
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxTotalVolume
            // 
            this.flowLayoutPanelConfiguration.SetFlowBreak(this.textBoxTotalVolume, true);
            this.textBoxTotalVolume.Location = new System.Drawing.Point(273, 3);
            this.textBoxTotalVolume.Name = "textBoxTotalVolume";
            this.textBoxTotalVolume.ReadOnly = true;
            this.textBoxTotalVolume.Size = new System.Drawing.Size(44, 20);
            this.textBoxTotalVolume.TabIndex = 211;
            this.textBoxTotalVolume.TabStop = false;
            this.textBoxTotalVolume.Text = global::DoughMonitor.Resources.ConstantStrings._635;
            this.textBoxTotalVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label41
            // 
            this.label41.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label41.Location = new System.Drawing.Point(3, 30);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(110, 17);
            this.label41.TabIndex = 4;
            this.label41.Text = global::DoughMonitor.Resources.LocalisationStrings.DoughVolume + global::DoughMonitor.Resources.ConstantStrings._space + global::DoughMonitor.Resources.ConstantStrings._ml;
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericDoughVolume
            // 
            this.numericDoughVolume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericDoughVolume.DecimalPlaces = 1;
            this.numericDoughVolume.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericDoughVolume.Location = new System.Drawing.Point(119, 29);
            this.numericDoughVolume.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericDoughVolume.Name = "numericDoughVolume";
            this.numericDoughVolume.Size = new System.Drawing.Size(52, 20);
            this.numericDoughVolume.TabIndex = 1;
            this.numericDoughVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericDoughVolume.Value = new decimal(new int[] { 375, 0, 0, 65536 });
            this.numericDoughVolume.Validating += new System.ComponentModel.CancelEventHandler(this.NumericDoughVolume_Validating);
            // 
            // label42
            // 
            this.label42.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label42.Location = new System.Drawing.Point(177, 30);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(90, 17);
            this.label42.TabIndex = 5;
            this.label42.Text = global::DoughMonitor.Resources.LocalisationStrings.DeadVolume + global::DoughMonitor.Resources.ConstantStrings._space + global::DoughMonitor.Resources.ConstantStrings._ml;
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxDeadVolume
            // 
            this.flowLayoutPanelConfiguration.SetFlowBreak(this.textBoxDeadVolume, true);
            this.textBoxDeadVolume.Location = new System.Drawing.Point(273, 29);
            this.textBoxDeadVolume.Name = "textBoxDeadVolume";
            this.textBoxDeadVolume.ReadOnly = true;
            this.textBoxDeadVolume.Size = new System.Drawing.Size(45, 20);
            this.textBoxDeadVolume.TabIndex = 222;
            this.textBoxDeadVolume.TabStop = false;
            this.textBoxDeadVolume.Text = global::DoughMonitor.Resources.ConstantStrings._595_5;
            this.textBoxDeadVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label43
            // 
            this.label43.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label43.Location = new System.Drawing.Point(3, 57);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(110, 17);
            this.label43.TabIndex = 6;
            this.label43.Text = global::DoughMonitor.Resources.LocalisationStrings.StorageOrigin;
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxStorageOrigin
            // 
            this.comboBoxStorageOrigin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.flowLayoutPanelConfiguration.SetFlowBreak(this.comboBoxStorageOrigin, true);
            this.comboBoxStorageOrigin.Location = new System.Drawing.Point(119, 55);
            this.comboBoxStorageOrigin.Name = "comboBoxStorageOrigin";
            this.comboBoxStorageOrigin.Size = new System.Drawing.Size(202, 21);
            this.comboBoxStorageOrigin.TabIndex = 2;
            this.comboBoxStorageOrigin.SelectionChangeCommitted += new System.EventHandler(this.ComboBoxStorageOrigin_SelectionChangeCommitted);
            // 
            // label44
            // 
            this.label44.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label44.Location = new System.Drawing.Point(3, 84);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(110, 17);
            this.label44.TabIndex = 8;
            this.label44.Text = global::DoughMonitor.Resources.LocalisationStrings.DoughType;
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxDoughType
            // 
            this.comboBoxDoughType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.flowLayoutPanelConfiguration.SetFlowBreak(this.comboBoxDoughType, true);
            this.comboBoxDoughType.FormattingEnabled = true;
            this.comboBoxDoughType.Location = new System.Drawing.Point(119, 82);
            this.comboBoxDoughType.Name = "comboBoxDoughType";
            this.comboBoxDoughType.Size = new System.Drawing.Size(202, 21);
            this.comboBoxDoughType.TabIndex = 3;
            this.comboBoxDoughType.SelectionChangeCommitted += new System.EventHandler(this.ComboBoxDoughType_SelectionChangeCommitted);
            // 
            // label45
            // 
            this.label45.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label45.Location = new System.Drawing.Point(3, 111);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(110, 17);
            this.label45.TabIndex = 10;
            this.label45.Text = global::DoughMonitor.Resources.LocalisationStrings.Packaging;
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxPackaging
            // 
            this.comboBoxPackaging.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.flowLayoutPanelConfiguration.SetFlowBreak(this.comboBoxPackaging, true);
            this.comboBoxPackaging.FormattingEnabled = true;
            this.comboBoxPackaging.Location = new System.Drawing.Point(119, 109);
            this.comboBoxPackaging.Name = "comboBoxPackaging";
            this.comboBoxPackaging.Size = new System.Drawing.Size(202, 21);
            this.comboBoxPackaging.TabIndex = 4;
            this.comboBoxPackaging.SelectionChangeCommitted += new System.EventHandler(this.ComboBoxPackaging_SelectionChangeCommitted);
            // 
            // label46
            // 
            this.label46.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label46.Location = new System.Drawing.Point(3, 138);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(110, 17);
            this.label46.TabIndex = 12;
            this.label46.Text = global::DoughMonitor.Resources.LocalisationStrings.Dilution;
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxDilution
            // 
            this.comboBoxDilution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.flowLayoutPanelConfiguration.SetFlowBreak(this.comboBoxDilution, true);
            this.comboBoxDilution.FormattingEnabled = true;
            this.comboBoxDilution.Location = new System.Drawing.Point(119, 136);
            this.comboBoxDilution.Name = "comboBoxDilution";
            this.comboBoxDilution.Size = new System.Drawing.Size(202, 21);
            this.comboBoxDilution.TabIndex = 5;
            this.comboBoxDilution.SelectionChangeCommitted += new System.EventHandler(this.ComboBoxDilution_SelectionChangeCommitted);
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Controls.Add(this.GroupBoxMeasurementOptions);
            this.flowLayoutPanel7.Controls.Add(this.GroupBoxReportProperties);
            this.flowLayoutPanelSurrounding.SetFlowBreak(this.flowLayoutPanel7, true);
            this.flowLayoutPanel7.Location = new System.Drawing.Point(349, 1);
            this.flowLayoutPanel7.Margin = new System.Windows.Forms.Padding(1);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Size = new System.Drawing.Size(252, 331);
            this.flowLayoutPanel7.TabIndex = 1;
            // 
            // GroupBoxMeasurementOptions
            // 
            this.GroupBoxMeasurementOptions.BackColor = System.Drawing.SystemColors.Control;
            this.GroupBoxMeasurementOptions.Controls.Add(this.flowLayoutPanelMeasurementOptions);
            this.flowLayoutPanel7.SetFlowBreak(this.GroupBoxMeasurementOptions, true);
            this.GroupBoxMeasurementOptions.Location = new System.Drawing.Point(3, 3);
            this.GroupBoxMeasurementOptions.Name = "GroupBoxMeasurementOptions";
            this.GroupBoxMeasurementOptions.Size = new System.Drawing.Size(240, 156);
            this.GroupBoxMeasurementOptions.TabIndex = 1;
            this.GroupBoxMeasurementOptions.TabStop = false;
            this.GroupBoxMeasurementOptions.Text = global::DoughMonitor.Resources.LocalisationStrings.MeasurementOptions;
            // 
            // flowLayoutPanelMeasurementOptions
            // 
            this.flowLayoutPanelMeasurementOptions.Controls.Add(this.label50);
            this.flowLayoutPanelMeasurementOptions.Controls.Add(this.numericMeasurementDuration);
            this.flowLayoutPanelMeasurementOptions.Controls.Add(this.label51);
            this.flowLayoutPanelMeasurementOptions.Controls.Add(this.numericStartDelay);
            this.flowLayoutPanelMeasurementOptions.Controls.Add(this.label49);
            this.flowLayoutPanelMeasurementOptions.Controls.Add(this.numericLoggingInterval);
            this.flowLayoutPanelMeasurementOptions.Controls.Add(this.label1);
            this.flowLayoutPanelMeasurementOptions.Controls.Add(this.numericCalculationTemperature);
            this.flowLayoutPanelMeasurementOptions.Controls.Add(this.checkBoxLogRawData);
            this.flowLayoutPanelMeasurementOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelMeasurementOptions.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanelMeasurementOptions.Name = "flowLayoutPanelMeasurementOptions";
            this.flowLayoutPanelMeasurementOptions.Size = new System.Drawing.Size(234, 137);
            this.flowLayoutPanelMeasurementOptions.TabIndex = 0;
            // 
            // label50
            // 
            this.label50.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label50.Location = new System.Drawing.Point(3, 4);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(150, 17);
            this.label50.TabIndex = 263;
            this.label50.Text = global::DoughMonitor.Resources.LocalisationStrings.MeasurementDuration;
            this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericMeasurementDuration
            // 
            this.numericMeasurementDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericMeasurementDuration.Increment = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericMeasurementDuration.Location = new System.Drawing.Point(159, 3);
            this.numericMeasurementDuration.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numericMeasurementDuration.Name = "numericMeasurementDuration";
            this.numericMeasurementDuration.Size = new System.Drawing.Size(62, 20);
            this.numericMeasurementDuration.TabIndex = 0;
            this.numericMeasurementDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericMeasurementDuration.Value = new decimal(new int[] { 120, 0, 0, 0 });
            this.numericMeasurementDuration.Validating += new System.ComponentModel.CancelEventHandler(this.NumericMeasurementDuration_Validating);
            // 
            // label51
            // 
            this.label51.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label51.Enabled = false;
            this.label51.Location = new System.Drawing.Point(3, 30);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(150, 17);
            this.label51.TabIndex = 265;
            this.label51.Text = global::DoughMonitor.Resources.LocalisationStrings.StartDelay;
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericStartDelay
            // 
            this.numericStartDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericStartDelay.Enabled = false;
            this.numericStartDelay.Location = new System.Drawing.Point(159, 29);
            this.numericStartDelay.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericStartDelay.Name = "numericStartDelay";
            this.numericStartDelay.Size = new System.Drawing.Size(62, 20);
            this.numericStartDelay.TabIndex = 2;
            this.numericStartDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericStartDelay.Validating += new System.ComponentModel.CancelEventHandler(this.NumericStartDelay_Validating);
            // 
            // label49
            // 
            this.label49.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label49.Location = new System.Drawing.Point(3, 56);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(150, 17);
            this.label49.TabIndex = 261;
            this.label49.Text = global::DoughMonitor.Resources.LocalisationStrings.LoggingInterval;
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericLoggingInterval
            // 
            this.numericLoggingInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericLoggingInterval.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericLoggingInterval.Location = new System.Drawing.Point(159, 55);
            this.numericLoggingInterval.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.numericLoggingInterval.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericLoggingInterval.Name = "numericLoggingInterval";
            this.numericLoggingInterval.Size = new System.Drawing.Size(62, 20);
            this.numericLoggingInterval.TabIndex = 1;
            this.numericLoggingInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericLoggingInterval.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericLoggingInterval.Validating += new System.ComponentModel.CancelEventHandler(this.NumericLoggingInterval_Validating);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.Location = new System.Drawing.Point(3, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 17);
            this.label1.TabIndex = 267;
            this.label1.Text = global::DoughMonitor.Resources.LocalisationStrings.CalculationTemp;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericCalculationTemperature
            // 
            this.numericCalculationTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericCalculationTemperature.Increment = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericCalculationTemperature.Location = new System.Drawing.Point(159, 81);
            this.numericCalculationTemperature.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericCalculationTemperature.Name = "numericCalculationTemperature";
            this.numericCalculationTemperature.Size = new System.Drawing.Size(62, 20);
            this.numericCalculationTemperature.TabIndex = 266;
            this.numericCalculationTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericCalculationTemperature.Validating += new System.ComponentModel.CancelEventHandler(this.NumericCalculationTemperature_Validating);
            // 
            // checkBoxLogRawData
            // 
            this.checkBoxLogRawData.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxLogRawData.ForeColor = System.Drawing.SystemColors.GrayText;
            this.checkBoxLogRawData.Location = new System.Drawing.Point(3, 107);
            this.checkBoxLogRawData.Name = "checkBoxLogRawData";
            this.checkBoxLogRawData.Size = new System.Drawing.Size(218, 20);
            this.checkBoxLogRawData.TabIndex = 3;
            this.checkBoxLogRawData.Text = "Log Raw Data";
            this.checkBoxLogRawData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxLogRawData.UseVisualStyleBackColor = true;
            this.checkBoxLogRawData.Validating += new System.ComponentModel.CancelEventHandler(this.CheckBoxLogRawData_Validating);
            // 
            // GroupBoxReportProperties
            // 
            this.GroupBoxReportProperties.BackColor = System.Drawing.SystemColors.Control;
            this.GroupBoxReportProperties.Controls.Add(this.flowLayoutPanelReportProperties);
            this.GroupBoxReportProperties.Location = new System.Drawing.Point(3, 165);
            this.GroupBoxReportProperties.Name = "GroupBoxReportProperties";
            this.GroupBoxReportProperties.Size = new System.Drawing.Size(240, 164);
            this.GroupBoxReportProperties.TabIndex = 2;
            this.GroupBoxReportProperties.TabStop = false;
            this.GroupBoxReportProperties.Text = "Report Properties";
            // 
            // flowLayoutPanelReportProperties
            // 
            this.flowLayoutPanelReportProperties.Controls.Add(this.panelSummaryInterval);
            this.flowLayoutPanelReportProperties.Controls.Add(this.checkBoxShowProducedVolume);
            this.flowLayoutPanelReportProperties.Controls.Add(this.checkBoxShowDoughVolume);
            this.flowLayoutPanelReportProperties.Controls.Add(this.checkBoxShowGasRetention);
            this.flowLayoutPanelReportProperties.Controls.Add(this.checkBoxCreatePdf);
            this.flowLayoutPanelReportProperties.Controls.Add(this.checkBoxWriteIntoCsvReport);
            this.flowLayoutPanelReportProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelReportProperties.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelReportProperties.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanelReportProperties.Name = "flowLayoutPanelReportProperties";
            this.flowLayoutPanelReportProperties.Size = new System.Drawing.Size(234, 145);
            this.flowLayoutPanelReportProperties.TabIndex = 0;
            // 
            // panelSummaryInterval
            // 
            this.panelSummaryInterval.Controls.Add(this.label48);
            this.panelSummaryInterval.Controls.Add(this.numericSummaryInterval);
            this.panelSummaryInterval.Location = new System.Drawing.Point(3, 3);
            this.panelSummaryInterval.Name = "panelSummaryInterval";
            this.panelSummaryInterval.Size = new System.Drawing.Size(196, 24);
            this.panelSummaryInterval.TabIndex = 0;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(48, 5);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(113, 13);
            this.label48.TabIndex = 2;
            this.label48.Text = "Summary Interval [min]";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericSummaryInterval
            // 
            this.numericSummaryInterval.Increment = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericSummaryInterval.Location = new System.Drawing.Point(3, 3);
            this.numericSummaryInterval.Maximum = new decimal(new int[] { 240, 0, 0, 0 });
            this.numericSummaryInterval.Name = "numericSummaryInterval";
            this.numericSummaryInterval.Size = new System.Drawing.Size(40, 20);
            this.numericSummaryInterval.TabIndex = 1;
            this.numericSummaryInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericSummaryInterval.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericSummaryInterval.Validating += new System.ComponentModel.CancelEventHandler(this.NumericSummaryInterval_Validating);
            // 
            // checkBoxShowProducedVolume
            // 
            this.checkBoxShowProducedVolume.AutoCheck = false;
            this.checkBoxShowProducedVolume.AutoSize = true;
            this.checkBoxShowProducedVolume.CausesValidation = false;
            this.checkBoxShowProducedVolume.Checked = true;
            this.checkBoxShowProducedVolume.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowProducedVolume.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.checkBoxShowProducedVolume.Location = new System.Drawing.Point(3, 33);
            this.checkBoxShowProducedVolume.Name = "checkBoxShowProducedVolume";
            this.checkBoxShowProducedVolume.Size = new System.Drawing.Size(140, 17);
            this.checkBoxShowProducedVolume.TabIndex = 1;
            this.checkBoxShowProducedVolume.Text = global::DoughMonitor.Resources.LocalisationStrings.ShowProducedVolume;
            this.checkBoxShowProducedVolume.UseVisualStyleBackColor = true;
            this.checkBoxShowProducedVolume.Validating += new System.ComponentModel.CancelEventHandler(this.CheckBoxShowProducedVolume_Validating);
            // 
            // checkBoxShowDoughVolume
            // 
            this.checkBoxShowDoughVolume.AutoSize = true;
            this.checkBoxShowDoughVolume.Checked = true;
            this.checkBoxShowDoughVolume.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowDoughVolume.Location = new System.Drawing.Point(3, 56);
            this.checkBoxShowDoughVolume.Name = "checkBoxShowDoughVolume";
            this.checkBoxShowDoughVolume.Size = new System.Drawing.Size(126, 17);
            this.checkBoxShowDoughVolume.TabIndex = 2;
            this.checkBoxShowDoughVolume.Text = global::DoughMonitor.Resources.LocalisationStrings.ShowDoughVolume;
            this.checkBoxShowDoughVolume.UseVisualStyleBackColor = true;
            this.checkBoxShowDoughVolume.Validating += new System.ComponentModel.CancelEventHandler(this.CheckBoxShowDoughVolume_Validating);
            // 
            // checkBoxShowGasRetention
            // 
            this.checkBoxShowGasRetention.AutoSize = true;
            this.checkBoxShowGasRetention.Checked = true;
            this.checkBoxShowGasRetention.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowGasRetention.Location = new System.Drawing.Point(3, 79);
            this.checkBoxShowGasRetention.Name = "checkBoxShowGasRetention";
            this.checkBoxShowGasRetention.Size = new System.Drawing.Size(168, 17);
            this.checkBoxShowGasRetention.TabIndex = 3;
            this.checkBoxShowGasRetention.Text = global::DoughMonitor.Resources.LocalisationStrings.ShowGasRetentionCapacity;
            this.checkBoxShowGasRetention.UseVisualStyleBackColor = true;
            this.checkBoxShowGasRetention.Validating += new System.ComponentModel.CancelEventHandler(this.CheckBoxShowGasRetention_Validating);
            // 
            // checkBoxCreatePdf
            // 
            this.checkBoxCreatePdf.AutoSize = true;
            this.checkBoxCreatePdf.Checked = true;
            this.checkBoxCreatePdf.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCreatePdf.Location = new System.Drawing.Point(3, 102);
            this.checkBoxCreatePdf.Name = "checkBoxCreatePdf";
            this.checkBoxCreatePdf.Size = new System.Drawing.Size(81, 17);
            this.checkBoxCreatePdf.TabIndex = 4;
            this.checkBoxCreatePdf.Text = global::DoughMonitor.Resources.LocalisationStrings.CreatePdf;
            this.checkBoxCreatePdf.UseVisualStyleBackColor = true;
            this.checkBoxCreatePdf.Validating += new System.ComponentModel.CancelEventHandler(this.CheckBoxCreatePdf_Validating);
            // 
            // checkBoxWriteIntoCsvReport
            // 
            this.checkBoxWriteIntoCsvReport.AutoSize = true;
            this.checkBoxWriteIntoCsvReport.Checked = true;
            this.checkBoxWriteIntoCsvReport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxWriteIntoCsvReport.Location = new System.Drawing.Point(3, 125);
            this.checkBoxWriteIntoCsvReport.Name = "checkBoxWriteIntoCsvReport";
            this.checkBoxWriteIntoCsvReport.Size = new System.Drawing.Size(129, 17);
            this.checkBoxWriteIntoCsvReport.TabIndex = 5;
            this.checkBoxWriteIntoCsvReport.Text = global::DoughMonitor.Resources.LocalisationStrings.WriteIntoReport;
            this.checkBoxWriteIntoCsvReport.UseVisualStyleBackColor = true;
            this.checkBoxWriteIntoCsvReport.Validating += new System.ComponentModel.CancelEventHandler(this.CheckBoxWriteIntoCsvReport_Validating);
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.buttonSave.FlatAppearance.BorderSize = 5;
            this.buttonSave.Location = new System.Drawing.Point(3, 338);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(327, 30);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = global::DoughMonitor.Resources.LocalisationStrings._Save;
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // labelXmlFileName
            // 
            this.labelXmlFileName.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelXmlFileName.Location = new System.Drawing.Point(336, 335);
            this.labelXmlFileName.Name = "labelXmlFileName";
            this.labelXmlFileName.Size = new System.Drawing.Size(265, 33);
            this.labelXmlFileName.TabIndex = 8;
            this.labelXmlFileName.Text = "DoughTemplate_Teigname.xml";
            this.labelXmlFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MethodSetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 377);
            this.Controls.Add(this.flowLayoutPanelSurrounding);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MethodSetupControl";
            this.Text = "Edit DoughTemplate";
            this.Load += new System.EventHandler(this.MethodSetupControl_Load);
            this.flowLayoutPanelSurrounding.ResumeLayout(false);
            this.GroupBoxConfigurations.ResumeLayout(false);
            this.GroupBoxConfigurations.PerformLayout();
            this.flowLayoutPanelConfiguration.ResumeLayout(false);
            this.flowLayoutPanelConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericJarVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDoughVolume)).EndInit();
            this.flowLayoutPanel7.ResumeLayout(false);
            this.GroupBoxMeasurementOptions.ResumeLayout(false);
            this.flowLayoutPanelMeasurementOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericMeasurementDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStartDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLoggingInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCalculationTemperature)).EndInit();
            this.GroupBoxReportProperties.ResumeLayout(false);
            this.flowLayoutPanelReportProperties.ResumeLayout(false);
            this.flowLayoutPanelReportProperties.PerformLayout();
            this.panelSummaryInterval.ResumeLayout(false);
            this.panelSummaryInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSummaryInterval)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSurrounding;
        private System.Windows.Forms.GroupBox GroupBoxConfigurations;
        private System.Windows.Forms.TextBox textBoxDefaultComment;
        private System.Windows.Forms.CheckBox checkBoxUseDefaultComment;
        private System.Windows.Forms.TextBox textBoxTemplateName;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelConfiguration;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.NumericUpDown numericJarVolume;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox textBoxTotalVolume;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.NumericUpDown numericDoughVolume;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox textBoxDeadVolume;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.ComboBox comboBoxStorageOrigin;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.ComboBox comboBoxDoughType;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.ComboBox comboBoxPackaging;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.ComboBox comboBoxDilution;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
        private System.Windows.Forms.GroupBox GroupBoxMeasurementOptions;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMeasurementOptions;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.NumericUpDown numericMeasurementDuration;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.NumericUpDown numericLoggingInterval;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.NumericUpDown numericStartDelay;
        private System.Windows.Forms.CheckBox checkBoxLogRawData;
        private System.Windows.Forms.GroupBox GroupBoxReportProperties;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelReportProperties;
        private System.Windows.Forms.Panel panelSummaryInterval;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.NumericUpDown numericSummaryInterval;
        private System.Windows.Forms.CheckBox checkBoxShowProducedVolume;
        private System.Windows.Forms.CheckBox checkBoxShowDoughVolume;
        private System.Windows.Forms.CheckBox checkBoxShowGasRetention;
        private System.Windows.Forms.CheckBox checkBoxCreatePdf;
        private System.Windows.Forms.CheckBox checkBoxWriteIntoCsvReport;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label labelXmlFileName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericCalculationTemperature;
        private System.Windows.Forms.CheckBox checkBoxMustChangeComment;
    }
}
