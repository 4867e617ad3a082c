using System;
using System.Windows.Forms;

namespace DoughMonitor
{
    public class HeadInfoMenuStrip : ToolStripMenuItem
    {
        public class HeadInfoContextMenu : ContextMenuStrip
        {
            public ToolStripMenuItem StartOnePointMenuItem { get; } = new ToolStripMenuItem();
            public ToolStripMenuItem StartInspectionMenuItem { get; } = new ToolStripMenuItem();
        }

        public HeadInfoContextMenu HeadInfoContext { get; } = new HeadInfoContextMenu();
        public event EventHandler<HeadInfo.TransferArgs> DeleteHeadInfoClick;
        public event EventHandler<HeadInfo.TransferArgs> StartInspectionClick;
        public event EventHandler<HeadInfo.TransferArgs> StartOnePointClick;
        public void UpdateMenuRunningMode() { throw new NotImplementedException(); }
    }
}
