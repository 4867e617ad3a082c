/*
 * Shows the latest values of one run in a group box: a bold elapsed-time label, then a caption and
 * a value label for each ActiveSeries value, in enum order. The group box caption always follows
 * the control's Text. UpdateWithOutput rewrites the time and every value label from one output.
 * The "<<" button only raises HideDetails for whoever hosts the control.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EvteRex.Extensions;
using DoughMonitor.Resources;

namespace DoughMonitor
{
    /// <summary>
    /// The current values of one run; Text is the caption (head and template).
    /// </summary>
    public class CurrentDataControl : UserControl
    {
        private readonly GroupBox groupBox = new GroupBox { Dock = DockStyle.Fill, Text = LocalisationStrings.CurrentValues };
        private readonly Label labelTime = new Label { AutoSize = true, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        /// <summary>
        /// Holds one value label per ActiveSeries value, indexed by the value's integer. The length
        /// is the count of enum values, so the enum's values must run from 0 without gaps.
        /// </summary>
        private readonly Label[] valueLabels = new Label[Enum.GetValues(typeof(ActiveSeries)).Length];

        public CurrentDataControl()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, AutoScroll = true };
            table.Controls.Add(labelTime);
            foreach (ActiveSeries series in Enum.GetValues(typeof(ActiveSeries)))
            {
                table.Controls.Add(new Label { AutoSize = true, Text = RaisingPowerProbe.Output.Caption(series), Margin = new Padding(3, 8, 3, 0) });
                // Each value label is stored in valueLabels as it is added, so UpdateWithOutput
                // can find it by series. It shows "-" until the first output arrives.
                table.Controls.Add(valueLabels[(int)series] = new Label { AutoSize = true, Font = DoughMonitorGui.MonospaceFont10Bold, Text = "-" });
            }
            var buttonHide = new Button { Text = "<<", Dock = DockStyle.Bottom };
            buttonHide.Click += (s, e) => HideDetails?.Invoke(this, EventArgs.Empty);
            groupBox.Controls.Add(table);
            groupBox.Controls.Add(buttonHide);
            Controls.Add(groupBox);
            Size = new Size(205, 409);
        }

        public event EventHandler HideDetails;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Mirrors Text into the group box caption, so callers set the caption through Text.
            groupBox.Text = Text;
        }

        /// <summary>Called on the reading threads; the labels are written on the UI thread.</summary>
        public void UpdateWithOutput(RaisingPowerProbe.Output output)
        {
            this.InvokeIfRequired(c =>
            {
                // Minutes are floored and the seconds come from the TimeSpan's Seconds component.
                // For example, 125.5 s gives 2 minutes and 5 seconds.
                labelTime.Text = string.Format(LocalisationStrings.TotalMinutesFormat, Math.Floor(output.TimeSinceStart.TotalMinutes), output.TimeSinceStart.Seconds);
                // Each value is written with two decimals in the current culture, so 3.14159 shows
                // as 3.14 or 3,14.
                foreach (ActiveSeries series in Enum.GetValues(typeof(ActiveSeries)))
                    valueLabels[(int)series].Text = output[series].ToString("F2", CultureInfo.CurrentCulture);
            });
        }
    }
}
