using System.Windows.Forms;

namespace EvteRex
{
    /// <summary>
    /// Hides the base Show overloads so every display is preceded by an empty show.
    /// </summary>
    public class ToolTip : System.Windows.Forms.ToolTip
    {
        /// <summary>
        /// Needed to fix first try chitchat
        /// https://stackoverflow.com/questions/5462449/tooltip-first-try-chitchat-problem-and-solution
        /// </summary>
        /// <param name="text"></param>
        /// <param name="window"></param>
        public void Show(string text, IWin32Window window)
        {
            // The empty, zero-duration show must come first; only the second call shows the real
            // text.
            base.Show(string.Empty, window, 0);
            base.Show(text, window);
        }

        /// <summary>
        /// Needed to fix first try chitchat
        /// https://stackoverflow.com/questions/5462449/tooltip-first-try-chitchat-problem-and-solution
        /// </summary>
        /// <param name="text"></param>
        /// <param name="window"></param>
        /// <param name="duration"></param>
        public new void Show(string text, IWin32Window window, int duration)
        {
            base.Show(string.Empty, window, 0);
            base.Show(text, window, duration);
        }
    }
}
