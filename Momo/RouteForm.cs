using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Samples.Location;

namespace MoMo
{
    /// <summary>
    /// The route view: the route that TourStatistics read, scaled to fit the window, and the
    /// current position marked on it.
    /// </summary>
    public class RouteForm : Form
    {
        private const int MARGIN = 10;
        private GpsPosition actualPosition;

        public RouteForm()
        {
            this.Text = "Route";
            this.ClientSize = new Size(240, 268);
            this.BackColor = Color.White;
        }

        public void SetActualPosition(GpsPosition position)
        {
            actualPosition = position;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<GpsPosition> points = new List<GpsPosition>(CockpitForm.tStats.Route);
            if (actualPosition != null)
                points.Add(actualPosition);
            if (points.Count == 0)
                return;
            double minLat = points.Min(p => p.dblLatitude), minLon = points.Min(p => p.dblLongitude);
            // One scale for both axes, so the route keeps its shape.
            double scale = Math.Min(
                (ClientSize.Width - 2 * MARGIN) / Math.Max(points.Max(p => p.dblLongitude) - minLon, 1e-9),
                (ClientSize.Height - 2 * MARGIN) / Math.Max(points.Max(p => p.dblLatitude) - minLat, 1e-9));
            Func<GpsPosition, PointF> map = p => new PointF(
                MARGIN + (float)((p.dblLongitude - minLon) * scale),
                ClientSize.Height - MARGIN - (float)((p.dblLatitude - minLat) * scale));
            List<GpsPosition> route = CockpitForm.tStats.Route;
            for (int i = 1; i < route.Count; i++)
                e.Graphics.DrawLine(new Pen(Color.Blue, 2), map(route[i - 1]), map(route[i]));
            if (actualPosition != null)
            {
                PointF at = map(actualPosition);
                e.Graphics.FillEllipse(Brushes.Red, at.X - 5, at.Y - 5, 10, 10);
            }
        }
    }
}
