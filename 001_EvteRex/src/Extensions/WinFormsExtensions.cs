using System;
using System.Windows.Forms;

namespace EvteRex.Extensions
{
    /// <summary>
    /// https://stackoverflow.com/questions/661561/how-do-i-update-the-gui-from-another-thread
    /// </summary>
    public static class WinFormsExtensions
    {
        public static void InvokeIfRequired<T>(this T c, Action<T> action)
        where T : Control
        {
            // From another thread the action is queued with BeginInvoke and this call returns
            // before it runs.
            if (c.InvokeRequired)
            {
                c.BeginInvoke(new Action(() => action(c)));
            }
            else
            {
                action(c);
            }
        }
    }
}
