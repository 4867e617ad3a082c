/*
 * Holds one dough measurement template: measurement values, metadata and report switches, which
 * are persisted as XML, plus UI objects built from them. Constructing with initialize set to true,
 * or deserializing, runs LoadControls, which creates the setup control, the menu item and an
 * owner-drawn tooltip and caches the tooltip text. After edits, InitiateUpdate refreshes that
 * cached text and raises ContentUpdated with the initiator. InitiateDeletion only raises Delete
 * and leaves the reaction to subscribers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
using EvteRex.Extensions;
using log4net;

namespace DoughMonitor
{
    [Serializable]
    public partial class DoughTemplate
    {
        /// <summary>
        /// Event arguments that carry one template, exposed read-only as Template.
        /// </summary>
        public class TransferArgs : EventArgs
        {
            public DoughTemplate Template { get; private set; }

            public TransferArgs(DoughTemplate template)
            {
                Template = template;
            }
        }

        public event EventHandler<ContentUpdatedEventArgs> ContentUpdated;

        protected virtual void OnContentUpdated(ContentUpdatedEventArgs e)
        {
            ContentUpdated?.Invoke(this, e);
        }

        public event EventHandler Delete;

        protected virtual void OnDelete(EventArgs e)
        {
            Delete?.Invoke(this, e);
        }

        /// <summary>
        /// For the Title "Standard Dough" this gives "DoughTemplate_Standard Dough.xml", which
        /// XmlFileName then passes through GetSafeFilename with "_" as the replacement.
        /// </summary>
        private string FileName => "DoughTemplate_" + Title + ".xml";

        public int? ListPosition { get; set; }

        public string Title { get; set; } = "Standard Dough";
        public bool UseDefaultComment { get; set; }
        public bool MustChangeComment { get; set; }
        public string DefaultComment { get; set; } = string.Empty;
        public double JarVolume { get; set; } = 570;
        public double DoughVolume { get; set; }
        public int MeasurementDuration { get; set; } = 120;
        public int LoggingInterval_sec { get; set; } = 10;
        public int SummaryInterval_min { get; set; } = 10;

        public string StorageOrigin { get; set; } = string.Empty;
        public string DoughType { get; set; } = string.Empty;
        public string Packaging { get; set; } = string.Empty;
        public string Dilution { get; set; } = string.Empty;

        public bool ShowChartProducedVolume { get; set; } = true;
        public bool ShowChartDoughVolume { get; set; } = true;
        public bool LogRawData { get; set; } = true;
        public int CalculationTemperature { get; set; }
        public bool ShowChartGasRetention { get; set; } = true;

        public bool CreatePdf { get; set; } = true;
        public bool WriteIntoCsvReport { get; set; } = true;
        public int StartDelay { get; set; }

        [XmlIgnore()]
        internal MethodSetupControl ConfigControl { get; set; }

        [XmlIgnore()]
        internal DoughTemplateMenuStrip TemplateToolStripMenuItem { get; set; }

        /// <summary>
        /// Combines the configured settings folder with XmlFileName; Save writes to this path.
        /// </summary>
        [XmlIgnore()]
        internal string XmlFullFilename => Path.Combine(Properties.Settings.Default.XmlSettingsFolder, XmlFileName);

        /// <summary>
        /// Being internal and get-only, it is not written to the XML.
        /// </summary>
        internal string XmlFileName => StringExtensions.GetSafeFilename(FileName, "_");

        [XmlIgnore()]
        internal ToolTip PropertiesToolTip { get; private set; }

        [XmlIgnore()]
        internal string ToolTipText { get; set; }

        /// <summary>
        /// One logger shared by both parts of the class, used for debug and fatal messages.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; this one leaves the UI members
        /// null until LoadControls runs.
        /// </summary>
        public DoughTemplate()
        {

        }

        public DoughTemplate(bool initialize)
        {
            if (initialize)
            {
                LoadControls();
            }
        }

        private void LoadControls()
        {

            // XML parsing turns line breaks into "\n", so they are widened to "\r\n" for Windows
            // text display; a comment without breaks stays unchanged.
            DefaultComment = DefaultComment.Replace("\n", "\r\n");

            ConfigControl = new MethodSetupControl(this);
            TemplateToolStripMenuItem = DoughTemplateMenuStrip.CreateNew(this);

            // OwnerDraw hands all painting to the Draw handler, while the Popup handler sets the
            // size.
            PropertiesToolTip = new ToolTip()
            {
                AutomaticDelay = 1000,
                ToolTipTitle = Title,
                OwnerDraw = true,
                ShowAlways = true
            };
            PropertiesToolTip.Draw += new DrawToolTipEventHandler(PropertiesToolTip_Draw);
            PropertiesToolTip.Popup += new PopupEventHandler(PropertiesToolTip_Popup);

            // Cached so that Popup can measure it; it must be rebuilt through InitiateUpdate
            // whenever the properties change.
            ToolTipText = CreateToolTipText();
        }

        private void PropertiesToolTip_Popup(object sender, PopupEventArgs e)
        {
            // The popup is sized from the cached ToolTipText in the monospace font used to draw
            // it, plus the 25 px the title takes above the body.
            e.ToolTipSize = TextRenderer.MeasureText(ToolTipText, DoughMonitorGui.MonospaceFont) + new Size(0, 25);
        }

        private void PropertiesToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            SolidBrush tooltipTextBrush;
            using (Graphics gfx = e.Graphics)
            {

                // With visual styles, the themed tooltip background and its text colour are used;
                // otherwise a plain background and border with the system control text colour.
                if (VisualStyleRenderer.IsSupported)
                {
                    VisualStyleRenderer renderer = new VisualStyleRenderer(
                        VisualStyleElement.ToolTip.Standard.Normal);

                    renderer.DrawBackground(e.Graphics, e.Bounds);
                    tooltipTextBrush = new SolidBrush(renderer.GetColor(ColorProperty.TextColor));
                }
                else // fallback
                {
                    e.DrawBackground();
                    e.DrawBorder();
                    tooltipTextBrush = new SolidBrush(SystemColors.ControlText);
                }


                // The title is drawn in bold at the top, a blank line goes at y 16, and the body
                // starts at y 25, which matches the 25 px that Popup adds to the measured height.
                e.Graphics.DrawString(Title, DoughMonitorGui.MonospaceFont10Bold,
                    tooltipTextBrush, new PointF(2, 2));
                e.Graphics.DrawString(" ", DoughMonitorGui.MonospaceFont10Bold,
                    tooltipTextBrush, new PointF(2, 16));


                e.Graphics.DrawString(e.ToolTipText, DoughMonitorGui.MonospaceFont,
                    tooltipTextBrush, new PointF(2, 25));
                // The brush is created in either branch and released here once all the text is
                // drawn.
                tooltipTextBrush.Dispose();
            }
        }

        private string CreateToolTipText()
        {
            // Each label is left-aligned in 27 columns and each value is right-aligned in a fixed
            // width, so the columns line up in the monospace font. For example, a JarVolume of 570
            // with ",5:F1" prints as "570.0" after the padded label. When UseDefaultComment is
            // false, the empty entry still produces a blank line after the join.
            List<string> lines = new List<string>
            {
                "   --Measurement--",
                $"{"JarVolume:",-27}{JarVolume,5:F1}{" [ml]"}",
                $"{"Dough Volume: ",-27}{DoughVolume,5:F1}{" [ml]"}",
                $"{"MeasurementDuration:",-27}{MeasurementDuration,3}{"[min]",8}",
                $"{"Logging Interval:",-27}{LoggingInterval_sec,3}{"[sec]",8}",
                $"{"Calculation Temperature:",-27}{CalculationTemperature,3}{"[°C]",7}",
                $"{"Log Raw Data: ",-27}{(LogRawData ? "Yes" : "No"),-5}",
                $"{"Must Change Comment:",-27}{(MustChangeComment ? "Yes" : "No"),-5}",
                $"{"Use Default Comment:",-27}{(UseDefaultComment ? "Yes" : "No"),-5}",
                UseDefaultComment
                    ? $"{"DefaultComment: ",-25}{"\r\n" + DefaultComment + "\r\n",5}"
                    : "",

                "  --MetaData--",
                $"{"Storage/Origin: ",-27}{StorageOrigin}",
                $"{"DoughType:",-27}{DoughType}",
                $"{"Packaging:",-27}{Packaging}",
                $"{"Dilution: ",-27}{Dilution}",
                " ",
                "  --Report--",
                $"{"SummaryInterval:",-27}{SummaryInterval_min,3}{"[min]",8}",
                $"{"Show DoughVolume:",-27}{(ShowChartDoughVolume ? "Yes" : "No"),-5}",
                $"{"Show GasRetention:",-27}{(ShowChartGasRetention ? "Yes" : "No"),-5}",
                $"{"Create PDF Files:",-27}{(CreatePdf ? "Yes" : "No"),-5}",
                $"{"Write Csv Report:",-27}{(WriteIntoCsvReport ? "Yes" : "No"),-5}",
            };
            return string.Join(Environment.NewLine, lines);

        }

        public bool Save()
        {
            // Serialize keeps only the folder of this path and appends XmlFileName again, so the
            // file lands in the settings folder under the title-based name.
            return Serialize(this, XmlFullFilename);
        }

        public void InitiateUpdate(object initiator)
        {
            // The text is rebuilt before the event is raised, so handlers and the next popup see
            // the new values.
            ToolTipText = CreateToolTipText();
            OnContentUpdated(new ContentUpdatedEventArgs(initiator));

        }

        public void InitiateDeletion()
        {
            // Nothing is removed here; subscribers to Delete carry out the deletion.
            OnDelete(EventArgs.Empty);
        }


    }

}
