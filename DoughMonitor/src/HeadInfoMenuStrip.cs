/*
 * Builds the menu entry for one head and keeps it in step with that head. The constructor wires
 * the drop-down's items, subscribes to the head's ContentUpdated and paints the entry once.
 * Reconnect, rename and configuration are handled entirely here. The two start items are only
 * passed on as events carrying the head. Delete raises its event and then moves the head's
 * settings file aside. Every content update, from whatever thread, ends in UpdateMenuRunningMode,
 * which derives text, colour, pin image and enabled items from the head's flags.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DoughMonitor.Properties;
using DoughMonitor.Resources;

namespace DoughMonitor
{
    /// <summary>
    /// Menu entry for one head ("name - port - id", coloured by its state). Its drop-down offers
    /// reconnect, rename, configuration, both calibrations and delete.
    /// </summary>
    public class HeadInfoMenuStrip : ToolStripMenuItem
    {
        private readonly HeadInfo headInfo;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The start lambdas capture the headInfo parameter, so each event carries this entry's
        /// head. The final UpdateMenuRunningMode call gives the entry its text and colour before
        /// any update arrives.
        /// </summary>
        internal HeadInfoMenuStrip(HeadInfo headInfo)
        {
            this.headInfo = headInfo;
            HeadInfoContext.ReConnectMenuItem.Click += ReConnectMenuItem_Click;
            HeadInfoContext.RenameMenuItem.Click += RenameMenuItem_Click;
            HeadInfoContext.ConfigurationMenuItem.Click += ConfigurationMenuItem_Click;
            HeadInfoContext.StartOnePointMenuItem.Click += (s, e) => StartOnePointClick?.Invoke(this, new HeadInfo.TransferArgs(headInfo));
            HeadInfoContext.StartInspectionMenuItem.Click += (s, e) => StartInspectionClick?.Invoke(this, new HeadInfo.TransferArgs(headInfo));
            HeadInfoContext.DeleteMenuItem.Click += DeleteMenuItem_Click;
            DropDown = HeadInfoContext;
            headInfo.ContentUpdated += HeadInfo_ContentUpdated;
            UpdateMenuRunningMode();
        }

        /// <summary>
        /// The initialiser runs before the constructor body, so the constructor can already attach
        /// handlers to the items.
        /// </summary>
        public HeadInfoContextMenu HeadInfoContext { get; } = new HeadInfoContextMenu();

        public event EventHandler<HeadInfo.TransferArgs> DeleteHeadInfoClick;
        public event EventHandler<HeadInfo.TransferArgs> StartInspectionClick;
        public event EventHandler<HeadInfo.TransferArgs> StartOnePointClick;

        /// <summary>
        /// Refreshes the entry text and colour and enables the items by the head's state: nothing
        /// but the configuration while it measures or calibrates, the calibrations only while it
        /// is connected, the inspection only with a selected template.
        /// </summary>
        public void UpdateMenuRunningMode()
        {
            bool running = headInfo.IsBusy;
            // ready means connected and idle, and it gates both start items.
            bool ready = headInfo.ComIsActive && !running;
            Text = $"{headInfo.CustomName}{ConstantStrings._MinusWithSpaces}{headInfo.LastSerialCom}{ConstantStrings._MinusWithSpaces}{headInfo.SensorId}";
            // The first matching state wins. A busy head shows as running even after losing its
            // connection, and a lost connection outranks an active one.
            BackColor = running ? DoughMonitorGui.ColorRunning
                : headInfo.HasLostConnection ? DoughMonitorGui.ColorError
                : headInfo.ComIsActive ? SystemColors.Control
                : DoughMonitorGui.ColorDisabled;
            Image = headInfo.ShowAlways ? Properties.Resources.pin_3_16 : null;
            // Reconnect, rename and delete are blocked only while the head is busy, so they stay
            // usable on a disconnected head.
            HeadInfoContext.ReConnectMenuItem.Enabled = !running;
            HeadInfoContext.RenameMenuItem.Enabled = !running;
            HeadInfoContext.StartOnePointMenuItem.Enabled = ready;
            // Inspection also needs a template chosen in the head's control. Without one, the item
            // stays disabled and its tooltip says why.
            HeadInfoContext.StartInspectionMenuItem.Enabled = ready && headInfo.HeadInfoControl.DoughTemplate != null;
            HeadInfoContext.DeleteMenuItem.Enabled = !running;
        }

        private void HeadInfo_ContentUpdated(object sender, ContentUpdatedEventArgs e)
        {
            // Heads also report from serial and timer threads; the menu belongs to the UI thread.
            var owner = Owner;
            // Owner is read once into a local, so the check and the BeginInvoke use the same
            // strip. BeginInvoke queues the update without blocking the reporting thread. With no
            // owner yet, the update runs directly.
            if (owner != null && owner.InvokeRequired)
                owner.BeginInvoke((MethodInvoker)UpdateMenuRunningMode);
            else
                UpdateMenuRunningMode();
        }

        private async void ReConnectMenuItem_Click(object sender, EventArgs e)
        {
            log.Debug("ReConnect " + headInfo.CustomName + " on " + headInfo.LastSerialCom);
            // RequestSysInfo runs only after Connect has completed, so the request goes over the
            // new connection.
            await headInfo.Connect(headInfo.LastSerialCom);
            headInfo.RequestSysInfo();
        }

        private void RenameMenuItem_Click(object sender, EventArgs e)
        {
            using (var form = new EnterTextForm(LocalisationStrings.CustomHeadName, "", LocalisationStrings.Rename, headInfo.CustomName))
            {
                // A cancelled dialog or a blank name leaves the head unchanged. Otherwise the name
                // is saved and InitiateUpdate is called with this entry as the initiator.
                if (form.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(form.TextBoxText))
                {
                    headInfo.CustomName = form.TextBoxText;
                    headInfo.Save();
                    headInfo.InitiateUpdate(this);
                }
            }
        }

        /// <summary>
        /// Shows the head's configuration in a dialog that its OK button closes. Colour and
        /// show-always are saved by the control itself.
        /// </summary>
        private void ConfigurationMenuItem_Click(object sender, EventArgs e)
        {
            using (var form = new Form()
            {
                Text = headInfo.CustomName,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent
            })
            {
                var configurationControl = new HeadConfigurationControl(headInfo);
                // The bare form has no buttons of its own, so the control's OK button closes it.
                configurationControl.ButtonOKClick += (s, a) => form.Close();
                // The expert options change the control's height.
                configurationControl.SizeChanged += (s, a) => form.ClientSize = configurationControl.Size;
                form.Controls.Add(configurationControl);
                // The form is sized once before showing; the SizeChanged handler keeps it matched
                // afterwards.
                form.ClientSize = configurationControl.Size;
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Like a deleted template, the head's file is kept in the "deleted" folder.
        /// </summary>
        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            // Cancel returns before anything changes; OK goes on to notify listeners and move the
            // file.
            if (MessageBox.Show(
                LocalisationStrings.Delete + " " + Text + "?",
                LocalisationStrings.Delete,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question)
            == DialogResult.Cancel)
            {
                return;
            }

            log.Debug("Delete head " + headInfo.SensorId);
            // Listeners are told first, while the settings file is still in place, and the file is
            // moved afterwards.
            DeleteHeadInfoClick?.Invoke(this, new HeadInfo.TransferArgs(headInfo));

            // The deleted folder sits inside the settings folder from the user settings.
            // CreateDirectory does nothing if the folder already exists.
            string deleteFolder = Path.Combine(Settings.Default.XmlSettingsFolder, "deleted");
            string deletedXmlFilePath = Path.Combine(deleteFolder, Path.GetFileName(headInfo.XmlFullFilename));
            Directory.CreateDirectory(deleteFolder);
            // The file keeps its name in the deleted folder. An older file of that name is removed
            // first, because File.Move fails when the target exists.
            if (File.Exists(deletedXmlFilePath))
            {
                File.Delete(deletedXmlFilePath);
            }
            File.Move(headInfo.XmlFullFilename, deletedXmlFilePath);
        }

        public class HeadInfoContextMenu : ContextMenuStrip
        {
            /// <summary>
            /// The items are exposed as properties so the owning entry can attach handlers and
            /// switch them on and off.
            /// </summary>
            public ToolStripMenuItem ReConnectMenuItem { get; } = new ToolStripMenuItem("ReConnect", Properties.Resources.refresh_16);
            public ToolStripMenuItem RenameMenuItem { get; } = new ToolStripMenuItem(LocalisationStrings.Rename, Properties.Resources.rename);
            public ToolStripMenuItem ConfigurationMenuItem { get; } = new ToolStripMenuItem("Configuration", Properties.Resources.services_16);
            public ToolStripMenuItem StartOnePointMenuItem { get; } = new ToolStripMenuItem("1Point", Properties.Resources.sensor_16);
            public ToolStripMenuItem StartInspectionMenuItem { get; } = new ToolStripMenuItem("Volume Inspection", Properties.Resources.fantasy_16)
            {
                ToolTipText = "Available after Selection of a Template"
            };
            public ToolStripMenuItem DeleteMenuItem { get; } = new ToolStripMenuItem(LocalisationStrings.Delete, Properties.Resources.trash_16);

            public HeadInfoContextMenu()
            {
                // The array order is the on-screen order of the drop-down, as in the designer's
                // mock-up HeadMenuStrip.
                Items.AddRange(new ToolStripItem[]
                {
                    ReConnectMenuItem,
                    RenameMenuItem,
                    ConfigurationMenuItem,
                    new ToolStripSeparator(),
                    StartOnePointMenuItem,
                    StartInspectionMenuItem,
                    new ToolStripSeparator(),
                    DeleteMenuItem
                });
                Name = "HeadInfoContextMenu";
            }
        }
    }
}
