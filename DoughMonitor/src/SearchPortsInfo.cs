/*
 * Shows the progress of a search over serial ports in a fixed dialog that stays centred on its
 * owner form. Load hooks the owner's LocationChanged event and positions the dialog, each owner
 * move repeats the same centring, and Dispose removes the hook. ShowProgress takes one
 * TransferInfo report, from any thread, and routes the label and progress bar updates through
 * InvokeIfRequired. An ID of zero leaves the last-valid labels unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvteRex.Extensions;

namespace DoughMonitor {
    public class SearchPortsInfo : Form {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private Label LabelCurrentPort;
        private Label label4;
        private Label LabelLastPort;
        private Label label6;
        private Label LabelLastID;
        private Label LabelLastValidID;
        private Label label9;
        private Label LabelLastValidPort;
        private Label label11;
        private ProgressBar ProgressBarSearchPorts;

        public SearchPortsInfo() {
            InitializeComponent();
        }
        private void SearchPortsInfo_Load(object sender, EventArgs e) {
            // Owner must be set before Load, as when shown with an owner, or this throws.
            Owner.LocationChanged += new EventHandler(Location_Changed);
            this.Location = Owner.Location;
            // Offsets from the owner's outer corner by its client size: an 800-wide client and a
            // 300-wide dialog give Left += 400 - 150 = 250.
            this.Left += (Owner.ClientSize.Width / 2) - (Width / 2);
            this.Top += (Owner.ClientSize.Height / 2) - (Height / 2);
            // Update repaints any invalidated areas at once, rather than waiting for the next
            // paint message, so the moved dialog is drawn in its new place.
            Update();
        }
        private void Location_Changed(object sender, EventArgs e) {
            // The handler can still fire after Owner is cleared; the dialog then stays put.
            if (Owner == null) {
                return;
            }
            this.Location = Owner.Location;
            this.Left += (Owner.ClientSize.Width / 2) - (Width / 2);
            this.Top += (Owner.ClientSize.Height / 2) - (Height / 2);
        }

        /// <summary>
        /// Shows one searched port; may be called from any thread.
        /// </summary>
        public void ShowProgress(TransferInfo info) {
            // The values are copied into locals on the calling thread, so the delegate shows this
            // call's numbers even if the caller changes or reuses info afterwards.
            int max = info.MaxPorts, number = info.CurrentPortNumber, id = info.LastID;
            string current = info.CurrentPort, last = info.LastPort;
            this.InvokeIfRequired(f => {
                LabelCurrentPort.Text = current;
                LabelLastPort.Text = last;
                LabelLastID.Text = id.ToString();
                // Zero counts as no ID found on that port. After COM3 with ID 5 and then COM4 with
                // ID 0, the last labels show COM4 and 0, while the last-valid labels still show
                // COM3 and 5.
                if (id != 0) {
                    LabelLastValidPort.Text = last;
                    LabelLastValidID.Text = id.ToString();
                }
                ProgressBarSearchPorts.Maximum = max;
                // Value must lie between Minimum (0 here) and Maximum, so a CurrentPortNumber
                // below zero or above MaxPorts makes this assignment throw. Maximum is set first
                // so the range can grow before Value is set.
                ProgressBarSearchPorts.Value = number;
            });
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The owner outlives this dialog, which is made anew for each search.
            if (disposing && Owner != null) {
                Owner.LocationChanged -= Location_Changed;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchPortsInfo));
            this.label1 = new Label();
            this.label2 = new Label();
            this.LabelCurrentPort = new Label();
            this.label4 = new Label();
            this.LabelLastPort = new Label();
            this.label6 = new Label();
            this.LabelLastID = new Label();
            this.LabelLastValidID = new Label();
            this.label9 = new Label();
            this.LabelLastValidPort = new Label();
            this.label11 = new Label();
            this.ProgressBarSearchPorts = new ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(31, 88);
            this.label1.Name = "label1";
            this.label1.Size = new Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Current Port: ";
            // 
            // label2
            // 
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(260, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "Search for Sensors on ComPorts";
            this.label2.TextAlign = ContentAlignment.TopCenter;
            // 
            // LabelCurrentPort
            // 
            this.LabelCurrentPort.AutoSize = true;
            this.LabelCurrentPort.Location = new Point(106, 88);
            this.LabelCurrentPort.Name = "LabelCurrentPort";
            this.LabelCurrentPort.Size = new Size(55, 13);
            this.LabelCurrentPort.TabIndex = 2;
            this.LabelCurrentPort.Text = "Searching";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(48, 113);
            this.label4.Name = "label4";
            this.label4.Size = new Size(52, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Last Port:";
            // 
            // LabelLastPort
            // 
            this.LabelLastPort.AutoSize = true;
            this.LabelLastPort.Location = new Point(106, 113);
            this.LabelLastPort.Name = "LabelLastPort";
            this.LabelLastPort.Size = new Size(55, 13);
            this.LabelLastPort.TabIndex = 4;
            this.LabelLastPort.Text = "________";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(182, 113);
            this.label6.Name = "label6";
            this.label6.Size = new Size(21, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "ID:";
            // 
            // LabelLastID
            // 
            this.LabelLastID.AutoSize = true;
            this.LabelLastID.Location = new Point(209, 113);
            this.LabelLastID.Name = "LabelLastID";
            this.LabelLastID.Size = new Size(13, 13);
            this.LabelLastID.TabIndex = 6;
            this.LabelLastID.Text = DoughMonitor.Resources.ConstantStrings.Zero;
            // 
            // LabelLastValidID
            // 
            this.LabelLastValidID.AutoSize = true;
            this.LabelLastValidID.Location = new Point(209, 138);
            this.LabelLastValidID.Name = "LabelLastValidID";
            this.LabelLastValidID.Size = new Size(13, 13);
            this.LabelLastValidID.TabIndex = 10;
            this.LabelLastValidID.Text = DoughMonitor.Resources.ConstantStrings.Zero;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(182, 138);
            this.label9.Name = "label9";
            this.label9.Size = new Size(21, 13);
            this.label9.TabIndex = 9;
            this.label9.Text = "ID:";
            // 
            // LabelLastValidPort
            // 
            this.LabelLastValidPort.AutoSize = true;
            this.LabelLastValidPort.Location = new Point(106, 138);
            this.LabelLastValidPort.Name = "LabelLastValidPort";
            this.LabelLastValidPort.Size = new Size(55, 13);
            this.LabelLastValidPort.TabIndex = 8;
            this.LabelLastValidPort.Text = "________";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(22, 138);
            this.label11.Name = "label11";
            this.label11.Size = new Size(78, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "Last Valid Port:";
            // 
            // ProgressBarSearchPorts
            // 
            this.ProgressBarSearchPorts.Location = new Point(12, 31);
            this.ProgressBarSearchPorts.MarqueeAnimationSpeed = 40;
            this.ProgressBarSearchPorts.Name = "ProgressBarSearchPorts";
            this.ProgressBarSearchPorts.Size = new Size(260, 23);
            this.ProgressBarSearchPorts.Style = ProgressBarStyle.Marquee;
            this.ProgressBarSearchPorts.TabIndex = 11;
            // 
            // SearchPortsInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 61);
            this.ControlBox = false;
            this.Controls.Add(this.ProgressBarSearchPorts);
            this.Controls.Add(this.LabelLastValidID);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.LabelLastValidPort);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.LabelLastID);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.LabelLastPort);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.LabelCurrentPort);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchPortsInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Search Ports Information";
            this.Load += new EventHandler(this.SearchPortsInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Carries one progress report to ShowProgress; a LastID of zero means LastPort gave no ID.
        /// </summary>
        public class TransferInfo {
            public int MaxPorts { get; set; }
            public int CurrentPortNumber { get; set; }
            public string CurrentPort { get; set; }
            public string LastPort { get; set; }
            public int LastID { get; set; }
        }
    }
}
