using System.Windows.Forms;

namespace DoughMonitor
{
    public class OptionsForm : Form
    {
    }
}
