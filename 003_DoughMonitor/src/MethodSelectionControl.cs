using System;
using System.Windows.Forms;

namespace DoughMonitor
{
    public class MethodSelectionControl : UserControl
    {
        public MethodSelectionControl(HeadInfo headInfo) { throw new NotImplementedException(); }
        public bool ItemsEnabled { get; set; }
        public DoughTemplate SelectedTemplate { get; private set; }
        public void AddTemplate(DoughTemplate template) { throw new NotImplementedException(); }
        public void Reset() { throw new NotImplementedException(); }
    }
}
