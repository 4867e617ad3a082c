/*
 * Covers start-up work, template files, metadata lists, options and two helpers, using the shared
 * window. Templates live as DoughTemplate_<title>.xml in XmlSettingsFolder. The tests create,
 * copy, rename, view, delete and reload them through the real menu handlers and context items,
 * answering each dialog as it opens, and check the file on disk after each step. Settings.Default
 * is process-wide, so values a test changes are put back before it ends. The last two tests check
 * the TabPage SetVisibility extension and AsyncAutoResetEvent on their own.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DoughMonitor.Properties;
using EvteRex.Extensions;
using Xunit;
using static DoughMonitor.Tests.Dialogs;

namespace DoughMonitor.Tests
{
    [Collection("Gui")]
    public class TemplateAndOptionsTests
    {
        private readonly DoughMonitorGui gui;
        /// <summary>
        /// Template files are looked up in this folder, and FileOf builds their names from a title.
        /// </summary>
        private static string Folder => Settings.Default.XmlSettingsFolder;

        public TemplateAndOptionsTests(GuiFixture fixture)
        {
            gui = fixture.Gui;
        }

        [Fact]
        public void Start_CreatesTheFoldersAndTheStandardTemplate_AndReadsTheArguments()
        {
            OnUiThread(() =>
            {
                Assert.True(Directory.Exists(Settings.Default.ReportFolder));
                Assert.EndsWith(".csv", Settings.Default.ProtocolFile);
                Assert.True(File.Exists(Path.Combine(Folder, "DoughTemplate_Standard Start.xml")));
                Assert.Contains("Standard Start", DoughMonitorGui.AvailableTemplates.Keys);

                // Program's argument readers are private statics reached by reflection. Both get
                // the same array and each picks out its own entry: PVC12 sets PlateauValueCount to
                // 12, and dvcor turns on dead volume correction.
                var program = typeof(DoughMonitorGui).Assembly.GetType("DoughMonitor.Program");
                var plateauValueCount = Settings.Default.PlateauValueCount;
                foreach (var reader in new[] { "ReadArgumentForPlateauValue", "ReadArgumentForDeadVolumeCorrection" })
                    program.GetMethod(reader, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "PVC12", "dvcor" } });
                Assert.Equal(12, Settings.Default.PlateauValueCount);
                Assert.True(Settings.Default.UseDeadVolumeCorrection);
                // Restored so other tests see the earlier values.
                Settings.Default.PlateauValueCount = plateauValueCount;
                Settings.Default.UseDeadVolumeCorrection = false;
            });
        }

        /// <summary>
        /// Answers the template editor: sets the dough volume, runs its validating handler and
        /// presses Save.
        /// </summary>
        private static Action<Form> EditAndSave(double doughVolume) => form =>
        {
            var numeric = Field<NumericUpDown>(form, "numericDoughVolume");
            numeric.Value = (decimal)doughVolume;
            // As when the user leaves the box.
            Call(form, "NumericDoughVolume_Validating", numeric, new System.ComponentModel.CancelEventArgs());
            Field<Button>(form, "buttonSave").PerformClick();
        };

        private static string FileOf(string title) => Path.Combine(Folder, "DoughTemplate_" + title + ".xml");

        [Fact]
        public void Templates_NewEditCopyRenameViewDeleteLoad()
        {
            OnUiThread(() =>
            {
                // New asks for a title and then opens the editor; WaitFor polls the file, because
                // it may be written after Answer returns.
                Answer(() => Call(gui, "NewTemplateMenuItem_Click", gui, EventArgs.Empty), EnterText("Rye"), EditAndSave(50));
                Assert.True(WaitFor(() => DoughTemplate.Deserialize(FileOf("Rye")).DoughVolume == 50));

                // A second template with the same name is refused and leaves the first one's file alone.
                Answer(() => Call(gui, "NewTemplateMenuItem_Click", gui, EventArgs.Empty), EnterText("Rye"), Ok);
                Assert.Equal(50, DoughTemplate.Deserialize(FileOf("Rye")).DoughVolume);

                // rye stays the same template object through the rename, so its context menu
                // serves every later step.
                var rye = DoughMonitorGui.AvailableTemplates["Rye"];
                var context = rye.TemplateToolStripMenuItem.TemplatesContext;
                Answer(() => context.SaveAsTemplateItem.PerformClick(), EnterText("Rye Copy"), EditAndSave(60));
                Assert.True(WaitFor(() => DoughTemplate.Deserialize(FileOf("Rye Copy")).DoughVolume == 60));

                // Rename moves the file: the old name is gone and the new file's Title is updated.
                Answer(() => context.RenameTemplateItem.PerformClick(), EnterText("Rye Fine"));
                Assert.False(File.Exists(FileOf("Rye")));
                Assert.Equal("Rye Fine", DoughTemplate.Deserialize(FileOf("Rye Fine")).Title);

                var saveShown = true;
                // View opens the editor with Save hidden; the handler closes the form itself.
                Answer(() => context.ViewTemplateItem.PerformClick(), form => { saveShown = Field<Button>(form, "buttonSave").Visible; form.Close(); });
                Assert.False(saveShown);
                // The properties tooltip covers its body with the title above it.
                var popup = new PopupEventArgs(null, null, false, System.Drawing.Size.Empty);
                // The handler is called directly with an empty-size event and sets ToolTipSize to
                // at least 25 px more than the text's height in the monospace font.
                Call(rye, "PropertiesToolTip_Popup", rye, popup);
                Assert.True(popup.ToolTipSize.Height >= 25 + TextRenderer.MeasureText(rye.ToolTipText, DoughMonitorGui.MonospaceFont).Height);

                // Delete, once confirmed, moves the file into a "deleted" subfolder and drops the
                // title from AvailableTemplates.
                Answer(() => context.DeleteTemplateItem.PerformClick(), Ok);
                var deleted = Path.Combine(Folder, "deleted", "DoughTemplate_Rye Fine.xml");
                Assert.True(File.Exists(deleted));
                Assert.DoesNotContain("Rye Fine", DoughMonitorGui.AvailableTemplates.Keys);

                // Copied to a temp path, so Load has to read it from outside the template folder.
                var elsewhere = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
                File.Copy(deleted, elsewhere);
                Answer(() => Call(gui, "LoadTemplateMenuItem_Click", gui, EventArgs.Empty), form =>
                {
                    // In the open-file dialog, the editable combo box is the file name field.
                    All<ComboBox>(form).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = elsewhere;
                    All<Button>(form).First(b => b.Text.Contains("Open")).PerformClick();
                });
                // Loading copies the file back under its title and lists the template again.
                Assert.True(File.Exists(FileOf("Rye Fine")));
                Assert.Contains("Rye Fine", DoughMonitorGui.AvailableTemplates.Keys);
            });
        }

        [Fact]
        public void MetadataList_EditedThroughNewOrEdit_IsSavedToMetaDataSource()
        {
            OnUiThread(() =>
            {
                var template = DoughMonitorGui.AvailableTemplates["Standard Start"];
                Form editor = null;
                Answer(() => template.TemplateToolStripMenuItem.TemplatesContext.EditTemplateItem.PerformClick(),
                    form =>
                    {
                        editor = form;
                        var combo = Field<ComboBox>(form, "comboBoxStorageOrigin");
                        // BeginInvoke queues the pick so it runs once the editor is showing;
                        // choosing the last entry opens the list dialog that the next handler
                        // answers.
                        form.BeginInvoke(new Action(() =>
                        {
                            combo.SelectedIndex = combo.Items.Count - 1;
                            Call(form, "ComboBoxStorageOrigin_SelectionChangeCommitted", combo, EventArgs.Empty);
                        }));
                    },
                    form =>
                    {
                        // Adds "cold room" and confirms, then queues Save on the editor so it runs
                        // after this dialog has closed.
                        All<TextBox>(form).First().Text = "cold room";
                        All<Button>(form).First(b => b.Text == "Add").PerformClick();
                        All<Button>(form).First(b => b.Text == Resources.ConstantStrings.OK).PerformClick();
                        editor.BeginInvoke(new Action(() => Field<Button>(editor, "buttonSave").PerformClick()));
                    });
                // The list the program loaded first, in the file its setting names.
                Assert.True(WaitFor(() => File.ReadAllText(Settings.Default.MetaDataSourceFile).Contains("cold room")));
            });
        }

        [Fact]
        public void ModifyMetaDataForm_CancelKeepsTheList_OkSkipsPlaceholderTextsAndKeepsOneEntry()
        {
            OnUiThread(() =>
            {
                var list = new Collection<string> { "fresh", "frozen" };
                using (var form = new ModifyMetaDataForm(list))
                {
                    // Cancel after removing "frozen" hands back the same collection, still with
                    // two entries.
                    Answer(() => form.ShowDialog(), f =>
                    {
                        var listBox = All<ListBox>(f).First();
                        listBox.SelectedItem = "frozen";
                        All<Button>(f).First(b => b.Text == "Remove").PerformClick();
                        f.DialogResult = DialogResult.Cancel;
                    });
                    Assert.Same(list, form.StringCollection);
                    Assert.Equal(2, list.Count);
                }
                // The template editor's own combo box entries are not added, and removing every
                // entry leaves the last one.
                using (var form = new ModifyMetaDataForm(list))
                {
                    Answer(() => form.ShowDialog(), f =>
                    {
                        // The two placeholder texts are refused and only "cold room" joins.
                        // Removing fresh, frozen and cold room then refuses the last removal, so
                        // cold room remains.
                        foreach (var entry in new[] { "-------", "< New > Or < Edit >", "cold room" })
                        {
                            All<TextBox>(f).First().Text = entry;
                            All<Button>(f).First(b => b.Text == "Add").PerformClick();
                        }
                        foreach (var entry in new[] { "fresh", "frozen", "cold room" })
                        {
                            All<ListBox>(f).First().SelectedItem = entry;
                            All<Button>(f).First(b => b.Text == "Remove").PerformClick();
                        }
                        All<Button>(f).First(b => b.Text == Resources.ConstantStrings.OK).PerformClick();
                    });
                    Assert.Equal(new[] { "cold room" }, form.StringCollection);
                }
            });
        }

        [Fact]
        public void Options_VolumeFactorShowsTheFactoredTab_AndIsSaved()
        {
            OnUiThread(() =>
            {
                // The factored-volume tab is absent while the factor is 1.
                var tabs = Field<TabControl>(gui, "TabControlCharting");
                var factored = Field<TabPage>(gui, "TabProducedFactorVolume");
                Assert.DoesNotContain(factored, tabs.TabPages.Cast<TabPage>());

                Answer(() => Call(gui, "SettingsToolStripMenuItem_Click", gui, EventArgs.Empty), form =>
                {
                    // Setting 1.2 saves the factor and inserts the tab at index 1; Reload rereads
                    // the stored settings to show it persisted.
                    All<NumericUpDown>(form).First().Value = 1.2M;
                    All<Button>(form).First(b => b.Text == Resources.ConstantStrings.OK).PerformClick();
                });
                Assert.Equal(1.2, Settings.Default.VolumeFactor);
                Assert.Equal(1, tabs.TabPages.IndexOf(factored));
                Settings.Default.Reload();
                Assert.Equal(1.2, Settings.Default.VolumeFactor);

                Answer(() => Call(gui, "SettingsToolStripMenuItem_Click", gui, EventArgs.Empty), form =>
                {
                    // Setting the factor back to 1 hides the tab again and leaves the default for
                    // other tests.
                    All<NumericUpDown>(form).First().Value = 1M;
                    All<Button>(form).First(b => b.Text == Resources.ConstantStrings.OK).PerformClick();
                });
                Assert.DoesNotContain(factored, tabs.TabPages.Cast<TabPage>());
            });
        }

        [Fact]
        public void SetVisibility_PutsPagesBackAtTheirPlace_InAnyOrder()
        {
            OnUiThread(() =>
            {
                using (var tabs = new TabControl())
                {
                    var pages = Enumerable.Range(0, 4).Select(i => new TabPage(i.ToString())).ToArray();
                    tabs.TabPages.AddRange(pages);
                    // Hiding page 2 a second time changes nothing.
                    pages[1].SetVisibility(false);
                    pages[2].SetVisibility(false);
                    pages[2].SetVisibility(false);
                    Assert.Equal(new[] { "0", "3" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                    // Shown again in reverse order, each page returns to its own index.
                    pages[2].SetVisibility(true);
                    pages[1].SetVisibility(true);
                    Assert.Equal(new[] { "0", "1", "2", "3" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                }
            });
        }

        [Fact]
        public async Task AsyncAutoResetEvent_TimesOutWithoutThrowing_AndKeepsASetForTheNextWait()
        {
            // A wait that times out returns false without throwing. A Set with no waiter is kept
            // for exactly one wait and then consumed. A Set while a wait is pending completes that
            // wait.
            var reset = new AsyncAutoResetEvent(false);
            Assert.False(await reset.WaitAsync(TimeSpan.FromMilliseconds(50)));
            reset.Set();
            Assert.True(await reset.WaitAsync(TimeSpan.FromMilliseconds(50)));
            Assert.False(await reset.WaitAsync(TimeSpan.FromMilliseconds(50)));
            var waiting = reset.WaitAsync(TimeSpan.FromSeconds(5));
            reset.Set();
            Assert.True(await waiting);
        }
    }
}
