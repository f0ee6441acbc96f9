using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Samples.Location;
using MoMo;

/// <summary>
/// Plays the host of the tour classes, the cockpit program with its GPS receiver: feeds a few
/// readings into CockpitForm.tStats, shows a SpeedControl and opens FirstStatsForm.
/// </summary>
static class Program
{
    [STAThread]
    static void Main()
    {
        for (int i = 0; i <= 40; i++)
        {
            GpsPosition reading = new GpsPosition();
            reading.dblLatitude = 55.75 + i * 0.0010;
            reading.dblLongitude = 37.61 + i * 0.0015;
            reading.flAltitudeWRTSeaLevel = 150 + (float)(40 * Math.Sin(i / 5.0));
            // As the cockpit does: the position before the distance, which takes the samples.
            CockpitForm.tStats.Position = reading;
            CockpitForm.tStats.SLatitude = reading.dblLatitude.ToString("00.00000");
            CockpitForm.tStats.SLongitude = reading.dblLongitude.ToString("00.00000");
            CockpitForm.tStats.Distance = i * 60;
        }
        Form cockpit = new Form();
        cockpit.Text = "Cockpit";
        cockpit.ClientSize = new Size(150, 70);
        cockpit.StartPosition = FormStartPosition.Manual;
        cockpit.Location = new Point(400, 20);
        SpeedControl gauge = new SpeedControl();
        gauge.Speed = 42;
        cockpit.Controls.Add(gauge);
        cockpit.Shown += delegate { new FirstStatsForm().Show(); };
        Application.Run(cockpit);
    }
}
