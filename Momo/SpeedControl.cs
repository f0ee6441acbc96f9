/*
 * Draws a speed gauge as a half ellipse on the control's bottom edge, with a needle pivoting at
 * its bottom centre. Setting Speed stores the value and invalidates the control, so the next
 * OnPaint recomputes the needle's end point.
 */
namespace MoMo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class SpeedControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private int speed;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // SpeedControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "SpeedControl";
            this.Size = new System.Drawing.Size(150, 70);

            this.ResumeLayout(false);
        }

        public SpeedControl()
        {
            // Until Speed is first set, the needle lies flat pointing left.
            speed = 0;

            InitializeComponent();
        }

        public int Speed
        {
            set
            {
                speed = value;
                // Queues a repaint so the needle moves to the new value.
                Invalidate();
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Maps 0..100 to 0..180 degrees, then -180..0, so the needle sweeps the upper half;
            // speed 50 gives -90, pointing straight up because screen y grows downward.
            int angle = (int)(speed * 1.8);
            angle -= 180;

            int radius = Height;

            Graphics g = e.Graphics;
            // Dividing by 180/π converts degrees to radians; at speed 0 on the default 150x70
            // size, cos gives -1 and end_x is 75 - 70 = 5.
            int end_x = Width / 2 + (int)(radius * Math.Cos(angle / (180 / Math.PI)));
            int end_y = Height + (int)(radius * Math.Sin(angle / (180 / Math.PI)));

            using (Pen needle = new Pen(Color.Black, 2))
                g.DrawLine(needle, Width / 2, Height, end_x, end_y);
            // Twice the height centres the ellipse on the bottom edge, so only its upper half
            // shows.
            g.DrawEllipse(Pens.Black, 0, 0, Width, Height * 2);
        }
    }
}
