/*
 * Lets the user edit eight of the user settings in a two-column table of captions and editors. The
 * constructor builds all rows first and then loads the current values into them. Only the OK
 * button's Click handler writes the values back, creates the named folders and saves. Cancel
 * leaves Settings.Default untouched.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DoughMonitor.Properties;

namespace DoughMonitor
{
    /// <summary>
    /// Edits the settings a user sets and saves them on OK.
    /// </summary>
    public class OptionsForm : Form
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
        private readonly TextBox textStandardOutputFolder = new TextBox();
        private readonly TextBox textReportFolder = new TextBox();
        private readonly TextBox textXmlSettingsFolder = new TextBox();
        private readonly TextBox textProtocolFile = new TextBox();
        /// <summary>
        /// Limits the factor to 0.01–100 in steps of 0.05, so a factor of zero or below cannot be
        /// entered.
        /// </summary>
        private readonly NumericUpDown numericVolumeFactor = new NumericUpDown { DecimalPlaces = 2, Increment = 0.05M, Minimum = 0.01M, Maximum = 100 };
        private readonly CheckBox checkBlockMeasurementOnError = new CheckBox { Text = "Block a start on calibration, inspection and concentration errors", AutoSize = true };
        private readonly CheckBox checkDelayReportCreation = new CheckBox { Text = "No report for runs shorter than the summary interval", AutoSize = true };
        private readonly CheckBox checkShowAdditionalCharts = new CheckBox { Text = "Show the Flow, Pressure, Temp and CO2 charts at start", AutoSize = true };

        public OptionsForm()
        {
            Text = "Options";
            Width = 640;
            Height = 330;
            AddRow("Output folder", textStandardOutputFolder);
            AddRow("Report folder", textReportFolder);
            AddRow("Settings folder", textXmlSettingsFolder);
            AddRow("Protocol file", textProtocolFile);
            AddRow("Volume factor", numericVolumeFactor);
            AddRow("", checkBlockMeasurementOnError);
            AddRow("", checkDelayReportCreation);
            AddRow("", checkShowAdditionalCharts);
            var buttonOk = new Button { Text = Resources.ConstantStrings.OK, DialogResult = DialogResult.OK };
            var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // Right-to-left flow puts the first control added, Cancel, at the right edge, with OK
            // to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOk);
            Controls.Add(table);
            Controls.Add(buttons);
            // Enter triggers OK and Escape triggers Cancel.
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            buttonOk.Click += ButtonOk_Click;

            var settings = Settings.Default;
            textStandardOutputFolder.Text = settings.StandardOutputFolder;
            textReportFolder.Text = settings.ReportFolder;
            textXmlSettingsFolder.Text = settings.XmlSettingsFolder;
            textProtocolFile.Text = settings.ProtocolFile;
            // The stored factor must lie within 0.01–100, because NumericUpDown throws when Value
            // is set outside its range.
            numericVolumeFactor.Value = (decimal)settings.VolumeFactor;
            checkBlockMeasurementOnError.Checked = settings.BlockMeasurementOnError;
            checkDelayReportCreation.Checked = settings.DelayReportCreation;
            checkShowAdditionalCharts.Checked = settings.ShowAdditionalCharts;
        }

        private void AddRow(string label, Control control)
        {
            // Text boxes get a fixed width to fit folder paths; other editors keep their default
            // width.
            if (control is TextBox)
                control.Width = 460;
            // With two columns, each row is this caption followed by the control. An empty caption
            // keeps a check box in the second column.
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            var settings = Settings.Default;
            settings.StandardOutputFolder = textStandardOutputFolder.Text;
            settings.ReportFolder = textReportFolder.Text;
            settings.XmlSettingsFolder = textXmlSettingsFolder.Text;
            settings.ProtocolFile = textProtocolFile.Text;
            // Converts the decimal back to double, the setting's type.
            settings.VolumeFactor = (double)numericVolumeFactor.Value;
            settings.BlockMeasurementOnError = checkBlockMeasurementOnError.Checked;
            settings.DelayReportCreation = checkDelayReportCreation.Checked;
            settings.ShowAdditionalCharts = checkShowAdditionalCharts.Checked;
            // Only the three folders are created here; the protocol file's folder is created when
            // a report is written. Empty entries are skipped, because CreateDirectory rejects an
            // empty path.
            foreach (var folder in new[] { settings.StandardOutputFolder, settings.ReportFolder, settings.XmlSettingsFolder })
            {
                if (!String.IsNullOrEmpty(folder))
                    Directory.CreateDirectory(folder);
            }
            // Save runs last, so a folder that cannot be created throws before anything is
            // persisted. The new values still stand in Settings.Default for this session.
            settings.Save();
        }
    }
}
