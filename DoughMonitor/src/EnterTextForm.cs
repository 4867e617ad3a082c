/*
 * A modal prompt with two description lines, a caption and a prefilled text box; its entry is read
 * through TextBoxText after ShowDialog returns OK. Pressing Return in the box clicks OK.
 */
using DoughMonitor.Properties;
using System;
using System.Windows.Forms;

namespace DoughMonitor
{
    public partial class EnterTextForm : Form
    {
        private string DescriptionLine1 { set { descriptionLabel1.Text = value; } }
        private string DescriptionLine2 { set { descriptionLabel2.Text = value; } }
        public string TextBoxText { get { return textBoxEnterText.Text; } private set { textBoxEnterText.Text = value; } }

        public EnterTextForm(
            string descriptionLine1,
            string descriptionLine2,
            string caption,
            string textBoxText)
        {
            InitializeComponent();


            DescriptionLine1 = descriptionLine1;
            DescriptionLine2 = descriptionLine2;
            this.Text = caption;
            TextBoxText = textBoxText;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Uses KeyUp, so the OK click comes when Return is released. Because buttonOK carries
        /// DialogResult.OK, PerformClick closes a modal form with OK.
        /// </summary>
        private void TextBoxEnterText_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buttonOK.PerformClick();
                
            }
        }

        private void EnterTextForm_Load(object sender, EventArgs e)
        {
        }
    }
}
