/*
 * Builds one DoughMonitorGui on the UI thread through Dialogs.OnUiThread, after blanking the
 * output, report and protocol settings and pointing the XML settings at a new temporary folder.
 * The "Gui" collection shares this window, and it is disposed on the same UI thread.
 */
using System;
using System.IO;
using DoughMonitor.Properties;
using Xunit;

namespace DoughMonitor.Tests
{
    /// <summary>
    /// One main window, started as the program starts it, on fresh settings folders.
    /// </summary>
    public class GuiFixture : IDisposable
    {
        public DoughMonitorGui Gui { get; private set; }

        public GuiFixture()
        {
            var settings = Settings.Default;
            settings.StandardOutputFolder = settings.ReportFolder = settings.ProtocolFile = "";
            settings.XmlSettingsFolder = Path.Combine(Path.GetTempPath(), "dm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(settings.XmlSettingsFolder);
            settings.VolumeFactor = 1.0;
            Dialogs.OnUiThread(() =>
            {
                Gui = new DoughMonitorGui();
                Gui.Show();
            });
        }

        public void Dispose()
        {
            Dialogs.OnUiThread(Gui.Dispose);
        }
    }

    [CollectionDefinition("Gui")]
    public class GuiCollection : ICollectionFixture<GuiFixture> { }
}
