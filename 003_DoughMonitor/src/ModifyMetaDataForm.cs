using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace DoughMonitor
{
    public class ModifyMetaDataForm : Form
    {
        public ModifyMetaDataForm(Collection<string> stringCollection) { StringCollection = stringCollection; }
        public Collection<string> StringCollection { get; private set; }
    }
}
