namespace DoughMonitor
{
    partial class HeadInfoControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeadInfoControl));
            this.groupBoxHeadInfo = new System.Windows.Forms.GroupBox();
            this.StatusPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelTemplate = new System.Windows.Forms.Label();
            this.buttonStop = new System.Windows.Forms.Button();
            this.ControlButtonImages = new System.Windows.Forms.ImageList(this.components);
            this.buttonStart = new System.Windows.Forms.Button();
            this.colorPanelHead = new System.Windows.Forms.Panel();
            this.labelDuration = new System.Windows.Forms.Label();
            this.groupBoxHeadInfo.SuspendLayout();
            this.StatusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxHeadInfo
            // 
            this.groupBoxHeadInfo.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxHeadInfo.Controls.Add(this.StatusPanel);
            this.groupBoxHeadInfo.Controls.Add(this.textBoxComment);
            this.groupBoxHeadInfo.Controls.Add(this.labelTime);
            this.groupBoxHeadInfo.Controls.Add(this.labelTemplate);
            this.groupBoxHeadInfo.Controls.Add(this.buttonStop);
            this.groupBoxHeadInfo.Controls.Add(this.buttonStart);
            this.groupBoxHeadInfo.Controls.Add(this.colorPanelHead);
            this.groupBoxHeadInfo.Controls.Add(this.labelDuration);
            this.groupBoxHeadInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxHeadInfo.Location = new System.Drawing.Point(0, 0);
            this.groupBoxHeadInfo.Name = "groupBoxHeadInfo";
            this.groupBoxHeadInfo.Size = new System.Drawing.Size(225, 100);
            this.groupBoxHeadInfo.TabIndex = 9;
            this.groupBoxHeadInfo.TabStop = false;
            this.groupBoxHeadInfo.Text = "Head";
            // 
            // StatusPanel
            // 
            this.StatusPanel.Controls.Add(this.pictureBox1);
            this.StatusPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.StatusPanel.Location = new System.Drawing.Point(165, 74);
            this.StatusPanel.Margin = new System.Windows.Forms.Padding(0);
            this.StatusPanel.Name = "StatusPanel";
            this.StatusPanel.Size = new System.Drawing.Size(56, 20);
            this.StatusPanel.TabIndex = 7;
            this.StatusPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.StatusPanel_Paint);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DoughMonitor.Properties.Resources.services_16;
            this.pictureBox1.Location = new System.Drawing.Point(38, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 18);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // textBoxComment
            // 
            this.textBoxComment.Enabled = false;
            this.textBoxComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxComment.Location = new System.Drawing.Point(9, 47);
            this.textBoxComment.Multiline = true;
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(155, 47);
            this.textBoxComment.TabIndex = 0;
            this.textBoxComment.Text = "Select Method in 'Selection'";
            this.textBoxComment.TextChanged += new System.EventHandler(this.TextBoxComment_TextChanged);
            // 
            // labelTime
            // 
            this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTime.Location = new System.Drawing.Point(159, 10);
            this.labelTime.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(60, 16);
            this.labelTime.TabIndex = 5;
            this.labelTime.Text = " ";
            this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTemplate
            // 
            this.labelTemplate.AutoSize = true;
            this.labelTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTemplate.Location = new System.Drawing.Point(9, 26);
            this.labelTemplate.Name = "labelTemplate";
            this.labelTemplate.Size = new System.Drawing.Size(10, 13);
            this.labelTemplate.TabIndex = 4;
            this.labelTemplate.Text = " ";
            // 
            // buttonStop
            // 
            this.buttonStop.BackColor = System.Drawing.SystemColors.Control;
            this.buttonStop.Enabled = false;
            this.buttonStop.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.buttonStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStop.ImageIndex = 1;
            this.buttonStop.ImageList = this.ControlButtonImages;
            this.buttonStop.Location = new System.Drawing.Point(196, 47);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(23, 23);
            this.buttonStop.TabIndex = 2;
            this.buttonStop.UseVisualStyleBackColor = false;
            // 
            // ControlButtonImages
            // 
            this.ControlButtonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ControlButtonImages.ImageStream")));
            this.ControlButtonImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ControlButtonImages.Images.SetKeyName(0, "Playt_16.png");
            this.ControlButtonImages.Images.SetKeyName(1, "stop2_16.png");
            this.ControlButtonImages.Images.SetKeyName(2, "reload_16.png");
            // 
            // buttonStart
            // 
            this.buttonStart.BackColor = System.Drawing.SystemColors.Control;
            this.buttonStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonStart.Enabled = false;
            this.buttonStart.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.buttonStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStart.ImageIndex = 0;
            this.buttonStart.ImageList = this.ControlButtonImages;
            this.buttonStart.Location = new System.Drawing.Point(170, 47);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(23, 23);
            this.buttonStart.TabIndex = 1;
            this.buttonStart.UseVisualStyleBackColor = false;
            // 
            // colorPanelHead
            // 
            this.colorPanelHead.BackColor = System.Drawing.Color.Firebrick;
            this.colorPanelHead.Location = new System.Drawing.Point(9, 15);
            this.colorPanelHead.Name = "colorPanelHead";
            this.colorPanelHead.Size = new System.Drawing.Size(155, 8);
            this.colorPanelHead.TabIndex = 3;
            // 
            // labelDuration
            // 
            this.labelDuration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDuration.Location = new System.Drawing.Point(162, 26);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(60, 13);
            this.labelDuration.TabIndex = 6;
            this.labelDuration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HeadInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxHeadInfo);
            this.Name = "HeadInfoControl";
            this.Size = new System.Drawing.Size(225, 100);
            this.groupBoxHeadInfo.ResumeLayout(false);
            this.groupBoxHeadInfo.PerformLayout();
            this.StatusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.GroupBox groupBoxHeadInfo;
        internal System.Windows.Forms.Panel colorPanelHead;
        internal System.Windows.Forms.Label labelDuration;
        internal System.Windows.Forms.Label labelTemplate;
        internal System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.ImageList ControlButtonImages;
        private System.Windows.Forms.FlowLayoutPanel StatusPanel;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
