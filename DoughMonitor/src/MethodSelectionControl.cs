/*
 * Offers a row of template buttons for one head and remembers which one was picked. Each button
 * carries its template in Tag. A click sets SelectedTemplate, highlights that button and tells the
 * head's control. Each template's own events keep its button's text and tooltip current, or remove
 * the button when the template is deleted. ItemsEnabled switches every button at once and also
 * fixes the state of buttons added later.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvteRex.Extensions;

namespace DoughMonitor
{
    /// <summary>
    /// The template choice of one head: one button per template, in the row beside the head's
    /// panel. The buttons follow renamed and deleted templates.
    /// </summary>
    public class MethodSelectionControl : UserControl
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly HeadInfo headInfo;
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel()
        {
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            WrapContents = false,
            Margin = new Padding(0)
        };
        /// <summary>
        /// Kept apart from the buttons, so AddTemplate creates new buttons in the current enabled
        /// state.
        /// </summary>
        private bool itemsEnabled = true;

        public MethodSelectionControl(HeadInfo headInfo)
        {
            this.headInfo = headInfo;
            // Buttons 94 high with margins 3 give the 100 of a head panel, so the rows line up.
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            MinimumSize = new Size(10, 100);
            Controls.Add(panel);
            // Starts with every template known at construction; later templates arrive through
            // AddTemplate.
            foreach (var template in DoughMonitorGui.AvailableTemplates.Values)
            {
                AddTemplate(template);
            }
            headInfo.ContentUpdated += HeadInfo_ContentUpdated;
        }

        /// <summary>
        /// Null until a button is clicked, and null again after Reset or after the chosen template
        /// is deleted.
        /// </summary>
        public DoughTemplate SelectedTemplate { get; private set; }

        public bool ItemsEnabled
        {
            get { return itemsEnabled; }
            set
            {
                // The field is written at once on the calling thread; only the button writes are
                // marshalled.
                itemsEnabled = value;
                this.InvokeIfRequired(c =>
                {
                    foreach (Control button in panel.Controls)
                        button.Enabled = value;
                });
            }
        }

        public void AddTemplate(DoughTemplate template)
        {
            var button = new Button()
            {
                Text = template.Title,
                Tag = template,
                Size = new Size(110, 94),
                Enabled = itemsEnabled,
                UseVisualStyleBackColor = false,
                BackColor = SystemColors.Control
            };
            template.PropertiesToolTip?.SetToolTip(button, template.ToolTipText);
            button.Click += Button_Click;
            panel.Controls.Add(button);
            // Both subscriptions are undone in Template_Delete, so a deleted template no longer
            // calls into this control.
            template.ContentUpdated += Template_ContentUpdated;
            template.Delete += Template_Delete;
        }

        public void Reset()
        {
            SelectedTemplate = null;
            Highlight(null);
        }

        /// <summary>
        /// Matches the template by reference on Tag and returns null once its button is gone.
        /// </summary>
        private Button ButtonOf(DoughTemplate template) =>
            panel.Controls.OfType<Button>().FirstOrDefault(b => b.Tag == template);

        private void Highlight(Button selected)
        {
            foreach (Control button in panel.Controls)
                button.BackColor = button == selected ? DoughMonitorGui.ColorRunning : SystemColors.Control;
        }

        private void Button_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            SelectedTemplate = (DoughTemplate)button.Tag;
            log.Debug(headInfo.CustomName + " selects " + SelectedTemplate.Title);
            Highlight(button);
            // Called after SelectedTemplate is set, so the new choice is already in place when the
            // head's control runs.
            headInfo.HeadInfoControl.SelectMethod();
        }

        private void Template_ContentUpdated(object sender, ContentUpdatedEventArgs e)
        {
            var template = (DoughTemplate)sender;
            var button = ButtonOf(template);
            // Returns quietly for a template whose button was already removed.
            if (button == null)
                return;
            button.Text = template.Title;
            template.PropertiesToolTip?.SetToolTip(button, template.ToolTipText);
        }

        private void Template_Delete(object sender, EventArgs e)
        {
            var template = (DoughTemplate)sender;
            template.ContentUpdated -= Template_ContentUpdated;
            template.Delete -= Template_Delete;
            // Clears the choice so nothing keeps using a deleted template; the highlight
            // disappears with the removed button.
            if (SelectedTemplate == template)
                SelectedTemplate = null;
            var button = ButtonOf(template);
            if (button != null)
            {
                panel.Controls.Remove(button);
                // Removing a control from its parent does not dispose it, so the button is
                // disposed here.
                button.Dispose();
            }
        }

        /// <summary>
        /// Hidden together with the head's panel (inactive and not shown always).
        /// </summary>
        private void HeadInfo_ContentUpdated(object sender, ContentUpdatedEventArgs e)
        {
            // The row stays visible while the head is connected or pinned to show always.
            this.InvokeIfRequired(c => c.Visible = headInfo.ComIsActive || headInfo.ShowAlways);
        }
    }
}
