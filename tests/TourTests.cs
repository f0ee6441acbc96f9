using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Samples.Location;
using MoMo;
using Xunit;

/// <summary>
/// Jobs 13 to 16: the tour classes, fed as their host, the cockpit program, feeds them.
/// </summary>
public class TourTests : Ui
{
    static void Feed(TourStatistics stats, double lat, double lon, float altitude, double distance)
    {
        GpsPosition reading = new GpsPosition();
        reading.dblLatitude = lat;
        reading.dblLongitude = lon;
        reading.flAltitudeWRTSeaLevel = altitude;
        stats.Position = reading;
        stats.Distance = distance;
    }

    static bool Near(Bitmap picture, int x, int y, Color color)
    {
        for (int dx = -2; dx <= 2; dx++)
            for (int dy = -2; dy <= 2; dy++)
                if (picture.GetPixel(x + dx, y + dy).ToArgb() == color.ToArgb()) return true;
        return false;
    }

    static Color OnScreen(Control control, int x, int y)
    {
        using (Bitmap pixel = new Bitmap(1, 1))
        {
            using (Graphics g = Graphics.FromImage(pixel))
                g.CopyFromScreen(control.PointToScreen(new Point(x, y)), Point.Empty, new Size(1, 1));
            return pixel.GetPixel(0, 0);
        }
    }

    static string RouteFile()
    {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), CockpitForm.APP_NAME);
        Directory.CreateDirectory(folder);
        return Path.Combine(folder, "route.txt");
    }

    FirstStatsForm ShowStats()
    {
        FirstStatsForm stats = (FirstStatsForm)Track(new FirstStatsForm { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100) });
        stats.Show();
        Pump(500);
        return stats;
    }

    [Fact]
    public void StatsWindow_DrawsAltitudes_PushedUntilRelease_EndHides()
    {
        CockpitForm.tStats.Reset();
        Feed(CockpitForm.tStats, 55, 37, 100, 60);
        Feed(CockpitForm.tStats, 55, 37, 300, 120);
        FirstStatsForm stats = ShowStats();
        // Samples 100 and 200: the second bar, at x = 25, is the full 70 pixels high.
        Assert.Equal(Color.LightBlue.ToArgb(), OnScreen(stats, 25, 80).ToArgb());
        Point route = stats.PointToScreen(new Point(210, 235));
        CockpitForm.routeForm.StartPosition = FormStartPosition.Manual;
        CockpitForm.routeForm.Location = new Point(600, 100);
        Xdo("mousemove " + route.X + " " + route.Y + " mousedown 1");
        Assert.Equal(Color.FromArgb(0x60, 0x90, 0xd0).ToArgb(), OnScreen(stats, 210, 235).ToArgb());
        Xdo("mouseup 1");
        Assert.Equal(Color.FromArgb(0xd8, 0xd8, 0xd8).ToArgb(), OnScreen(stats, 210, 235).ToArgb());
        Point end = stats.PointToScreen(new Point(40, 235));
        Xdo("mousemove " + end.X + " " + end.Y + " click 1");
        Assert.False(stats.Visible);
        CockpitForm.routeForm.Hide();
    }

    [Fact]
    public void RouteButton_ShowsRouteFromFileAndCurrentPosition()
    {
        File.WriteAllText(RouteFile(), "55.0;37.0\n55.1;37.1\n");
        CockpitForm.tStats.Reset();
        Feed(CockpitForm.tStats, 55.1, 37.1, 100, 10);
        FirstStatsForm stats = ShowStats();
        Point route = stats.PointToScreen(new Point(210, 235));
        Xdo("mousemove " + route.X + " " + route.Y + " click 1");
        RouteForm view = CockpitForm.routeForm;
        Assert.True(view.Visible);
        using (Bitmap shown = new Bitmap(view.ClientSize.Width, view.ClientSize.Height))
        {
            view.DrawToBitmap(shown, new Rectangle(Point.Empty, shown.Size));
            // 0.1 degrees fit 220 pixels: the route runs from (10, 258) to (230, 38), where the
            // position is marked.
            Assert.True(Near(shown, 120, 148, Color.Blue));
            Assert.True(Near(shown, 230, 38, Color.Red));
        }
        view.Hide();
    }

    [Fact]
    public void Distance_SamplesAltitudeBeyond50_FirstAsIs_ThenAveraged_Keeps200()
    {
        TourStatistics stats = new TourStatistics();
        Feed(stats, 0, 0, 310.6f, 50);
        Assert.Empty(stats.AQueue);
        Feed(stats, 0, 0, 310.6f, 51);
        Feed(stats, 0, 0, 300, 101);
        Feed(stats, 0, 0, 300, 102);
        Assert.Equal(new[] { 310, 305 }, stats.AQueue.ToArray());
        for (int i = 1; i <= 250; i++)
            Feed(stats, 0, 0, 300, 102 + i * 51);
        Assert.Equal(200, stats.AQueue.Count);
        Assert.Equal(300, stats.AQueue.Peek());
    }

    [Fact]
    public void Reset_ReadsRouteLinesUntilFirstBadOne()
    {
        File.WriteAllText(RouteFile(), "55.5;37.25\n56;38\nnorth;38\n57;39\n");
        TourStatistics stats = new TourStatistics();
        Assert.Equal(new[] { 55.5, 56 }, stats.Route.Select(p => p.dblLatitude));
        Assert.Equal(new[] { 37.25, 38 }, stats.Route.Select(p => p.dblLongitude));
    }

    [Fact]
    public void SpeedGauge_NeedleTurnsFromLeftToRight()
    {
        SpeedControl gauge = new SpeedControl();
        using (Bitmap dial = new Bitmap(gauge.Width, gauge.Height))
        {
            gauge.Speed = 25;
            gauge.DrawToBitmap(dial, new Rectangle(Point.Empty, dial.Size));
            Assert.True(Near(dial, 50, 45, Color.Black));
            Assert.False(Near(dial, 100, 45, Color.Black));
        }
        using (Bitmap dial = new Bitmap(gauge.Width, gauge.Height))
        {
            gauge.Speed = 75;
            gauge.DrawToBitmap(dial, new Rectangle(Point.Empty, dial.Size));
            Assert.True(Near(dial, 100, 45, Color.Black));
            Assert.False(Near(dial, 50, 45, Color.Black));
        }
        // Shown, the gauge redraws itself when the speed changes.
        Form cockpit = Track(new Form { StartPosition = FormStartPosition.Manual, FormBorderStyle = FormBorderStyle.None, Location = new Point(100, 100), ClientSize = gauge.Size });
        cockpit.Controls.Add(gauge);
        cockpit.Show();
        Pump(500);
        gauge.Speed = 25;
        Pump(500);
        Assert.Equal(Color.Black.ToArgb(), OnScreen(gauge, 50, 45).ToArgb());
    }
}
