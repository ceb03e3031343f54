using System;
using System.Windows.Forms;

namespace PelroTra
{
    /// <summary>
    /// A status bar label that the background workers (the sync, the sync checks) write to as well.
    /// Text set off the UI thread is handed to the UI thread: under Mono the other thread's
    /// invalidation meets the status strip's painting, which then throws (GDI+ InvalidParameter,
    /// and the program ends) or crashes the runtime.
    /// </summary>
    internal class StatusLabel : ToolStripStatusLabel
    {
        public override string Text
        {
            get { return base.Text; }
            set
            {
                Control strip = Owner;
                if (strip != null && strip.IsHandleCreated && strip.InvokeRequired)
                    strip.BeginInvoke((Action)(() => base.Text = value));
                else
                    base.Text = value;
            }
        }
    }
}
