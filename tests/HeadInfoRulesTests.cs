using System;
using System.Drawing;
using System.IO;
using DoughMonitor;
using DoughMonitor.Properties;
using Xunit;

namespace DoughMonitor.Tests
{
    /// <summary>
    /// The rules the head jobs rest on: reading the system report, the firmware choice, the XML
    /// file of a head and the search skipping ports without a head.
    /// </summary>
    public class HeadInfoRulesTests
    {
        /// <summary>
        /// Each line is "key : value" ending in CRLF.
        /// </summary>
        const string Report = "Sensor 3: CO2\r\nOperating Hours : 1234.5\r\nOnePoint Value : 0.98765\r\n"
            + "OnePoint Hours : 1200\r\nInspection Hours : 1100.25\r\nNo. of Calibrations 2Pt : 3\r\n";

        [Fact]
        public void SysInfoReadsExactlyTheKeyedLines()
        {
            Assert.Equal(1234.5, HeadInfo.ReadSysInfo(Report, "Operating Hours"));
            Assert.Equal(0.98765, HeadInfo.ReadSysInfo(Report, "OnePoint Value"));
            Assert.Equal(1100.25, HeadInfo.ReadSysInfo(Report, "Inspection Hours"));
            // "Hours" is only the end of several keys, so a lookup must match the whole key for
            // this to give null.
            Assert.Null(HeadInfo.ReadSysInfo(Report, "Hours"));
            Assert.Null(HeadInfo.ReadSysInfo("", "OnePoint Hours"));
        }

        [Fact]
        public void ChangedCalibrationHoursGetTodaysDate_AHeadsFirstOnesAnUnknownDate()
        {
            var head = new HeadInfo();
            // The first report returns true and records 1200 one-point hours but leaves the date
            // at its default, because there was no earlier value to differ from. Raising the
            // inspection hours to 1230 returns true and dates the inspection today. The same
            // report again changes nothing and returns false.
            Assert.True(head.ApplySysInfo(Report));
            Assert.Equal(1200, head.LastOnePointDeviceHours);
            Assert.Equal(default(DateTime), head.LastOnePointDate);
            Assert.Equal(1100.25, head.LastVolumeInspectionDeviceHours);
            Assert.True(head.ApplySysInfo(Report.Replace("Inspection Hours : 1100.25", "Inspection Hours : 1230")));
            Assert.Equal(DateTime.Today, head.LastVolumeInspectionDate.Date);
            Assert.Equal(0.98765, head.CurrentOnePointValue);
            Assert.False(head.ApplySysInfo(Report.Replace("Inspection Hours : 1100.25", "Inspection Hours : 1230")));
            // An empty report (GetSysInfo's answer to a wrong reply) keeps the known values.
            Assert.False(head.ApplySysInfo(""));
            Assert.Equal(1234.5, head.CurrentDeviceHours);
        }

        [Theory]
        [InlineData("000017453 RPP V4 FW 3.1.2 :I", true)]
        [InlineData("000017454 RPP V4 FW 10.0.1 :I", true)]
        [InlineData("000017455 RPP V4 FW 2.9.7 :I", false)]
        [InlineData("17455 RPP V3 x y", false)]
        [InlineData(null, false)]
        public void FirmwareThreeAndLaterIsMenuFree(string idReply, bool menuFree)
        {
            Assert.Equal(menuFree, HeadInfo.IsMenuFreeFirmware(idReply));
        }

        [Fact]
        public void SavedHeadComesBackFromItsXmlFile()
        {
            // A fresh folder per test keeps Save from meeting other tests' files; the file name
            // carries the SensorId.
            Settings.Default.XmlSettingsFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var head = new HeadInfo()
            {
                SensorId = 17453,
                CustomName = "Kopf 1",
                CustomColor = Color.Gold,
                ShowAlways = true,
                LastSerialCom = "/dev/ttyUSB7",
                HeadVolume = 112,
                LastOnePointDate = new DateTime(2024, 5, 6),
                LastOnePointDeviceHours = 12.5
            };
            Assert.True(head.Save());
            var file = Path.Combine(Settings.Default.XmlSettingsFolder, "HeadInfo_17453.xml");

            // Its id is not among the found sensors: it stays inactive.
            var restored = HeadInfo.InitializeFromXml(file, null);

            Assert.Equal("Kopf 1", restored.CustomName);
            Assert.Equal(Color.Gold, restored.CustomColor);
            Assert.True(restored.ShowAlways);
            Assert.Equal("/dev/ttyUSB7", restored.LastSerialCom);
            Assert.Equal(112, restored.HeadVolume);
            Assert.Equal(new DateTime(2024, 5, 6), restored.LastOnePointDate);
            Assert.Equal(12.5, restored.LastOnePointDeviceHours);
            Assert.False(restored.ComIsActive);
            Assert.Equal(DoughMonitorGui.ColorDisabled, restored.HeadInfoMenuStrip.BackColor);
            // An inactive head's menu strip shows "name - port - id" in ColorDisabled, with its
            // one-point item disabled.
            Assert.Equal("Kopf 1 - /dev/ttyUSB7 - 17453", restored.HeadInfoMenuStrip.Text);
            Assert.False(restored.HeadInfoMenuStrip.HeadInfoContext.StartOnePointMenuItem.Enabled);
        }

        [Fact]
        public void UnreadableXmlFileGivesNoHead()
        {
            var file = Path.GetTempFileName();
            // Truncated XML yields null rather than an exception.
            File.WriteAllText(file, "<HeadInfo><SensorId>x</Sens");
            Assert.Null(HeadInfo.InitializeFromXml(file, null));
        }

        [Fact]
        public async System.Threading.Tasks.Task SearchOnPortsWithoutHeadsFindsNoSensor()
        {
            var sensors = new AvailableComSensors(null);
            // Refresh is awaited to completion before the flag and the map are read.
            await sensors.Refresh();
            Assert.False(sensors.HasFoundSensors);
            Assert.Empty(sensors.SensorIdToComPortMap);
        }
    }
}
