namespace DoughMonitor
{
    partial class EnterTextForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterTextForm));
            this.textBoxEnterText = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.descriptionLabel1 = new System.Windows.Forms.Label();
            this.descriptionLabel2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxEnterText
            // 
            this.textBoxEnterText.Location = new System.Drawing.Point(12, 48);
            this.textBoxEnterText.Name = "textBoxEnterText";
            this.textBoxEnterText.Size = new System.Drawing.Size(310, 20);
            this.textBoxEnterText.TabIndex = 0;
            this.textBoxEnterText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxEnterText_KeyUp);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(127, 76);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = DoughMonitor.Resources.ConstantStrings.OK;
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // descriptionLabel1
            // 
            this.descriptionLabel1.Location = new System.Drawing.Point(12, 6);
            this.descriptionLabel1.Name = "descriptionLabel1";
            this.descriptionLabel1.Size = new System.Drawing.Size(307, 18);
            this.descriptionLabel1.TabIndex = 2;
            this.descriptionLabel1.Text = DoughMonitor.Resources.ConstantStrings._MinusWithSpaces;
            this.descriptionLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // descriptionLabel2
            // 
            this.descriptionLabel2.Location = new System.Drawing.Point(12, 26);
            this.descriptionLabel2.Name = "descriptionLabel2";
            this.descriptionLabel2.Size = new System.Drawing.Size(307, 18);
            this.descriptionLabel2.TabIndex = 3;
            this.descriptionLabel2.Text = DoughMonitor.Resources.ConstantStrings._MinusWithSpaces;
            this.descriptionLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EnterTextForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 111);
            this.Controls.Add(this.descriptionLabel2);
            this.Controls.Add(this.descriptionLabel1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxEnterText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnterTextForm";
            this.Text = DoughMonitor.Resources.LocalisationStrings.EnterText;
            this.Load += new System.EventHandler(this.EnterTextForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxEnterText;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label descriptionLabel1;
        private System.Windows.Forms.Label descriptionLabel2;
    }
}
