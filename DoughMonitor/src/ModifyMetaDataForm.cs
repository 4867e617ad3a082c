using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace DoughMonitor
{
    /// <summary>
    /// Adds entries to and removes entries from a metadata list. StringCollection holds the
    /// edited list after OK; the list handed in stays unchanged.
    /// </summary>
    public class ModifyMetaDataForm : Form
    {
        private readonly ListBox listBox = new ListBox { Dock = DockStyle.Fill };
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Top };

        /// <summary>
        /// MethodSetupControl's noSelection and NewOrEditText entries, which its combo boxes add
        /// after every list; a list entry with either text would repeat a key.
        /// </summary>
        private static readonly string[] placeholderTexts = { "-------", "< New > Or < Edit >" };

        public Collection<string> StringCollection { get; private set; }

        public ModifyMetaDataForm(Collection<string> stringCollection)
        {
            Text = "< New > Or < Edit >";
            Width = 360;
            Height = 320;
            StartPosition = FormStartPosition.CenterParent;
            listBox.Items.AddRange(stringCollection.Cast<object>().ToArray());
            var buttonAdd = new Button { Text = "Add" };
            var buttonRemove = new Button { Text = "Remove" };
            var buttonOk = new Button { Text = Resources.ConstantStrings.OK, DialogResult = DialogResult.OK };
            var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35 };
            buttons.Controls.AddRange(new Control[] { buttonAdd, buttonRemove, buttonOk, buttonCancel });
            Controls.Add(listBox);
            Controls.Add(textBox);
            Controls.Add(buttons);
            CancelButton = buttonCancel;

            buttonAdd.Click += (s, e) =>
            {
                var entry = textBox.Text.Trim();
                if (entry.Length > 0 && !listBox.Items.Contains(entry) && !placeholderTexts.Contains(entry))
                    listBox.Items.Add(entry);
                textBox.Clear();
            };
            buttonRemove.Click += (s, e) =>
            {
                // A list keeps at least one entry: the template editor selects its first one.
                if (listBox.SelectedItem != null && listBox.Items.Count > 1)
                    listBox.Items.Remove(listBox.SelectedItem);
            };
            buttonOk.Click += (s, e) => StringCollection = new Collection<string>(listBox.Items.Cast<string>().ToList());
            StringCollection = stringCollection;
        }
    }
}
