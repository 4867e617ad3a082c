namespace DoughMonitor.Properties
{
    /// <summary>
    /// User settings of the program, stored per user.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BlockMeasurementOnError
        {
            get { return ((bool)(this["BlockMeasurementOnError"])); }
            set { this["BlockMeasurementOnError"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DelayReportCreation
        {
            get { return ((bool)(this["DelayReportCreation"])); }
            set { this["DelayReportCreation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MetaDataSourceFile
        {
            get { return ((string)(this["MetaDataSourceFile"])); }
            set { this["MetaDataSourceFile"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("330")]
        public int OnePointSlopeRange
        {
            get { return ((int)(this["OnePointSlopeRange"])); }
            set { this["OnePointSlopeRange"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int PlateauValueCount
        {
            get { return ((int)(this["PlateauValueCount"])); }
            set { this["PlateauValueCount"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProtocolFile
        {
            get { return ((string)(this["ProtocolFile"])); }
            set { this["ProtocolFile"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportFolder
        {
            get { return ((string)(this["ReportFolder"])); }
            set { this["ReportFolder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SessionAllowAnySlope
        {
            get { return ((bool)(this["SessionAllowAnySlope"])); }
            set { this["SessionAllowAnySlope"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowAdditionalCharts
        {
            get { return ((bool)(this["ShowAdditionalCharts"])); }
            set { this["ShowAdditionalCharts"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StandardOutputFolder
        {
            get { return ((string)(this["StandardOutputFolder"])); }
            set { this["StandardOutputFolder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired
        {
            get { return ((bool)(this["UpgradeRequired"])); }
            set { this["UpgradeRequired"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseDeadVolumeCorrection
        {
            get { return ((bool)(this["UseDeadVolumeCorrection"])); }
            set { this["UseDeadVolumeCorrection"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double VolumeFactor
        {
            get { return ((double)(this["VolumeFactor"])); }
            set { this["VolumeFactor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string XmlSettingsFolder
        {
            get { return ((string)(this["XmlSettingsFolder"])); }
            set { this["XmlSettingsFolder"] = value; }
        }
    }
}
