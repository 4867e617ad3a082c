using EvteRex.Extensions;
using DoughMonitor;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Dynamic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DoughMonitor
{
}
