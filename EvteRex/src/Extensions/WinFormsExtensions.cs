using System;
using System.Collections.Generic;
using System.Linq;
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
    
        /// <summary>
        /// Every page of a TabControl in its first order, taken when one of its pages is first
        /// hidden or shown, and the control each page belongs to.
        /// </summary>
        private static readonly Dictionary<TabControl, List<TabPage>> tabPagesInOrder = new Dictionary<TabControl, List<TabPage>>();
        private static readonly Dictionary<TabPage, TabControl> tabPageOwners = new Dictionary<TabPage, TabControl>();

        /// <summary>
        /// TabPage.Visible does nothing, so a hidden page is taken out of its TabControl and put
        /// back at its first place when shown again.
        /// </summary>
        public static void SetVisibility(this TabPage tabPage, bool visible)
        {
            if (!tabPageOwners.TryGetValue(tabPage, out TabControl tabControl))
            {
                tabControl = tabPage.Parent as TabControl;
                if (tabControl == null)
                    return;
                if (!tabPagesInOrder.ContainsKey(tabControl))
                {
                    tabPagesInOrder[tabControl] = tabControl.TabPages.Cast<TabPage>().ToList();
                    foreach (TabPage page in tabControl.TabPages)
                        tabPageOwners[page] = tabControl;
                }
            }
            var isShown = tabControl.TabPages.Contains(tabPage);
            if (visible && !isShown)
            {
                var index = tabPagesInOrder[tabControl].TakeWhile(p => p != tabPage).Count(p => tabControl.TabPages.Contains(p));
                tabControl.TabPages.Insert(index, tabPage);
            }
            else if (!visible && isShown)
            {
                tabControl.TabPages.Remove(tabPage);
            }
        }
    }
}
