using System;
using System.Windows.Forms;

namespace DoughMonitor
{
    public class CurrentDataControl : UserControl
    {
        public event EventHandler HideDetails;
        public void UpdatewithOutput(RaisingPowerProbe.Output output) { throw new NotImplementedException(); }
    }
}
