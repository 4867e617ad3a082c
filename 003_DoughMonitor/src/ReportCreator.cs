using System;
using System.Windows.Forms;

namespace DoughMonitor
{
    public class ReportCreator : Form
    {
        public ReportCreator(RppLink rppLink) { throw new NotImplementedException(); }
        public bool UseVolumeFactor { get; set; }
    }
}
