/*
 * Builds one head from a saved XML file and one registered template, then shows the head's info
 * control and a template selection control together on a form. It drives the template button and
 * the comment box and checks status, labels, the comment text and whether Start is enabled. It
 * then resets the head and chooses the template again, renames it and deletes it. The whole flow
 * runs on the test's own thread inside one shown form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DoughMonitor;
using DoughMonitor.Properties;
using Xunit;

namespace DoughMonitor.Tests
{
    /// <summary>
    /// Choosing a template on a head fills its panel; Start waits for a real comment.
    /// </summary>
    public class MethodSelectionJobTests
    {
        [Fact]
        public void ChoosingATemplateFillsThePanelAndACommentEnablesStart()
        {
            // Each run writes into a new, empty temp folder, so the head file saved below is the
            // only one there.
            Settings.Default.XmlSettingsFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            new HeadInfo() { SensorId = 17460, CustomName = "Kopf 4", LastSerialCom = "/dev/ttyUSB9" }.Save();
            // The head is read back from HeadInfo_17460.xml, named by its sensor id, rather than
            // used as constructed.
            var head = HeadInfo.InitializeFromXml(Path.Combine(Settings.Default.XmlSettingsFolder, "HeadInfo_17460.xml"), null);
            var template = new DoughTemplate(true) { Title = "Rye Sour", MeasurementDuration = 90 };
            // AvailableTemplates is static; clearing it leaves just this template, so the panel
            // has one button and Single succeeds.
            DoughMonitorGui.AvailableTemplates.Clear();
            DoughMonitorGui.AvailableTemplates.Add(template.Title, template);
            var selection = new MethodSelectionControl(head);
            head.MethodSelectionControl = selection;

            using (var form = new Form())
            {
                form.Controls.Add(head.HeadInfoControl);
                form.Controls.Add(selection);
                selection.Top = 120;
                form.Show();
                // The buttons sit inside the selection control's first child, not on the control
                // itself.
                var templateButton = selection.Controls[0].Controls.OfType<Button>().Single();
                var start = head.HeadInfoControl.Controls.Find("buttonStart", true)[0];
                var comment = head.HeadInfoControl.Controls.Find("textBoxComment", true)[0];
                Assert.Equal("Rye Sour", templateButton.Text);

                templateButton.PerformClick();

                Assert.Same(template, selection.SelectedTemplate);
                Assert.Equal(HeadStatus.MethodSelected, head.Status);
                Assert.Equal("Rye Sour", head.HeadInfoControl.Controls.Find("labelTemplate", true)[0].Text);
                Assert.Contains("90", head.HeadInfoControl.Controls.Find("labelDuration", true)[0].Text);
                Assert.True(comment.Enabled);
                Assert.False(start.Enabled);

                // The placeholder text counts as no comment, so Start stays disabled.
                comment.Text = "Please Enter Comment";
                Assert.False(start.Enabled);
                comment.Text = "batch 7";
                Assert.True(start.Enabled);
                Assert.Equal("batch 7", head.Comment);

                // After Reset the template chosen again shows the placeholder, not the last run's
                // comment, and Start waits for a new one. The row of this unconnected head hid
                // itself on the update; a connected head's stays.
                head.HeadInfoControl.Reset();
                // PerformClick does nothing on a hidden button, so the row is shown again first.
                selection.Visible = true;
                templateButton.PerformClick();
                Assert.Equal("Please Enter Comment", comment.Text);
                Assert.False(start.Enabled);
                comment.Text = "batch 8";
                Assert.True(start.Enabled);
                // A comment of only whitespace disables Start again.
                comment.Text = " ";
                Assert.False(start.Enabled);

                // A renamed template renames its button; a deleted one loses it.
                template.Title = "Rye";
                template.InitiateUpdate(this);
                Assert.Equal("Rye", templateButton.Text);
                template.InitiateDeletion();
                Assert.Empty(selection.Controls[0].Controls);
                Assert.Null(selection.SelectedTemplate);
            }
        }
    }
}
