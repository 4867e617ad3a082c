namespace DoughMonitor
{
    partial class HeadConfigurationControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeadConfigurationControl));
            this.groupBoxConfigurationBorder = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxHeadSpace = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelXmlFile = new System.Windows.Forms.Label();
            this.groupBoxSortHeads = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.GroupBoxExpertOptions = new System.Windows.Forms.GroupBox();
            this.groupBoxCalibrationInfo = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel11 = new System.Windows.Forms.FlowLayoutPanel();
            this.StatusPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.TextBoxLastInspectionDate = new System.Windows.Forms.TextBox();
            this.textBoxLastInspectionHours = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.textBoxLast1PointDate = new System.Windows.Forms.TextBox();
            this.textBoxLast1PointHours = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTodaysDate = new System.Windows.Forms.TextBox();
            this.textBoxTodaysHours = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.textBox1PointValue = new System.Windows.Forms.TextBox();
            this.ButtonStart1Point = new System.Windows.Forms.Button();
            this.ButtonStartVolumeInspection = new System.Windows.Forms.Button();
            this.ColorPanel = new System.Windows.Forms.Panel();
            this.CheckBoxShowExpertOptions = new System.Windows.Forms.CheckBox();
            this.CheckBoxShowAlways = new System.Windows.Forms.CheckBox();
            this.label71 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.TextBoxHeadName = new System.Windows.Forms.TextBox();
            this.ComboBoxPickColor = new System.Windows.Forms.ComboBox();
            this.groupBoxConfigurationBorder.SuspendLayout();
            this.groupBoxSortHeads.SuspendLayout();
            this.GroupBoxExpertOptions.SuspendLayout();
            this.groupBoxCalibrationInfo.SuspendLayout();
            this.flowLayoutPanel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxConfigurationBorder
            // 
            this.groupBoxConfigurationBorder.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxConfigurationBorder.Controls.Add(this.label4);
            this.groupBoxConfigurationBorder.Controls.Add(this.textBoxHeadSpace);
            this.groupBoxConfigurationBorder.Controls.Add(this.label3);
            this.groupBoxConfigurationBorder.Controls.Add(this.buttonOK);
            this.groupBoxConfigurationBorder.Controls.Add(this.labelXmlFile);
            this.groupBoxConfigurationBorder.Controls.Add(this.groupBoxSortHeads);
            this.groupBoxConfigurationBorder.Controls.Add(this.GroupBoxExpertOptions);
            this.groupBoxConfigurationBorder.Controls.Add(this.ColorPanel);
            this.groupBoxConfigurationBorder.Controls.Add(this.CheckBoxShowExpertOptions);
            this.groupBoxConfigurationBorder.Controls.Add(this.CheckBoxShowAlways);
            this.groupBoxConfigurationBorder.Controls.Add(this.label71);
            this.groupBoxConfigurationBorder.Controls.Add(this.label72);
            this.groupBoxConfigurationBorder.Controls.Add(this.TextBoxHeadName);
            this.groupBoxConfigurationBorder.Controls.Add(this.ComboBoxPickColor);
            this.groupBoxConfigurationBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConfigurationBorder.Location = new System.Drawing.Point(0, 0);
            this.groupBoxConfigurationBorder.Name = "groupBoxConfigurationBorder";
            this.groupBoxConfigurationBorder.Size = new System.Drawing.Size(524, 337);
            this.groupBoxConfigurationBorder.TabIndex = 4;
            this.groupBoxConfigurationBorder.TabStop = false;
            this.groupBoxConfigurationBorder.Text = global::DoughMonitor.Resources.ConstantStrings._MinusWithSpaces;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label4.Location = new System.Drawing.Point(495, 62);
            this.label4.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = global::DoughMonitor.Resources.ConstantStrings._ml;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHeadSpace
            // 
            this.textBoxHeadSpace.Location = new System.Drawing.Point(470, 59);
            this.textBoxHeadSpace.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.textBoxHeadSpace.Name = "textBoxHeadSpace";
            this.textBoxHeadSpace.ReadOnly = true;
            this.textBoxHeadSpace.Size = new System.Drawing.Size(25, 20);
            this.textBoxHeadSpace.TabIndex = 22;
            this.textBoxHeadSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label3.Location = new System.Drawing.Point(395, 59);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 19);
            this.label3.TabIndex = 21;
            this.label3.Text = global::DoughMonitor.Resources.LocalisationStrings.HeadSpace;
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(420, 112);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(92, 23);
            this.buttonOK.TabIndex = 20;
            this.buttonOK.Text = global::DoughMonitor.Resources.LocalisationStrings.SaveAndExit;
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // labelXmlFile
            // 
            this.labelXmlFile.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelXmlFile.Location = new System.Drawing.Point(356, 34);
            this.labelXmlFile.Name = "labelXmlFile";
            this.labelXmlFile.Size = new System.Drawing.Size(162, 19);
            this.labelXmlFile.TabIndex = 19;
            this.labelXmlFile.Text =  string.Format(global::DoughMonitor.Resources.LocalisationStrings.HeadInfo_Xml,17432);
            this.labelXmlFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxSortHeads
            // 
            this.groupBoxSortHeads.Controls.Add(this.button1);
            this.groupBoxSortHeads.Controls.Add(this.button2);
            this.groupBoxSortHeads.Enabled = false;
            this.groupBoxSortHeads.Location = new System.Drawing.Point(276, 33);
            this.groupBoxSortHeads.Name = "groupBoxSortHeads";
            this.groupBoxSortHeads.Size = new System.Drawing.Size(74, 90);
            this.groupBoxSortHeads.TabIndex = 18;
            this.groupBoxSortHeads.TabStop = false;
            this.groupBoxSortHeads.Text = global::DoughMonitor.Resources.LocalisationStrings.SortHeads;
            this.groupBoxSortHeads.Visible = false;
            // 
            // button1
            // 
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button1.Location = new System.Drawing.Point(11, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(35, 35);
            this.button1.TabIndex = 16;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button2.Location = new System.Drawing.Point(11, 51);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(35, 35);
            this.button2.TabIndex = 17;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // GroupBoxExpertOptions
            // 
            this.GroupBoxExpertOptions.BackColor = System.Drawing.SystemColors.Control;
            this.GroupBoxExpertOptions.Controls.Add(this.groupBoxCalibrationInfo);
            this.GroupBoxExpertOptions.Controls.Add(this.ButtonStart1Point);
            this.GroupBoxExpertOptions.Controls.Add(this.ButtonStartVolumeInspection);
            this.GroupBoxExpertOptions.Location = new System.Drawing.Point(6, 142);
            this.GroupBoxExpertOptions.Name = "GroupBoxExpertOptions";
            this.GroupBoxExpertOptions.Size = new System.Drawing.Size(512, 188);
            this.GroupBoxExpertOptions.TabIndex = 5;
            this.GroupBoxExpertOptions.TabStop = false;
            this.GroupBoxExpertOptions.Text = global::DoughMonitor.Resources.LocalisationStrings.ExpertView;
            // 
            // groupBoxCalibrationInfo
            // 
            this.groupBoxCalibrationInfo.Controls.Add(this.flowLayoutPanel11);
            this.groupBoxCalibrationInfo.Location = new System.Drawing.Point(10, 19);
            this.groupBoxCalibrationInfo.Name = "groupBoxCalibrationInfo";
            this.groupBoxCalibrationInfo.Size = new System.Drawing.Size(361, 164);
            this.groupBoxCalibrationInfo.TabIndex = 0;
            this.groupBoxCalibrationInfo.TabStop = false;
            this.groupBoxCalibrationInfo.Text = global::DoughMonitor.Resources.LocalisationStrings.CalibrationInformation;
            // 
            // flowLayoutPanel11
            // 
            this.flowLayoutPanel11.Controls.Add(this.StatusPanel);
            this.flowLayoutPanel11.Controls.Add(this.label34);
            this.flowLayoutPanel11.Controls.Add(this.label35);
            this.flowLayoutPanel11.Controls.Add(this.label69);
            this.flowLayoutPanel11.Controls.Add(this.TextBoxLastInspectionDate);
            this.flowLayoutPanel11.Controls.Add(this.textBoxLastInspectionHours);
            this.flowLayoutPanel11.Controls.Add(this.label70);
            this.flowLayoutPanel11.Controls.Add(this.textBoxLast1PointDate);
            this.flowLayoutPanel11.Controls.Add(this.textBoxLast1PointHours);
            this.flowLayoutPanel11.Controls.Add(this.label2);
            this.flowLayoutPanel11.Controls.Add(this.label36);
            this.flowLayoutPanel11.Controls.Add(this.label1);
            this.flowLayoutPanel11.Controls.Add(this.textBoxTodaysDate);
            this.flowLayoutPanel11.Controls.Add(this.textBoxTodaysHours);
            this.flowLayoutPanel11.Controls.Add(this.label32);
            this.flowLayoutPanel11.Controls.Add(this.textBox1PointValue);
            this.flowLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel11.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel11.Name = "flowLayoutPanel11";
            this.flowLayoutPanel11.Size = new System.Drawing.Size(355, 145);
            this.flowLayoutPanel11.TabIndex = 0;
            // 
            // StatusPanel
            // 
            this.StatusPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.StatusPanel.Location = new System.Drawing.Point(0, 0);
            this.StatusPanel.Margin = new System.Windows.Forms.Padding(0);
            this.StatusPanel.Name = "StatusPanel";
            this.StatusPanel.Size = new System.Drawing.Size(120, 22);
            this.StatusPanel.TabIndex = 21;
            // 
            // label34
            // 
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(123, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(102, 22);
            this.label34.TabIndex = 16;
            this.label34.Text = global::DoughMonitor.Resources.LocalisationStrings.Date;
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label35
            // 
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(231, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(100, 22);
            this.label35.TabIndex = 17;
            this.label35.Text = global::DoughMonitor.Resources.LocalisationStrings.OperatingHours;
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label69
            // 
            this.label69.Location = new System.Drawing.Point(3, 22);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(120, 19);
            this.label69.TabIndex = 9;
            this.label69.Text = global::DoughMonitor.Resources.LocalisationStrings.LastVolumeInspection;
            this.label69.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // TextBoxLastInspectionDate
            // 
            this.TextBoxLastInspectionDate.Location = new System.Drawing.Point(129, 25);
            this.TextBoxLastInspectionDate.Name = "TextBoxLastInspectionDate";
            this.TextBoxLastInspectionDate.ReadOnly = true;
            this.TextBoxLastInspectionDate.Size = new System.Drawing.Size(100, 20);
            this.TextBoxLastInspectionDate.TabIndex = 10;
            // 
            // textBoxLastInspectionHours
            // 
            this.textBoxLastInspectionHours.Location = new System.Drawing.Point(235, 25);
            this.textBoxLastInspectionHours.Name = "textBoxLastInspectionHours";
            this.textBoxLastInspectionHours.ReadOnly = true;
            this.textBoxLastInspectionHours.Size = new System.Drawing.Size(100, 20);
            this.textBoxLastInspectionHours.TabIndex = 13;
            this.textBoxLastInspectionHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label70
            // 
            this.label70.Location = new System.Drawing.Point(3, 48);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(120, 19);
            this.label70.TabIndex = 8;
            this.label70.Text = global::DoughMonitor.Resources.LocalisationStrings.Last1Point;
            this.label70.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBoxLast1PointDate
            // 
            this.textBoxLast1PointDate.Location = new System.Drawing.Point(129, 51);
            this.textBoxLast1PointDate.Name = "textBoxLast1PointDate";
            this.textBoxLast1PointDate.ReadOnly = true;
            this.textBoxLast1PointDate.Size = new System.Drawing.Size(100, 20);
            this.textBoxLast1PointDate.TabIndex = 9;
            // 
            // textBoxLast1PointHours
            // 
            this.textBoxLast1PointHours.Location = new System.Drawing.Point(235, 51);
            this.textBoxLast1PointHours.Name = "textBoxLast1PointHours";
            this.textBoxLast1PointHours.ReadOnly = true;
            this.textBoxLast1PointHours.Size = new System.Drawing.Size(100, 20);
            this.textBoxLast1PointHours.TabIndex = 14;
            this.textBoxLast1PointHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 18);
            this.label2.TabIndex = 22;
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label36
            // 
            this.flowLayoutPanel11.SetFlowBreak(this.label36, true);
            this.label36.Location = new System.Drawing.Point(153, 74);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(158, 18);
            this.label36.TabIndex = 18;
            this.label36.Text =  global::DoughMonitor.Resources.ConstantStrings._SeparatorBar;
            this.label36.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 19);
            this.label1.TabIndex = 19;
            this.label1.Text = global::DoughMonitor.Resources.LocalisationStrings.CurrentValues;
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBoxTodaysDate
            // 
            this.textBoxTodaysDate.Location = new System.Drawing.Point(129, 95);
            this.textBoxTodaysDate.Name = "textBoxTodaysDate";
            this.textBoxTodaysDate.ReadOnly = true;
            this.textBoxTodaysDate.Size = new System.Drawing.Size(100, 20);
            this.textBoxTodaysDate.TabIndex = 20;
            // 
            // textBoxTodaysHours
            // 
            this.textBoxTodaysHours.Location = new System.Drawing.Point(235, 95);
            this.textBoxTodaysHours.Name = "textBoxTodaysHours";
            this.textBoxTodaysHours.ReadOnly = true;
            this.textBoxTodaysHours.Size = new System.Drawing.Size(100, 20);
            this.textBoxTodaysHours.TabIndex = 21;
            this.textBoxTodaysHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(3, 118);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(120, 19);
            this.label32.TabIndex = 11;
            this.label32.Text = global::DoughMonitor.Resources.LocalisationStrings.OnePointValue;
            this.label32.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBox1PointValue
            // 
            this.textBox1PointValue.Location = new System.Drawing.Point(129, 121);
            this.textBox1PointValue.Name = "textBox1PointValue";
            this.textBox1PointValue.ReadOnly = true;
            this.textBox1PointValue.Size = new System.Drawing.Size(100, 20);
            this.textBox1PointValue.TabIndex = 12;
            this.textBox1PointValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ButtonStart1Point
            // 
            this.ButtonStart1Point.BackColor = System.Drawing.SystemColors.Control;
            this.ButtonStart1Point.Location = new System.Drawing.Point(377, 110);
            this.ButtonStart1Point.Name = "ButtonStart1Point";
            this.ButtonStart1Point.Size = new System.Drawing.Size(129, 70);
            this.ButtonStart1Point.TabIndex = 4;
            this.ButtonStart1Point.Text = global::DoughMonitor.Resources.LocalisationStrings.StartOnePointButton;
            this.ButtonStart1Point.UseVisualStyleBackColor = false;
            this.ButtonStart1Point.Click += new System.EventHandler(this.ButtonStart1Point_Click);
            // 
            // ButtonStartVolumeInspection
            // 
            this.ButtonStartVolumeInspection.BackColor = System.Drawing.SystemColors.Control;
            this.ButtonStartVolumeInspection.Location = new System.Drawing.Point(377, 23);
            this.ButtonStartVolumeInspection.Name = "ButtonStartVolumeInspection";
            this.ButtonStartVolumeInspection.Size = new System.Drawing.Size(129, 70);
            this.ButtonStartVolumeInspection.TabIndex = 6;
            this.ButtonStartVolumeInspection.Text = global::DoughMonitor.Resources.LocalisationStrings.StartVolumeInspectionButton;
            this.ButtonStartVolumeInspection.UseVisualStyleBackColor = false;
            this.ButtonStartVolumeInspection.Click += new System.EventHandler(this.ButtonStartVolumeInspection_Click);
            // 
            // ColorPanel
            // 
            this.ColorPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ColorPanel.BackColor = System.Drawing.Color.LightGray;
            this.ColorPanel.Location = new System.Drawing.Point(6, 16);
            this.ColorPanel.Margin = new System.Windows.Forms.Padding(4);
            this.ColorPanel.MinimumSize = new System.Drawing.Size(10, 10);
            this.ColorPanel.Name = "ColorPanel";
            this.ColorPanel.Size = new System.Drawing.Size(512, 10);
            this.ColorPanel.TabIndex = 11;
            // 
            // CheckBoxShowExpertOptions
            // 
            this.CheckBoxShowExpertOptions.AutoSize = true;
            this.CheckBoxShowExpertOptions.Checked = true;
            this.CheckBoxShowExpertOptions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxShowExpertOptions.Location = new System.Drawing.Point(6, 116);
            this.CheckBoxShowExpertOptions.Name = "CheckBoxShowExpertOptions";
            this.CheckBoxShowExpertOptions.Size = new System.Drawing.Size(185, 17);
            this.CheckBoxShowExpertOptions.TabIndex = 9;
            this.CheckBoxShowExpertOptions.Text = global::DoughMonitor.Resources.LocalisationStrings.ShowExpertOptionsCalibration;
            this.CheckBoxShowExpertOptions.UseVisualStyleBackColor = true;
            this.CheckBoxShowExpertOptions.CheckedChanged += new System.EventHandler(this.CheckBoxShowExpertOptions_CheckedChanged);
            // 
            // CheckBoxShowAlways
            // 
            this.CheckBoxShowAlways.AutoSize = true;
            this.CheckBoxShowAlways.Location = new System.Drawing.Point(6, 94);
            this.CheckBoxShowAlways.Name = "CheckBoxShowAlways";
            this.CheckBoxShowAlways.Size = new System.Drawing.Size(230, 17);
            this.CheckBoxShowAlways.TabIndex = 8;
            this.CheckBoxShowAlways.Text = global::DoughMonitor.Resources.LocalisationStrings.ShowAlwaysOption;
            this.CheckBoxShowAlways.UseVisualStyleBackColor = true;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(162, 62);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(98, 13);
            this.label71.TabIndex = 3;
            this.label71.Text = global::DoughMonitor.Resources.LocalisationStrings.CustomHeadColor;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(162, 36);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(102, 13);
            this.label72.TabIndex = 2;
            this.label72.Text = global::DoughMonitor.Resources.LocalisationStrings.CustomHeadName;
            // 
            // TextBoxHeadName
            // 
            this.TextBoxHeadName.Enabled = false;
            this.TextBoxHeadName.Location = new System.Drawing.Point(6, 33);
            this.TextBoxHeadName.Name = "TextBoxHeadName";
            this.TextBoxHeadName.Size = new System.Drawing.Size(150, 20);
            this.TextBoxHeadName.TabIndex = 1;
            this.TextBoxHeadName.Text = global::DoughMonitor.Resources.LocalisationStrings.Head;
            this.TextBoxHeadName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ComboBoxPickColor
            // 
            this.ComboBoxPickColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ComboBoxPickColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPickColor.FormattingEnabled = true;
            this.ComboBoxPickColor.Location = new System.Drawing.Point(6, 59);
            this.ComboBoxPickColor.Name = "ComboBoxPickColor";
            this.ComboBoxPickColor.Size = new System.Drawing.Size(150, 21);
            this.ComboBoxPickColor.TabIndex = 0;
            this.ComboBoxPickColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBoxPickColor_DrawItem);
            // 
            // HeadConfigurationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxConfigurationBorder);
            this.Name = "HeadConfigurationControl";
            this.Size = new System.Drawing.Size(524, 337);
            this.Load += new System.EventHandler(this.HeadConfigurationControl_Load);
            this.groupBoxConfigurationBorder.ResumeLayout(false);
            this.groupBoxConfigurationBorder.PerformLayout();
            this.groupBoxSortHeads.ResumeLayout(false);
            this.GroupBoxExpertOptions.ResumeLayout(false);
            this.groupBoxCalibrationInfo.ResumeLayout(false);
            this.flowLayoutPanel11.ResumeLayout(false);
            this.flowLayoutPanel11.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxConfigurationBorder;
        private System.Windows.Forms.GroupBox GroupBoxExpertOptions;
        private System.Windows.Forms.GroupBox groupBoxCalibrationInfo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel11;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.TextBox TextBoxLastInspectionDate;
        private System.Windows.Forms.TextBox textBoxLastInspectionHours;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.TextBox textBoxLast1PointDate;
        private System.Windows.Forms.TextBox textBoxLast1PointHours;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox textBox1PointValue;
        private System.Windows.Forms.Panel ColorPanel;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxTodaysDate;
        private System.Windows.Forms.TextBox textBoxTodaysHours;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBoxSortHeads;
        private System.Windows.Forms.Label labelXmlFile;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FlowLayoutPanel StatusPanel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxHeadSpace;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button ButtonStart1Point;
        private System.Windows.Forms.Button ButtonStartVolumeInspection;
        private System.Windows.Forms.CheckBox CheckBoxShowExpertOptions;
        private System.Windows.Forms.CheckBox CheckBoxShowAlways;
        private System.Windows.Forms.TextBox TextBoxHeadName;
        private System.Windows.Forms.ComboBox ComboBoxPickColor;
    }
}
