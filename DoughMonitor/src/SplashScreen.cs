using System;
using System.Drawing;
using System.Windows.Forms;
using EvteRex.Extensions;

namespace DoughMonitor
{
    /// <summary>
    /// Start-up window that shows the current loading step. It runs on its own thread.
    /// </summary>
    public class SplashScreen : Form
    {
        /// <summary>
        /// The loading steps in the order the start-up raises them.
        /// </summary>
        public enum LoadingState
        {
            ShowScreen,
            SearchCOMPorts,
            SearchHeadInfoXML,
            InitHeadInfoFromXml,
            InitHeadsWithComSensors,
            SearchAndLoadCustomMethods,
            AddCustomMethodControls,
            Finalized
        }

        private readonly Label labelState = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            Size = new Size(420, 140);
            var labelTitle = new Label
            {
                Text = Resources.LocalisationStrings.DoughMonitorTitle,
                Font = new Font(SystemFonts.DefaultFont.FontFamily, 16, FontStyle.Bold),
                Dock = DockStyle.Top,
                Height = 50,
                TextAlign = ContentAlignment.MiddleCenter
            };
            labelState.Dock = DockStyle.Top;
            labelState.Height = 30;
            labelState.TextAlign = ContentAlignment.MiddleCenter;
            progressBar.Dock = DockStyle.Bottom;
            progressBar.Maximum = (int)LoadingState.Finalized;
            Controls.Add(labelState);
            Controls.Add(labelTitle);
            Controls.Add(progressBar);
            State = LoadingState.ShowScreen;
        }

        /// <summary>
        /// Shows the loading step. Set from the main window's thread, so it is marshalled to the
        /// splash thread.
        /// </summary>
        public LoadingState State
        {
            set
            {
                this.InvokeIfRequired(c =>
                {
                    c.labelState.Text = value.ToString();
                    c.progressBar.Value = (int)value;
                });
            }
        }
    }
}
