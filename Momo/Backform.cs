using System.Windows.Forms;

namespace Momo
{
    /// <summary>
    /// The selection overlay. MainForm sets its size, border, cursor, opacity and handlers.
    /// </summary>
    class Backform : Form
    {
        private bool closing;

        public Backform()
        {
            // Manual, so the Location 0,0 that MainForm sets holds.
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// A press that cancels the selection closes the overlay while the button is still down.
        /// The release would then reach no window and Mono would count that button as held on the
        /// next overlay, so the overlay goes only once the button is released.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!closing && Control.MouseButtons != MouseButtons.None)
            {
                closing = true;
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (closing)
            {
                this.Close();
            }
        }
    }
}
