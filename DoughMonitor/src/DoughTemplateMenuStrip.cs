/*
 * Builds one menu entry per dough template, with a drop-down offering view, edit, rename, copy and
 * delete actions that act on the template and its XML file. CreateNew constructs the item and then
 * runs Initialize, which builds the drop-down, hooks the click handlers, sets the caption and
 * subscribes to the template's ContentUpdated so the caption follows title changes. Rename and
 * delete move the XML file on disk. Delete first raises DeleteTemplateClick and starts the
 * template's deletion, then moves the file into a deleted subfolder. Save as only raises
 * SaveAsTemplateClick, with the template wrapped in TransferArgs, for a listener to handle.
 */
using System;
using System.Collections.Generic;

using DoughMonitor;
using DoughMonitor.Properties;
using DoughMonitor.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace DoughMonitor
{
    public class DoughTemplateMenuStrip : ToolStripMenuItem
    {
        /// <summary>
        /// Mirrors the last value given to ItemsEnabled; it starts true, matching menu items, which
        /// are enabled when created.
        /// </summary>
        private bool itemsEnabled = true;
        private DoughTemplate doughTemplate;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Private so callers go through CreateNew, which runs Initialize; an instance built
        /// without it would have no drop-down and a null TemplatesContext.
        /// </summary>
        private DoughTemplateMenuStrip(DoughTemplate template)
        {
            this.doughTemplate = template;
        }

        public static DoughTemplateMenuStrip CreateNew(DoughTemplate template)
        {
            var templateMenuStrip = new DoughTemplateMenuStrip(template);
            templateMenuStrip.Initialize();
            return templateMenuStrip;
        }

        /// <summary>
        /// Must run once after construction, because ItemsEnabled and every click handler read
        /// TemplatesContext, which is only set here.
        /// </summary>
        private void Initialize()
        {
            TemplatesContext = new TemplatesContextMenu();

            TemplatesContext.ViewTemplateItem.Click += ViewTemplateItem_Click;
            TemplatesContext.EditTemplateItem.Click += EditTemplateItem_Click;
            TemplatesContext.RenameTemplateItem.Click += RenameTemplateItem_Click;
            TemplatesContext.DeleteTemplateItem.Click += DeleteTemplateItem_Click;
            TemplatesContext.SaveAsTemplateItem.Click += SaveAsTemplateItem_Click;

            this.DropDown = TemplatesContext;
            this.Text = doughTemplate.Title;
            // Keeps the caption in step with title changes made anywhere that raises
            // ContentUpdated, not only renames from this menu.
            doughTemplate.ContentUpdated += Template_ContentUpdated;
        }

        /// <summary>
        /// Shows the configuration dialog read-only by switching its controls off for the modal
        /// call and back on after it returns. This lets the same dialog serve Edit with its
        /// controls enabled.
        /// </summary>
        private void ViewTemplateItem_Click(object sender, EventArgs e)
        {
            doughTemplate.ConfigControl.ControlsEnabled = false;
            doughTemplate.ConfigControl.ShowDialog();
            doughTemplate.ConfigControl.ControlsEnabled = true;
        }

        /**
        * Called when the context memu item "Save as Template" is clicked
        */
        private void SaveAsTemplateItem_Click(object sender, EventArgs e)
        {
            log.Debug("Save as Template Click");
            // The copy itself is left to the subscriber; with no subscriber the click does nothing
            // beyond logging.
            SaveAsTemplateClick?.Invoke(
                this,
                new DoughTemplate.TransferArgs(doughTemplate));
        }

        /**
        * Update title in the Template selection bar
        */
        private void Template_ContentUpdated(
            object sender,
            ContentUpdatedEventArgs e)
        {
            // Compares first, so the caption is only reassigned when the title really differs.
            if (this.Text != doughTemplate.Title)
            {
                this.Text = doughTemplate.Title;
            }
        }
        public TemplatesContextMenu TemplatesContext { get; set; }

        /// <summary>
        /// Called when the context menu item "Edit" is clicked
        /// </summary>
        private void EditTemplateItem_Click(object sender, EventArgs e)
        {
            doughTemplate.ConfigControl.ShowDialog();
        }

        /// <summary>
        /// Called when the context menu item "Rename" is clicked
        /// </summary>
        private void RenameTemplateItem_Click(object sender, EventArgs e)
        {
            // The prompt's first line joins the rename label with the current title, and the text
            // box starts filled with the current title.
            var renameForm = new EnterTextForm(
                LocalisationStrings.RenameTemplate + doughTemplate.Title,
                "",
                LocalisationStrings.RenameTemplate,
                doughTemplate.Title);

            if (renameForm.ShowDialog() == DialogResult.OK)
            {
                // An unchanged title skips all file work but still falls through to InitiateUpdate
                // and the caption refresh.
                if (doughTemplate.Title != renameForm.TextBoxText)
                {
                    // XmlFullFilename is read before and after Title is set, so the path tracks
                    // the title. Both paths are kept for the move.
                    string xmlOld = doughTemplate.XmlFullFilename;
                    string titleOld = doughTemplate.Title;

                    doughTemplate.Title = renameForm.TextBoxText;
                    string xmlNew = doughTemplate.XmlFullFilename;


                    // Only a file listed under the new name is another template's: on a
                    // case-insensitive file system a rename changing only letter case finds the
                    // template's own file under its old name.
                    if (Array.Exists(Directory.GetFiles(Path.GetDirectoryName(xmlNew), Path.GetFileName(xmlNew)),
                        file => Path.GetFileName(file) == Path.GetFileName(xmlNew)))
                    {
                        // A Yes answer deletes the existing file under the new name, because
                        // File.Move throws when its target already exists.
                        var result = MessageBox.Show(
                            LocalisationStrings.OverrideTemplateQuestion,
                            LocalisationStrings.OverrideTemplateTitle,
                            MessageBoxButtons.YesNo);

                        if (result == DialogResult.No)
                        {
                            // Restores the title so it again matches the file, which is still
                            // under the old name.
                            doughTemplate.Title = titleOld;
                            return;
                        }

                        File.Delete(xmlNew);
                    }

                    // The move happens before Save, and Save runs with Title already set to the
                    // new value.
                    File.Move(xmlOld, xmlNew);
                    doughTemplate.Save();
                }

                // Runs after any OK answer, whether or not the title changed, passing this item as
                // the source of the update.
                doughTemplate.InitiateUpdate(this);
                this.Text = doughTemplate.Title;
            }
        }

        /// <summary>
        /// Called when the context menu item "Delete" is clicked
        /// </summary>
        private void DeleteTemplateItem_Click(object sender, EventArgs e)
        {
            // Only Cancel aborts; OK goes on to delete.
            if (MessageBox.Show(
                LocalisationStrings.DeleteTemplateQuestion,
                LocalisationStrings.DeleteTemplate,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question)
            == DialogResult.Cancel)
            {
                return;
            }

            // Listeners and the template's own deletion run before the file is moved. If moving
            // the file then fails, they have already reacted.
            OnDeleteTemplateClick(e);

            // The file is kept in a deleted subfolder of the settings folder rather than erased.
            string deleteFolder = Path.Combine(
                Settings.Default.XmlSettingsFolder,
                "deleted");

            string deletedXmlFilePath = Path.Combine(deleteFolder, doughTemplate.XmlFileName);

            // CreateDirectory succeeds when the folder already exists, so repeated deletions reuse
            // it.
            Directory.CreateDirectory(deleteFolder);

            // An earlier deleted template with the same file name is replaced, so only the latest
            // copy is kept and the move does not fail on an existing target.
            if (File.Exists(deletedXmlFilePath))
            {
                File.Delete(deletedXmlFilePath);
            }

            File.Move(doughTemplate.XmlFullFilename, deletedXmlFilePath);
        }

        public event EventHandler DeleteTemplateClick;
        public event EventHandler<DoughTemplate.TransferArgs> SaveAsTemplateClick;

        /// <summary>
        /// Raises DeleteTemplateClick before calling InitiateDeletion, so subscribers see the
        /// template before its deletion starts.
        /// </summary>
        protected virtual void OnDeleteTemplateClick(EventArgs e)
        {
            log.Debug("Start template Delete");
            DeleteTemplateClick?.Invoke(this, e);
            doughTemplate.InitiateDeletion();
        }

        /// <summary>
        /// Turns Edit, Rename and Delete on or off together, while View and Save as stay usable, so
        /// a template can still be viewed or copied. It needs TemplatesContext, so it must not be
        /// set before Initialize has run.
        /// </summary>
        public bool ItemsEnabled {
            get
            {
                return itemsEnabled;
            }
            set
            {
                itemsEnabled = value;
                TemplatesContext.EditTemplateItem.Enabled = value;
                TemplatesContext.RenameTemplateItem.Enabled = value;
                TemplatesContext.DeleteTemplateItem.Enabled = value;
            }
        }

        /// <summary>
        /// Drop-down holding the actions in the order View, Edit, Rename, separator, Save as,
        /// separator, Delete. The items are exposed so the owning menu item can attach handlers and
        /// toggle them.
        /// </summary>
        public class TemplatesContextMenu : ContextMenuStrip
        {
            private readonly ToolStripSeparator separator;
            private readonly ToolStripSeparator separator2;

            public ToolStripMenuItem EditTemplateItem { get; private set; }
            public ToolStripMenuItem RenameTemplateItem { get; private set; }
            public ToolStripMenuItem DeleteTemplateItem { get; private set; }
            public ToolStripMenuItem SaveAsTemplateItem { get; private set; }
            public ToolStripMenuItem ViewTemplateItem { get; private set; }

            public TemplatesContextMenu()
            {
                EditTemplateItem = new ToolStripMenuItem()
                {
                    Image = Properties.Resources.pencil_16,
                    Name = "editTemplateMenuItem",
                    Size = new Size(180, 22),
                    Text = LocalisationStrings.Edit
                };

                RenameTemplateItem = new ToolStripMenuItem()
                {
                    Image = Properties.Resources.rename,
                    Name = "renameTemplateMenuItem",
                    Size = new Size(180, 22),
                    Text = LocalisationStrings.Rename
                };

                DeleteTemplateItem = new ToolStripMenuItem()
                {
                    Image = Properties.Resources.trash_16,
                    Name = "deleteTemplateMenuItem",
                    Size = new Size(180, 22),
                    Text = LocalisationStrings.Delete
                };

                SaveAsTemplateItem = new ToolStripMenuItem()
                {
                    Image = Properties.Resources.copy_16,
                    Name = "saveAsTemplateMenuItem",
                    Size = new Size(180, 22),
                    Text = LocalisationStrings.CopyIntoNewTemplate
                };

                ViewTemplateItem = new ToolStripMenuItem()
                {
                    Name = "ViewTemplateMenuItem",
                    Size = new Size(180, 22),
                    Text = LocalisationStrings.View
                };

                separator = new ToolStripSeparator()
                {
                    Name = "HeadInfoSeparator",
                    Size = new Size(177, 6)
                };

                separator2 = new ToolStripSeparator()
                {
                    Name = "HeadInfoSeparator",
                    Size = new Size(177, 6)
                };

                this.Items.AddRange(new ToolStripItem[]
                {
                    ViewTemplateItem,
                    EditTemplateItem,
                    RenameTemplateItem,
                    separator,
                    SaveAsTemplateItem,
                    separator2,
                    DeleteTemplateItem
                });

                

                this.Name = "TemplateContextMenu";

            }
        }


    }
}
