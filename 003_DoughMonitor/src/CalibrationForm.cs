using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DoughMonitor
{
    public class CalibrationForm : Form
    {
        public CalibrationForm(RppLink rppLink) { throw new NotImplementedException(); }
        public RppLink RppLink { get; }
        public Task ShowVolumeInspection(IWin32Window owner) { throw new NotImplementedException(); }
        public Task ShowOnePointCalibration(IWin32Window owner) { throw new NotImplementedException(); }
    }
}
