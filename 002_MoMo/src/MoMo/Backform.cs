using System.Windows.Forms;

namespace Momo
{
    /// <summary>
    /// The selection overlay. MainForm sets its size, border, cursor, opacity and handlers.
    /// </summary>
    class Backform : Form
    {
        public Backform()
        {
            // Manual, so the Location 0,0 that MainForm sets holds.
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.ShowInTaskbar = false;
        }
    }
}
