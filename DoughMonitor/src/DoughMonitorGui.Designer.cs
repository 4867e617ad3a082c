namespace DoughMonitor
{
    partial class DoughMonitorGui
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.1D, 0.01D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.2D, 0.02D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint3 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.3D, 0.04D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint4 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.4D, 0.08D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint5 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.5D, 0.1D);
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint6 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.1D, 0.02D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint7 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.2D, 0.04D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint8 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.3D, 0.08D);
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint9 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.1D, 0.01D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint10 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.2D, 0.02D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint11 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.3D, 0.04D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint12 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.4D, 0.08D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint13 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.5D, 0.1D);
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint14 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.1D, 0.02D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint15 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.2D, 0.04D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint16 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0.3D, 0.08D);
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend4 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea5 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend5 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea6 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend6 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea7 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend7 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series9 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea8 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend8 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series10 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DoughMonitorGui));
            this.flowLayoutPanelHeadInformation = new System.Windows.Forms.FlowLayoutPanel();
            this.PanelTop = new System.Windows.Forms.Panel();
            this.LogoPanel = new System.Windows.Forms.Panel();
            this.PanelMillLeft = new System.Windows.Forms.Panel();
            this.PanelMillRight = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.button27 = new System.Windows.Forms.Button();
            this.button28 = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.FlowPanelCurrentData = new System.Windows.Forms.FlowLayoutPanel();
            this.currentDataControl = new DoughMonitor.CurrentDataControl();
            this.ChartVolume = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.TabControlCharting = new System.Windows.Forms.TabControl();
            this.EnableTabsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsEnableFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsEnablePressure = new System.Windows.Forms.ToolStripMenuItem();
            this.tsEnableTemp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsEnableConcentration = new System.Windows.Forms.ToolStripMenuItem();
            this.TabProducedVolume = new System.Windows.Forms.TabPage();
            this.TabProducedFactorVolume = new System.Windows.Forms.TabPage();
            this.ChartFactorVolume = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.TabDoughVolume = new System.Windows.Forms.TabPage();
            this.ChartDoughVolume = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.TabGasRetention = new System.Windows.Forms.TabPage();
            this.ChartGasRetention = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.TabFlow = new System.Windows.Forms.TabPage();
            this.ChartFlow = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.TabPressure = new System.Windows.Forms.TabPage();
            this.ChartPressure = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.TabTemperature = new System.Windows.Forms.TabPage();
            this.ChartTemperature = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.TabConcentration = new System.Windows.Forms.TabPage();
            this.ChartConcentration = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.TabControlMain = new System.Windows.Forms.TabControl();
            this.TabExperiments = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelMethodSelection = new System.Windows.Forms.FlowLayoutPanel();
            this.TabDisplayCharts = new System.Windows.Forms.TabPage();
            this.MenuImages = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.HeadsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripItemKopf1 = new System.Windows.Forms.ToolStripMenuItem();
            this.HeadMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.reConnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.OnePointToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.volumeInspectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cOM1217454ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripItemkopf2 = new System.Windows.Forms.ToolStripMenuItem();
            this.headsMenuStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.searchSensorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TemplatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.standardStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TemplatesMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.templatesMenuStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.loadTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newFromTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelHeadInfoBottom = new System.Windows.Forms.Panel();
            this.labelHeadInformation = new System.Windows.Forms.Label();
            this.PanelTop.SuspendLayout();
            this.panel10.SuspendLayout();
            this.FlowPanelCurrentData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChartVolume)).BeginInit();
            this.TabControlCharting.SuspendLayout();
            this.EnableTabsMenu.SuspendLayout();
            this.TabProducedVolume.SuspendLayout();
            this.TabProducedFactorVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChartFactorVolume)).BeginInit();
            this.TabDoughVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChartDoughVolume)).BeginInit();
            this.TabGasRetention.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChartGasRetention)).BeginInit();
            this.TabFlow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChartFlow)).BeginInit();
            this.TabPressure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChartPressure)).BeginInit();
            this.TabTemperature.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChartTemperature)).BeginInit();
            this.TabConcentration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChartConcentration)).BeginInit();
            this.TabControlMain.SuspendLayout();
            this.TabExperiments.SuspendLayout();
            this.TabDisplayCharts.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.HeadMenuStrip.SuspendLayout();
            this.TemplatesMenuStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelHeadInformation
            // 
            this.flowLayoutPanelHeadInformation.AutoScroll = true;
            this.flowLayoutPanelHeadInformation.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanelHeadInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelHeadInformation.Location = new System.Drawing.Point(0, 45);
            this.flowLayoutPanelHeadInformation.Name = "flowLayoutPanelHeadInformation";
            this.flowLayoutPanelHeadInformation.Size = new System.Drawing.Size(258, 501);
            this.flowLayoutPanelHeadInformation.TabIndex = 0;
            this.flowLayoutPanelHeadInformation.Scroll += new System.Windows.Forms.ScrollEventHandler(this.FlowLayoutPanelHeadInformation_Scroll);
            this.flowLayoutPanelHeadInformation.Leave += new System.EventHandler(this.FlowLayoutSensors_Leave);
            // 
            // PanelTop
            // 
            this.PanelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(67)))), ((int)(((byte)(149)))));
            this.PanelTop.Controls.Add(this.LogoPanel);
            this.PanelTop.Controls.Add(this.PanelMillLeft);
            this.PanelTop.Controls.Add(this.PanelMillRight);
            this.PanelTop.Controls.Add(this.panel2);
            this.PanelTop.Controls.Add(this.panel3);
            this.PanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTop.Location = new System.Drawing.Point(0, 28);
            this.PanelTop.Margin = new System.Windows.Forms.Padding(1);
            this.PanelTop.Name = "PanelTop";
            this.PanelTop.Size = new System.Drawing.Size(1058, 80);
            this.PanelTop.TabIndex = 9;
            // 
            // LogoPanel
            // 
            this.LogoPanel.AutoSize = true;
            this.LogoPanel.BackColor = System.Drawing.Color.Transparent;
            this.LogoPanel.BackgroundImage = global::DoughMonitor.Properties.Resources.YeastForceMonitorTopR;
            this.LogoPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.LogoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogoPanel.Location = new System.Drawing.Point(85, 0);
            this.LogoPanel.Name = "LogoPanel";
            this.LogoPanel.Size = new System.Drawing.Size(888, 80);
            this.LogoPanel.TabIndex = 1;
            // 
            // PanelMillLeft
            // 
            this.PanelMillLeft.BackgroundImage = global::DoughMonitor.Properties.Resources.WindMill_80;
            this.PanelMillLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PanelMillLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelMillLeft.Location = new System.Drawing.Point(15, 0);
            this.PanelMillLeft.Name = "PanelMillLeft";
            this.PanelMillLeft.Padding = new System.Windows.Forms.Padding(3);
            this.PanelMillLeft.Size = new System.Drawing.Size(70, 80);
            this.PanelMillLeft.TabIndex = 0;
            // 
            // PanelMillRight
            // 
            this.PanelMillRight.BackgroundImage = global::DoughMonitor.Properties.Resources.WindMill_80;
            this.PanelMillRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PanelMillRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.PanelMillRight.Location = new System.Drawing.Point(973, 0);
            this.PanelMillRight.Name = "PanelMillRight";
            this.PanelMillRight.Size = new System.Drawing.Size(70, 80);
            this.PanelMillRight.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(3);
            this.panel2.Size = new System.Drawing.Size(15, 80);
            this.panel2.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(1043, 0);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(3);
            this.panel3.Size = new System.Drawing.Size(15, 80);
            this.panel3.TabIndex = 4;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label14.Location = new System.Drawing.Point(9, 45);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(63, 13);
            this.label14.TabIndex = 6;
            this.label14.Text = "ID: 013-030";
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.DarkGreen;
            this.panel10.Controls.Add(this.button27);
            this.panel10.Controls.Add(this.button28);
            this.panel10.Location = new System.Drawing.Point(94, 12);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(126, 30);
            this.panel10.TabIndex = 5;
            // 
            // button27
            // 
            this.button27.BackColor = System.Drawing.SystemColors.Control;
            this.button27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button27.Location = new System.Drawing.Point(75, 4);
            this.button27.Name = "button27";
            this.button27.Size = new System.Drawing.Size(45, 23);
            this.button27.TabIndex = 3;
            this.button27.Text = "Stop";
            this.button27.UseVisualStyleBackColor = false;
            // 
            // button28
            // 
            this.button28.BackColor = System.Drawing.SystemColors.Control;
            this.button28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button28.Location = new System.Drawing.Point(24, 3);
            this.button28.Name = "button28";
            this.button28.Size = new System.Drawing.Size(45, 23);
            this.button28.TabIndex = 2;
            this.button28.Text = "Start";
            this.button28.UseVisualStyleBackColor = false;
            // 
            // label18
            // 
            this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label18.Location = new System.Drawing.Point(114, 45);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(100, 13);
            this.label18.TabIndex = 4;
            this.label18.Text = "90:10  (of 120:00)";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label19.Location = new System.Drawing.Point(9, 84);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(130, 13);
            this.label19.TabIndex = 1;
            this.label19.Text = "Flüssighefe-Teig Standard";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(9, 15);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(57, 18);
            this.label20.TabIndex = 0;
            this.label20.Text = "Kopf 2";
            // 
            // FlowPanelCurrentData
            // 
            this.FlowPanelCurrentData.BackColor = System.Drawing.SystemColors.Control;
            this.FlowPanelCurrentData.Controls.Add(this.currentDataControl);
            this.FlowPanelCurrentData.Dock = System.Windows.Forms.DockStyle.Left;
            this.FlowPanelCurrentData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FlowPanelCurrentData.Location = new System.Drawing.Point(3, 3);
            this.FlowPanelCurrentData.Name = "FlowPanelCurrentData";
            this.FlowPanelCurrentData.Size = new System.Drawing.Size(209, 501);
            this.FlowPanelCurrentData.TabIndex = 1;
            this.FlowPanelCurrentData.Leave += new System.EventHandler(this.HideCurrentDataDetails);
            // 
            // currentDataControl
            // 
            this.currentDataControl.Location = new System.Drawing.Point(4, 4);
            this.currentDataControl.Margin = new System.Windows.Forms.Padding(4);
            this.currentDataControl.Name = "currentDataControl";
            this.currentDataControl.Size = new System.Drawing.Size(205, 409);
            this.currentDataControl.TabIndex = 0;
            // 
            // ChartVolume
            // 
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisX.MinorGrid.Enabled = true;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisX.MinorTickMark.Enabled = true;
            chartArea1.AxisX.MinorTickMark.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisX.Title = global::DoughMonitor.Resources.LocalisationStrings.TimeAxisTitle;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisY.MinorGrid.Enabled = true;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisY.MinorTickMark.Enabled = true;
            chartArea1.AxisY.MinorTickMark.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.Name = "ChartAreaProducedVolume";
            this.ChartVolume.ChartAreas.Add(chartArea1);
            this.ChartVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.DockedToChartArea = "ChartAreaProducedVolume";
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            legend1.Enabled = false;
            legend1.IsDockedInsideChartArea = false;
            legend1.Name = "Legend1";
            this.ChartVolume.Legends.Add(legend1);
            this.ChartVolume.Location = new System.Drawing.Point(0, 0);
            this.ChartVolume.Name = "ChartVolume";
            this.ChartVolume.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            this.ChartVolume.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.Green,
        System.Drawing.Color.Blue,
        System.Drawing.Color.Purple,
        System.Drawing.Color.Red,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Navy,
        System.Drawing.Color.Lime,
        System.Drawing.Color.DarkOrange,
        System.Drawing.Color.Magenta,
        System.Drawing.Color.DarkCyan,
        System.Drawing.Color.DarkRed,
        System.Drawing.Color.Cyan,
        System.Drawing.Color.SlateBlue};
            series1.BorderWidth = 3;
            series1.ChartArea = "ChartAreaProducedVolume";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            series1.Points.Add(dataPoint3);
            series1.Points.Add(dataPoint4);
            series1.Points.Add(dataPoint5);
            series2.ChartArea = "ChartAreaProducedVolume";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series2.Legend = "Legend1";
            series2.Name = "Series2";
            series2.Points.Add(dataPoint6);
            series2.Points.Add(dataPoint7);
            series2.Points.Add(dataPoint8);
            this.ChartVolume.Series.Add(series1);
            this.ChartVolume.Series.Add(series2);
            this.ChartVolume.Size = new System.Drawing.Size(569, 451);
            this.ChartVolume.TabIndex = 2;
            this.ChartVolume.Text = "chart1";
            this.ChartVolume.Click += new System.EventHandler(this.HideCurrentDataDetails);
            // 
            // TabControlCharting
            // 
            this.TabControlCharting.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.TabControlCharting.ContextMenuStrip = this.EnableTabsMenu;
            this.TabControlCharting.Controls.Add(this.TabProducedVolume);
            this.TabControlCharting.Controls.Add(this.TabProducedFactorVolume);
            this.TabControlCharting.Controls.Add(this.TabDoughVolume);
            this.TabControlCharting.Controls.Add(this.TabGasRetention);
            this.TabControlCharting.Controls.Add(this.TabFlow);
            this.TabControlCharting.Controls.Add(this.TabPressure);
            this.TabControlCharting.Controls.Add(this.TabTemperature);
            this.TabControlCharting.Controls.Add(this.TabConcentration);
            this.TabControlCharting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlCharting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.TabControlCharting.ItemSize = new System.Drawing.Size(115, 21);
            this.TabControlCharting.Location = new System.Drawing.Point(212, 3);
            this.TabControlCharting.Margin = new System.Windows.Forms.Padding(1);
            this.TabControlCharting.Multiline = true;
            this.TabControlCharting.Name = "TabControlCharting";
            this.TabControlCharting.Padding = new System.Drawing.Point(0, 0);
            this.TabControlCharting.SelectedIndex = 0;
            this.TabControlCharting.Size = new System.Drawing.Size(577, 501);
            this.TabControlCharting.TabIndex = 10;
            this.TabControlCharting.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            this.TabControlCharting.Enter += new System.EventHandler(this.HideCurrentDataDetails);
            // 
            // EnableTabsMenu
            // 
            this.EnableTabsMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.EnableTabsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsEnableFlow,
            this.tsEnablePressure,
            this.tsEnableTemp,
            this.tsEnableConcentration});
            this.EnableTabsMenu.Name = "EnableTabsMenu";
            this.EnableTabsMenu.ShowCheckMargin = true;
            this.EnableTabsMenu.ShowImageMargin = false;
            this.EnableTabsMenu.Size = new System.Drawing.Size(211, 92);
            this.EnableTabsMenu.Opening += new System.ComponentModel.CancelEventHandler(this.EnableTabsMenu_Opening);
            // 
            // tsEnableFlow
            // 
            this.tsEnableFlow.Checked = true;
            this.tsEnableFlow.CheckOnClick = true;
            this.tsEnableFlow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsEnableFlow.Name = "tsEnableFlow";
            this.tsEnableFlow.Size = new System.Drawing.Size(210, 22);
            this.tsEnableFlow.Text = "Enable Flow";
            this.tsEnableFlow.CheckedChanged += new System.EventHandler(this.TsEnableFlow_CheckedChanged);
            // 
            // tsEnablePressure
            // 
            this.tsEnablePressure.Checked = true;
            this.tsEnablePressure.CheckOnClick = true;
            this.tsEnablePressure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsEnablePressure.Name = "tsEnablePressure";
            this.tsEnablePressure.Size = new System.Drawing.Size(210, 22);
            this.tsEnablePressure.Text = "Enable Pressure";
            this.tsEnablePressure.CheckedChanged += new System.EventHandler(this.TsEnablePressure_CheckedChanged);
            // 
            // tsEnableTemp
            // 
            this.tsEnableTemp.Checked = true;
            this.tsEnableTemp.CheckOnClick = true;
            this.tsEnableTemp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsEnableTemp.Name = "tsEnableTemp";
            this.tsEnableTemp.Size = new System.Drawing.Size(210, 22);
            this.tsEnableTemp.Text = "Enable Temp";
            this.tsEnableTemp.CheckedChanged += new System.EventHandler(this.TsEnableTemp_CheckedChanged);
            // 
            // tsEnableConcentration
            // 
            this.tsEnableConcentration.Checked = true;
            this.tsEnableConcentration.CheckOnClick = true;
            this.tsEnableConcentration.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsEnableConcentration.Name = "tsEnableConcentration";
            this.tsEnableConcentration.Size = new System.Drawing.Size(210, 22);
            this.tsEnableConcentration.Text = "Enable Gas Concentration";
            this.tsEnableConcentration.CheckedChanged += new System.EventHandler(this.TsEnableConcentration_CheckedChanged);
            // 
            // TabProducedVolume
            // 
            this.TabProducedVolume.BackColor = System.Drawing.Color.Transparent;
            this.TabProducedVolume.Controls.Add(this.ChartVolume);
            this.TabProducedVolume.Location = new System.Drawing.Point(4, 4);
            this.TabProducedVolume.Name = "TabProducedVolume";
            this.TabProducedVolume.Size = new System.Drawing.Size(569, 451);
            this.TabProducedVolume.TabIndex = 0;
            this.TabProducedVolume.Text = "Produced Volume";
            this.TabProducedVolume.UseVisualStyleBackColor = true;
            // 
            // TabProducedFactorVolume
            // 
            this.TabProducedFactorVolume.Controls.Add(this.ChartFactorVolume);
            this.TabProducedFactorVolume.Location = new System.Drawing.Point(4, 4);
            this.TabProducedFactorVolume.Margin = new System.Windows.Forms.Padding(2);
            this.TabProducedFactorVolume.Name = "TabProducedFactorVolume";
            this.TabProducedFactorVolume.Size = new System.Drawing.Size(569, 451);
            this.TabProducedFactorVolume.TabIndex = 7;
            this.TabProducedFactorVolume.Text = "Factored Volume";
            this.TabProducedFactorVolume.UseVisualStyleBackColor = true;
            // 
            // ChartFactorVolume
            // 
            chartArea2.AxisX.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
            chartArea2.AxisX.MinorGrid.Enabled = true;
            chartArea2.AxisX.MinorGrid.LineColor = System.Drawing.Color.Gainsboro;
            chartArea2.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea2.AxisX.MinorTickMark.Enabled = true;
            chartArea2.AxisX.MinorTickMark.LineColor = System.Drawing.Color.Gainsboro;
            chartArea2.AxisX.Title = global::DoughMonitor.Resources.LocalisationStrings.TimeAxisTitle;
            chartArea2.AxisY.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
            chartArea2.AxisY.MinorGrid.Enabled = true;
            chartArea2.AxisY.MinorGrid.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea2.AxisY.MinorTickMark.Enabled = true;
            chartArea2.AxisY.MinorTickMark.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea2.Name = "ChartAreaProducedVolume";
            this.ChartFactorVolume.ChartAreas.Add(chartArea2);
            this.ChartFactorVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            legend2.DockedToChartArea = "ChartAreaProducedVolume";
            legend2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            legend2.Enabled = false;
            legend2.IsDockedInsideChartArea = false;
            legend2.Name = "Legend1";
            this.ChartFactorVolume.Legends.Add(legend2);
            this.ChartFactorVolume.Location = new System.Drawing.Point(0, 0);
            this.ChartFactorVolume.Name = "ChartFactorVolume";
            this.ChartFactorVolume.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            this.ChartFactorVolume.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.Green,
        System.Drawing.Color.Blue,
        System.Drawing.Color.Purple,
        System.Drawing.Color.Red,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Navy,
        System.Drawing.Color.Lime,
        System.Drawing.Color.DarkOrange,
        System.Drawing.Color.Magenta,
        System.Drawing.Color.DarkCyan,
        System.Drawing.Color.DarkRed,
        System.Drawing.Color.Cyan,
        System.Drawing.Color.SlateBlue};
            series3.BorderWidth = 3;
            series3.ChartArea = "ChartAreaProducedVolume";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series3.Legend = "Legend1";
            series3.Name = "Series1";
            series3.Points.Add(dataPoint9);
            series3.Points.Add(dataPoint10);
            series3.Points.Add(dataPoint11);
            series3.Points.Add(dataPoint12);
            series3.Points.Add(dataPoint13);
            series4.ChartArea = "ChartAreaProducedVolume";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series4.Legend = "Legend1";
            series4.Name = "Series2";
            series4.Points.Add(dataPoint14);
            series4.Points.Add(dataPoint15);
            series4.Points.Add(dataPoint16);
            this.ChartFactorVolume.Series.Add(series3);
            this.ChartFactorVolume.Series.Add(series4);
            this.ChartFactorVolume.Size = new System.Drawing.Size(569, 451);
            this.ChartFactorVolume.TabIndex = 3;
            this.ChartFactorVolume.Text = "chart1";
            // 
            // TabDoughVolume
            // 
            this.TabDoughVolume.Controls.Add(this.ChartDoughVolume);
            this.TabDoughVolume.Location = new System.Drawing.Point(4, 4);
            this.TabDoughVolume.Name = "TabDoughVolume";
            this.TabDoughVolume.Size = new System.Drawing.Size(569, 451);
            this.TabDoughVolume.TabIndex = 2;
            this.TabDoughVolume.Text = "Dough Volume";
            this.TabDoughVolume.UseVisualStyleBackColor = true;
            // 
            // ChartDoughVolume
            // 
            chartArea3.AxisX.MinorGrid.Enabled = true;
            chartArea3.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightSteelBlue;
            chartArea3.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea3.AxisX.MinorTickMark.Enabled = true;
            chartArea3.AxisX.Title = global::DoughMonitor.Resources.LocalisationStrings.TimeAxisTitle;
            chartArea3.AxisY.MinorTickMark.Enabled = true;
            chartArea3.Name = "ChartArea1";
            this.ChartDoughVolume.ChartAreas.Add(chartArea3);
            this.ChartDoughVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            legend3.DockedToChartArea = "ChartArea1";
            legend3.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            legend3.Enabled = false;
            legend3.IsDockedInsideChartArea = false;
            legend3.Name = "Legend1";
            this.ChartDoughVolume.Legends.Add(legend3);
            this.ChartDoughVolume.Location = new System.Drawing.Point(0, 0);
            this.ChartDoughVolume.Name = "ChartDoughVolume";
            this.ChartDoughVolume.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series5.BorderWidth = 2;
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series5.Legend = "Legend1";
            series5.Name = "Series1";
            series5.Points.Add(dataPoint1);
            series5.Points.Add(dataPoint2);
            series5.Points.Add(dataPoint3);
            series5.Points.Add(dataPoint4);
            series5.Points.Add(dataPoint5);
            this.ChartDoughVolume.Series.Add(series5);
            this.ChartDoughVolume.Size = new System.Drawing.Size(569, 451);
            this.ChartDoughVolume.TabIndex = 3;
            this.ChartDoughVolume.Text = "chart1";
            this.ChartDoughVolume.Click += new System.EventHandler(this.HideCurrentDataDetails);
            // 
            // TabGasRetention
            // 
            this.TabGasRetention.Controls.Add(this.ChartGasRetention);
            this.TabGasRetention.Location = new System.Drawing.Point(4, 4);
            this.TabGasRetention.Name = "TabGasRetention";
            this.TabGasRetention.Size = new System.Drawing.Size(569, 451);
            this.TabGasRetention.TabIndex = 4;
            this.TabGasRetention.Text = "Gas Retention";
            this.TabGasRetention.UseVisualStyleBackColor = true;
            // 
            // ChartGasRetention
            // 
            chartArea4.AxisX.MinorGrid.Enabled = true;
            chartArea4.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightSteelBlue;
            chartArea4.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea4.AxisX.MinorTickMark.Enabled = true;
            chartArea4.AxisX.Title = global::DoughMonitor.Resources.LocalisationStrings.TimeAxisTitle;
            chartArea4.AxisY.MinorTickMark.Enabled = true;
            chartArea4.Name = "ChartArea1";
            this.ChartGasRetention.ChartAreas.Add(chartArea4);
            this.ChartGasRetention.Dock = System.Windows.Forms.DockStyle.Fill;
            legend4.DockedToChartArea = "ChartArea1";
            legend4.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            legend4.Enabled = false;
            legend4.IsDockedInsideChartArea = false;
            legend4.Name = "Legend1";
            this.ChartGasRetention.Legends.Add(legend4);
            this.ChartGasRetention.Location = new System.Drawing.Point(0, 0);
            this.ChartGasRetention.Name = "ChartGasRetention";
            this.ChartGasRetention.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series6.BorderWidth = 2;
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series6.Legend = "Legend1";
            series6.Name = "Series1";
            series6.Points.Add(dataPoint1);
            series6.Points.Add(dataPoint2);
            series6.Points.Add(dataPoint3);
            series6.Points.Add(dataPoint4);
            series6.Points.Add(dataPoint5);
            this.ChartGasRetention.Series.Add(series6);
            this.ChartGasRetention.Size = new System.Drawing.Size(569, 451);
            this.ChartGasRetention.TabIndex = 4;
            this.ChartGasRetention.Text = "chart1";
            this.ChartGasRetention.Click += new System.EventHandler(this.HideCurrentDataDetails);
            // 
            // TabFlow
            // 
            this.TabFlow.Controls.Add(this.ChartFlow);
            this.TabFlow.Location = new System.Drawing.Point(4, 4);
            this.TabFlow.Name = "TabFlow";
            this.TabFlow.Size = new System.Drawing.Size(569, 451);
            this.TabFlow.TabIndex = 1;
            this.TabFlow.Text = "Flow";
            this.TabFlow.UseVisualStyleBackColor = true;
            // 
            // ChartFlow
            // 
            chartArea5.AxisX.MinorGrid.Enabled = true;
            chartArea5.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightSteelBlue;
            chartArea5.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea5.AxisX.MinorTickMark.Enabled = true;
            chartArea5.AxisX.Title = global::DoughMonitor.Resources.LocalisationStrings.TimeAxisTitle;
            chartArea5.AxisY.MinorTickMark.Enabled = true;
            chartArea5.Name = "ChartArea1";
            this.ChartFlow.ChartAreas.Add(chartArea5);
            this.ChartFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            legend5.DockedToChartArea = "ChartArea1";
            legend5.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            legend5.Enabled = false;
            legend5.IsDockedInsideChartArea = false;
            legend5.Name = "Legend1";
            this.ChartFlow.Legends.Add(legend5);
            this.ChartFlow.Location = new System.Drawing.Point(0, 0);
            this.ChartFlow.Name = "ChartFlow";
            this.ChartFlow.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series7.BorderWidth = 2;
            series7.ChartArea = "ChartArea1";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series7.Legend = "Legend1";
            series7.Name = "Series1";
            series7.Points.Add(dataPoint1);
            series7.Points.Add(dataPoint2);
            series7.Points.Add(dataPoint3);
            series7.Points.Add(dataPoint4);
            series7.Points.Add(dataPoint5);
            this.ChartFlow.Series.Add(series7);
            this.ChartFlow.Size = new System.Drawing.Size(569, 451);
            this.ChartFlow.TabIndex = 3;
            this.ChartFlow.Text = "chart1";
            this.ChartFlow.Click += new System.EventHandler(this.HideCurrentDataDetails);
            // 
            // TabPressure
            // 
            this.TabPressure.Controls.Add(this.ChartPressure);
            this.TabPressure.Location = new System.Drawing.Point(4, 4);
            this.TabPressure.Name = "TabPressure";
            this.TabPressure.Size = new System.Drawing.Size(569, 451);
            this.TabPressure.TabIndex = 3;
            this.TabPressure.Text = "Pressure";
            this.TabPressure.UseVisualStyleBackColor = true;
            // 
            // ChartPressure
            // 
            chartArea6.AxisX.MinorGrid.Enabled = true;
            chartArea6.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightSteelBlue;
            chartArea6.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea6.AxisX.MinorTickMark.Enabled = true;
            chartArea6.AxisX.Title = global::DoughMonitor.Resources.LocalisationStrings.TimeAxisTitle;
            chartArea6.AxisY.MinorTickMark.Enabled = true;
            chartArea6.Name = "ChartArea1";
            this.ChartPressure.ChartAreas.Add(chartArea6);
            this.ChartPressure.Dock = System.Windows.Forms.DockStyle.Fill;
            legend6.DockedToChartArea = "ChartArea1";
            legend6.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            legend6.Enabled = false;
            legend6.IsDockedInsideChartArea = false;
            legend6.Name = "Legend1";
            this.ChartPressure.Legends.Add(legend6);
            this.ChartPressure.Location = new System.Drawing.Point(0, 0);
            this.ChartPressure.Name = "ChartPressure";
            this.ChartPressure.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series8.BorderWidth = 2;
            series8.ChartArea = "ChartArea1";
            series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series8.Legend = "Legend1";
            series8.Name = "Series1";
            series8.Points.Add(dataPoint1);
            series8.Points.Add(dataPoint2);
            series8.Points.Add(dataPoint3);
            series8.Points.Add(dataPoint4);
            series8.Points.Add(dataPoint5);
            this.ChartPressure.Series.Add(series8);
            this.ChartPressure.Size = new System.Drawing.Size(569, 451);
            this.ChartPressure.TabIndex = 3;
            this.ChartPressure.Text = "chart1";
            this.ChartPressure.Click += new System.EventHandler(this.HideCurrentDataDetails);
            // 
            // TabTemperature
            // 
            this.TabTemperature.Controls.Add(this.ChartTemperature);
            this.TabTemperature.Location = new System.Drawing.Point(4, 4);
            this.TabTemperature.Name = "TabTemperature";
            this.TabTemperature.Size = new System.Drawing.Size(569, 451);
            this.TabTemperature.TabIndex = 5;
            this.TabTemperature.Text = "Temp";
            this.TabTemperature.UseVisualStyleBackColor = true;
            // 
            // ChartTemperature
            // 
            chartArea7.AxisX.MinorGrid.Enabled = true;
            chartArea7.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightSteelBlue;
            chartArea7.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea7.AxisX.MinorTickMark.Enabled = true;
            chartArea7.AxisX.Title = global::DoughMonitor.Resources.LocalisationStrings.TimeAxisTitle;
            chartArea7.AxisY.MinorTickMark.Enabled = true;
            chartArea7.Name = "ChartArea1";
            this.ChartTemperature.ChartAreas.Add(chartArea7);
            this.ChartTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            legend7.DockedToChartArea = "ChartArea1";
            legend7.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            legend7.Enabled = false;
            legend7.IsDockedInsideChartArea = false;
            legend7.Name = "Legend1";
            this.ChartTemperature.Legends.Add(legend7);
            this.ChartTemperature.Location = new System.Drawing.Point(0, 0);
            this.ChartTemperature.Name = "ChartTemperature";
            this.ChartTemperature.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series9.ChartArea = "ChartArea1";
            series9.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series9.Legend = "Legend1";
            series9.Name = "Series1";
            series9.Points.Add(dataPoint1);
            series9.Points.Add(dataPoint2);
            series9.Points.Add(dataPoint3);
            series9.Points.Add(dataPoint4);
            series9.Points.Add(dataPoint5);
            this.ChartTemperature.Series.Add(series9);
            this.ChartTemperature.Size = new System.Drawing.Size(569, 451);
            this.ChartTemperature.TabIndex = 5;
            this.ChartTemperature.Text = "chart1";
            this.ChartTemperature.Click += new System.EventHandler(this.HideCurrentDataDetails);
            // 
            // TabConcentration
            // 
            this.TabConcentration.Controls.Add(this.ChartConcentration);
            this.TabConcentration.Location = new System.Drawing.Point(4, 4);
            this.TabConcentration.Name = "TabConcentration";
            this.TabConcentration.Size = new System.Drawing.Size(569, 451);
            this.TabConcentration.TabIndex = 6;
            this.TabConcentration.Text = "CO2";
            this.TabConcentration.UseVisualStyleBackColor = true;
            // 
            // ChartConcentration
            // 
            chartArea8.AxisX.MinorGrid.Enabled = true;
            chartArea8.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightSteelBlue;
            chartArea8.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea8.AxisX.MinorTickMark.Enabled = true;
            chartArea8.AxisX.Title = global::DoughMonitor.Resources.LocalisationStrings.TimeAxisTitle;
            chartArea8.AxisY.MinorTickMark.Enabled = true;
            chartArea8.Name = "ChartArea1";
            this.ChartConcentration.ChartAreas.Add(chartArea8);
            this.ChartConcentration.Dock = System.Windows.Forms.DockStyle.Fill;
            legend8.DockedToChartArea = "ChartArea1";
            legend8.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            legend8.Enabled = false;
            legend8.IsDockedInsideChartArea = false;
            legend8.Name = "Legend1";
            this.ChartConcentration.Legends.Add(legend8);
            this.ChartConcentration.Location = new System.Drawing.Point(0, 0);
            this.ChartConcentration.Name = "ChartConcentration";
            this.ChartConcentration.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series10.ChartArea = "ChartArea1";
            series10.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series10.Legend = "Legend1";
            series10.Name = "Series1";
            series10.Points.Add(dataPoint1);
            series10.Points.Add(dataPoint2);
            series10.Points.Add(dataPoint3);
            series10.Points.Add(dataPoint4);
            series10.Points.Add(dataPoint5);
            this.ChartConcentration.Series.Add(series10);
            this.ChartConcentration.Size = new System.Drawing.Size(569, 451);
            this.ChartConcentration.TabIndex = 6;
            this.ChartConcentration.Text = "chart1";
            this.ChartConcentration.Click += new System.EventHandler(this.HideCurrentDataDetails);
            // 
            // TabControlMain
            // 
            this.TabControlMain.Controls.Add(this.TabExperiments);
            this.TabControlMain.Controls.Add(this.TabDisplayCharts);
            this.TabControlMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.TabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.TabControlMain.ImageList = this.MenuImages;
            this.TabControlMain.ItemSize = new System.Drawing.Size(113, 38);
            this.TabControlMain.Location = new System.Drawing.Point(258, 108);
            this.TabControlMain.Multiline = true;
            this.TabControlMain.Name = "TabControlMain";
            this.TabControlMain.SelectedIndex = 0;
            this.TabControlMain.ShowToolTips = true;
            this.TabControlMain.Size = new System.Drawing.Size(800, 553);
            this.TabControlMain.TabIndex = 11;
            // 
            // TabExperiments
            // 
            this.TabExperiments.BackColor = System.Drawing.SystemColors.Control;
            this.TabExperiments.Controls.Add(this.flowLayoutPanelMethodSelection);
            this.TabExperiments.ImageIndex = 1;
            this.TabExperiments.Location = new System.Drawing.Point(4, 42);
            this.TabExperiments.Name = "TabExperiments";
            this.TabExperiments.Padding = new System.Windows.Forms.Padding(3);
            this.TabExperiments.Size = new System.Drawing.Size(792, 507);
            this.TabExperiments.TabIndex = 5;
            this.TabExperiments.Text = "Selection";
            // 
            // flowLayoutPanelMethodSelection
            // 
            this.flowLayoutPanelMethodSelection.AutoScroll = true;
            this.flowLayoutPanelMethodSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelMethodSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.flowLayoutPanelMethodSelection.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelMethodSelection.Name = "flowLayoutPanelMethodSelection";
            this.flowLayoutPanelMethodSelection.Size = new System.Drawing.Size(786, 501);
            this.flowLayoutPanelMethodSelection.TabIndex = 1;
            this.flowLayoutPanelMethodSelection.Scroll += new System.Windows.Forms.ScrollEventHandler(this.FlowLayoutPanelMethodSelection_Scroll);
            this.flowLayoutPanelMethodSelection.Resize += new System.EventHandler(this.FlowLayoutPanelMethodSelection_Resize);
            // 
            // TabDisplayCharts
            // 
            this.TabDisplayCharts.Controls.Add(this.TabControlCharting);
            this.TabDisplayCharts.Controls.Add(this.FlowPanelCurrentData);
            this.TabDisplayCharts.ImageIndex = 0;
            this.TabDisplayCharts.Location = new System.Drawing.Point(4, 42);
            this.TabDisplayCharts.Name = "TabDisplayCharts";
            this.TabDisplayCharts.Padding = new System.Windows.Forms.Padding(3);
            this.TabDisplayCharts.Size = new System.Drawing.Size(792, 507);
            this.TabDisplayCharts.TabIndex = 0;
            this.TabDisplayCharts.Text = "Charts";
            // 
            // MenuImages
            // 
            this.MenuImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MenuImages.ImageStream")));
            this.MenuImages.TransparentColor = System.Drawing.Color.Transparent;
            this.MenuImages.Images.SetKeyName(0, "Graph_Icon.png");
            this.MenuImages.Images.SetKeyName(1, "Selection_Icon.png");
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HeadsToolStripMenuItem,
            this.TemplatesToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1058, 28);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // HeadsToolStripMenuItem
            // 
            this.HeadsToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.HeadsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripItemKopf1,
            this.toolStripItemkopf2,
            this.cOM1217454ToolStripMenuItem,
            this.headsMenuStripSeparator,
            this.searchSensorsToolStripMenuItem});
            this.HeadsToolStripMenuItem.Name = "HeadsToolStripMenuItem";
            this.HeadsToolStripMenuItem.Size = new System.Drawing.Size(52, 24);
            this.HeadsToolStripMenuItem.Text = "&Heads";
            // 
            // toolStripItemKopf1
            // 
            this.toolStripItemKopf1.BackColor = System.Drawing.Color.LightSalmon;
            this.toolStripItemKopf1.DropDown = this.HeadMenuStrip;
            this.toolStripItemKopf1.Name = "toolStripItemKopf1";
            this.toolStripItemKopf1.Size = new System.Drawing.Size(203, 22);
            this.toolStripItemKopf1.Text = "Kopf 1 - COM10 - 17453";
            // 
            // HeadMenuStrip
            // 
            this.HeadMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.HeadMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reConnectToolStripMenuItem,
            this.renameToolStripMenuItem,
            this.configurationToolStripMenuItem,
            this.toolStripSeparator2,
            this.OnePointToolStripMenuItem1,
            this.volumeInspectionToolStripMenuItem,
            this.toolStripSeparator1,
            this.deleteToolStripMenuItem});
            this.HeadMenuStrip.Name = "HeadMenuStrip";
            this.HeadMenuStrip.OwnerItem = this.toolStripItemkopf2;
            this.HeadMenuStrip.Size = new System.Drawing.Size(177, 172);
            // 
            // reConnectToolStripMenuItem
            // 
            this.reConnectToolStripMenuItem.Image = global::DoughMonitor.Properties.Resources.refresh_16;
            this.reConnectToolStripMenuItem.Name = "reConnectToolStripMenuItem";
            this.reConnectToolStripMenuItem.Size = new System.Drawing.Size(176, 26);
            this.reConnectToolStripMenuItem.Text = "ReConnect";
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Image = global::DoughMonitor.Properties.Resources.rename;
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(176, 26);
            this.renameToolStripMenuItem.Text = "Rename";
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.Image = global::DoughMonitor.Properties.Resources.services_16;
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Size = new System.Drawing.Size(176, 26);
            this.configurationToolStripMenuItem.Text = "Configuration";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(173, 6);
            // 
            // OnePointToolStripMenuItem1
            // 
            this.OnePointToolStripMenuItem1.Image = global::DoughMonitor.Properties.Resources.sensor_16;
            this.OnePointToolStripMenuItem1.Name = "OnePointToolStripMenuItem1";
            this.OnePointToolStripMenuItem1.Size = new System.Drawing.Size(176, 26);
            this.OnePointToolStripMenuItem1.Text = "1Point";
            // 
            // volumeInspectionToolStripMenuItem
            // 
            this.volumeInspectionToolStripMenuItem.Image = global::DoughMonitor.Properties.Resources.fantasy_16;
            this.volumeInspectionToolStripMenuItem.Name = "volumeInspectionToolStripMenuItem";
            this.volumeInspectionToolStripMenuItem.Size = new System.Drawing.Size(176, 26);
            this.volumeInspectionToolStripMenuItem.Text = "Volume Inspection";
            this.volumeInspectionToolStripMenuItem.ToolTipText = "Available after Selection of a Template";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(173, 6);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::DoughMonitor.Properties.Resources.trash_16;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(176, 26);
            this.deleteToolStripMenuItem.Text = "Delete";
            // 
            // cOM1217454ToolStripMenuItem
            // 
            this.cOM1217454ToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.cOM1217454ToolStripMenuItem.DropDown = this.HeadMenuStrip;
            this.cOM1217454ToolStripMenuItem.Name = "cOM1217454ToolStripMenuItem";
            this.cOM1217454ToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.cOM1217454ToolStripMenuItem.Text = "17454 - COM12 - 17454";
            // 
            // toolStripItemkopf2
            // 
            this.toolStripItemkopf2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(240)))), ((int)(((byte)(200)))));
            this.toolStripItemkopf2.DropDown = this.HeadMenuStrip;
            this.toolStripItemkopf2.Image = global::DoughMonitor.Properties.Resources.pin_3_16;
            this.toolStripItemkopf2.Name = "toolStripItemkopf2";
            this.toolStripItemkopf2.Size = new System.Drawing.Size(203, 22);
            this.toolStripItemkopf2.Text = "Kopf 2 -  COM11 - 17455";
            // 
            // headsMenuStripSeparator
            // 
            this.headsMenuStripSeparator.Name = "headsMenuStripSeparator";
            this.headsMenuStripSeparator.Size = new System.Drawing.Size(200, 6);
            // 
            // searchSensorsToolStripMenuItem
            // 
            this.searchSensorsToolStripMenuItem.Image = global::DoughMonitor.Properties.Resources.search_16;
            this.searchSensorsToolStripMenuItem.Name = "searchSensorsToolStripMenuItem";
            this.searchSensorsToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.searchSensorsToolStripMenuItem.Text = "&Search Heads";
            this.searchSensorsToolStripMenuItem.Click += new System.EventHandler(this.SearchSensorsToolStripMenuItem_Click);
            // 
            // TemplatesToolStripMenuItem
            // 
            this.TemplatesToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.TemplatesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.standardStartToolStripMenuItem,
            this.templatesMenuStripSeparator,
            this.loadTemplateMenuItem,
            this.newTemplateMenuItem,
            this.newFromTemplateMenuItem});
            this.TemplatesToolStripMenuItem.Name = "TemplatesToolStripMenuItem";
            this.TemplatesToolStripMenuItem.Size = new System.Drawing.Size(72, 24);
            this.TemplatesToolStripMenuItem.Text = "&Templates";
            // 
            // standardStartToolStripMenuItem
            // 
            this.standardStartToolStripMenuItem.DropDown = this.TemplatesMenuStrip;
            this.standardStartToolStripMenuItem.Name = "standardStartToolStripMenuItem";
            this.standardStartToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.standardStartToolStripMenuItem.Text = "Standard Start";
            // 
            // TemplatesMenuStrip
            // 
            this.TemplatesMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.TemplatesMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editTemplateMenuItem,
            this.renameTemplateMenuItem,
            this.deleteTemplateMenuItem});
            this.TemplatesMenuStrip.Name = "TemplatesMenuStrip";
            this.TemplatesMenuStrip.OwnerItem = this.standardStartToolStripMenuItem;
            this.TemplatesMenuStrip.Size = new System.Drawing.Size(122, 82);
            // 
            // editTemplateMenuItem
            // 
            this.editTemplateMenuItem.Image = global::DoughMonitor.Properties.Resources.pencil_16;
            this.editTemplateMenuItem.Name = "editTemplateMenuItem";
            this.editTemplateMenuItem.Size = new System.Drawing.Size(121, 26);
            this.editTemplateMenuItem.Text = "Edit";
            // 
            // renameTemplateMenuItem
            // 
            this.renameTemplateMenuItem.Image = global::DoughMonitor.Properties.Resources.rename;
            this.renameTemplateMenuItem.Name = "renameTemplateMenuItem";
            this.renameTemplateMenuItem.Size = new System.Drawing.Size(121, 26);
            this.renameTemplateMenuItem.Text = "Rename";
            // 
            // deleteTemplateMenuItem
            // 
            this.deleteTemplateMenuItem.Image = global::DoughMonitor.Properties.Resources.trash_16;
            this.deleteTemplateMenuItem.Name = "deleteTemplateMenuItem";
            this.deleteTemplateMenuItem.Size = new System.Drawing.Size(121, 26);
            this.deleteTemplateMenuItem.Text = "Delete";
            // 
            // templatesMenuStripSeparator
            // 
            this.templatesMenuStripSeparator.Name = "templatesMenuStripSeparator";
            this.templatesMenuStripSeparator.Size = new System.Drawing.Size(175, 6);
            // 
            // loadTemplateMenuItem
            // 
            this.loadTemplateMenuItem.Image = global::DoughMonitor.Properties.Resources.import_16;
            this.loadTemplateMenuItem.Name = "loadTemplateMenuItem";
            this.loadTemplateMenuItem.Size = new System.Drawing.Size(178, 22);
            this.loadTemplateMenuItem.Text = "&Load";
            this.loadTemplateMenuItem.Click += new System.EventHandler(this.LoadTemplateMenuItem_Click);
            // 
            // newTemplateMenuItem
            // 
            this.newTemplateMenuItem.Image = global::DoughMonitor.Properties.Resources.plus_16;
            this.newTemplateMenuItem.Name = "newTemplateMenuItem";
            this.newTemplateMenuItem.Size = new System.Drawing.Size(178, 22);
            this.newTemplateMenuItem.Text = "&New ...";
            this.newTemplateMenuItem.Click += new System.EventHandler(this.NewTemplateMenuItem_Click);
            // 
            // newFromTemplateMenuItem
            // 
            this.newFromTemplateMenuItem.Enabled = false;
            this.newFromTemplateMenuItem.Image = global::DoughMonitor.Properties.Resources.copy_16;
            this.newFromTemplateMenuItem.Name = "newFromTemplateMenuItem";
            this.newFromTemplateMenuItem.Size = new System.Drawing.Size(178, 22);
            this.newFromTemplateMenuItem.Text = "New from &Template";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Image = global::DoughMonitor.Properties.Resources.settings_16;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(81, 24);
            this.settingsToolStripMenuItem.Text = "&Options";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.SettingsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Image = global::DoughMonitor.Properties.Resources.info_16;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(64, 24);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Visible = false;
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.HelpToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.flowLayoutPanelHeadInformation);
            this.panel1.Controls.Add(this.panelHeadInfoBottom);
            this.panel1.Controls.Add(this.labelHeadInformation);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 108);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(258, 553);
            this.panel1.TabIndex = 12;
            // 
            // panelHeadInfoBottom
            // 
            this.panelHeadInfoBottom.BackColor = System.Drawing.SystemColors.Control;
            this.panelHeadInfoBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelHeadInfoBottom.Location = new System.Drawing.Point(0, 546);
            this.panelHeadInfoBottom.Name = "panelHeadInfoBottom";
            this.panelHeadInfoBottom.Size = new System.Drawing.Size(258, 7);
            this.panelHeadInfoBottom.TabIndex = 2;
            // 
            // labelHeadInformation
            // 
            this.labelHeadInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeadInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelHeadInformation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelHeadInformation.Location = new System.Drawing.Point(0, 0);
            this.labelHeadInformation.Name = "labelHeadInformation";
            this.labelHeadInformation.Size = new System.Drawing.Size(258, 45);
            this.labelHeadInformation.TabIndex = 1;
            this.labelHeadInformation.Text = "Head Information";
            this.labelHeadInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelHeadInformation.Click += new System.EventHandler(this.LabelHeadInformation_Click);
            // 
            // DoughMonitorGui
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1058, 661);
            this.Controls.Add(this.TabControlMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.PanelTop);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1023, 699);
            this.Name = "DoughMonitorGui";
            this.Text = "YeastForce Monitor V Demo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProbeControlGui_FormClosing);
            this.Load += new System.EventHandler(this.ProbeControlGUI_Load);
            this.Shown += new System.EventHandler(this.DoughMonitorGui_Shown);
            this.PanelTop.ResumeLayout(false);
            this.PanelTop.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.FlowPanelCurrentData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChartVolume)).EndInit();
            this.TabControlCharting.ResumeLayout(false);
            this.EnableTabsMenu.ResumeLayout(false);
            this.TabProducedVolume.ResumeLayout(false);
            this.TabProducedFactorVolume.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChartFactorVolume)).EndInit();
            this.TabDoughVolume.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChartDoughVolume)).EndInit();
            this.TabGasRetention.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChartGasRetention)).EndInit();
            this.TabFlow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChartFlow)).EndInit();
            this.TabPressure.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChartPressure)).EndInit();
            this.TabTemperature.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChartTemperature)).EndInit();
            this.TabConcentration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChartConcentration)).EndInit();
            this.TabControlMain.ResumeLayout(false);
            this.TabExperiments.ResumeLayout(false);
            this.TabDisplayCharts.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.HeadMenuStrip.ResumeLayout(false);
            this.TemplatesMenuStrip.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelHeadInformation;
        private System.Windows.Forms.FlowLayoutPanel FlowPanelCurrentData;
        private System.Windows.Forms.DataVisualization.Charting.Chart ChartVolume;
        private System.Windows.Forms.Panel PanelTop;
        private System.Windows.Forms.Panel PanelMillRight;
        private System.Windows.Forms.Panel LogoPanel;
        private System.Windows.Forms.Panel PanelMillLeft;
        private System.Windows.Forms.TabControl TabControlCharting;
        private System.Windows.Forms.TabPage TabProducedVolume;
        private System.Windows.Forms.TabPage TabFlow;
        private System.Windows.Forms.DataVisualization.Charting.Chart ChartFlow;
        private System.Windows.Forms.TabPage TabDoughVolume;
        private System.Windows.Forms.DataVisualization.Charting.Chart ChartDoughVolume;
        private System.Windows.Forms.TabPage TabPressure;
        private System.Windows.Forms.DataVisualization.Charting.Chart ChartPressure;
        private System.Windows.Forms.TabPage TabGasRetention;
        private System.Windows.Forms.DataVisualization.Charting.Chart ChartGasRetention;
        private System.Windows.Forms.TabPage TabTemperature;
        private System.Windows.Forms.DataVisualization.Charting.Chart ChartTemperature;
        private System.Windows.Forms.ContextMenuStrip EnableTabsMenu;
        private System.Windows.Forms.ToolStripMenuItem tsEnableFlow;
        private System.Windows.Forms.ToolStripMenuItem tsEnablePressure;
        private System.Windows.Forms.TabPage TabConcentration;
        private System.Windows.Forms.DataVisualization.Charting.Chart ChartConcentration;
        private System.Windows.Forms.ToolStripMenuItem tsEnableTemp;
        private System.Windows.Forms.ToolStripMenuItem tsEnableConcentration;
        private System.Windows.Forms.TabControl TabControlMain;
        private System.Windows.Forms.TabPage TabDisplayCharts;
        private System.Windows.Forms.ImageList MenuImages;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Button button27;
        private System.Windows.Forms.Button button28;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TabPage TabExperiments;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem HeadsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TemplatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripItemKopf1;
        private System.Windows.Forms.ToolStripMenuItem toolStripItemkopf2;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip HeadMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem OnePointToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem volumeInspectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cOM1217454ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator headsMenuStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem searchSensorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newTemplateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem standardStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editTemplateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameTemplateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteTemplateMenuItem;
        private System.Windows.Forms.ToolStripSeparator templatesMenuStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem loadTemplateMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelHeadInformation;
        private System.Windows.Forms.ToolStripMenuItem newFromTemplateMenuItem;
        public System.Windows.Forms.ContextMenuStrip TemplatesMenuStrip;
        private CurrentDataControl currentDataControl;
        private System.Windows.Forms.ToolStripMenuItem reConnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.Panel panelHeadInfoBottom;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMethodSelection;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TabPage TabProducedFactorVolume;
        private System.Windows.Forms.DataVisualization.Charting.Chart ChartFactorVolume;
    }
}
