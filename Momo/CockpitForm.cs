using System;
using System.Drawing;

namespace MoMo
{
    /// <summary>
    /// The static members of the tour program's main form that the tour classes use. That form,
    /// with its GPS receiver, is not part of this project: its host (see the example) feeds tStats.
    /// </summary>
    public static class CockpitForm
    {
        /// <summary>
        /// The program's folder under the application-data folder, where route.txt is read.
        /// </summary>
        public const string APP_NAME = "MoMo";
        public static TourStatistics tStats = new TourStatistics();
        public static Resolution res = new Resolution();
        /// <summary>
        /// The click sound; FirstStatsForm sets it.
        /// </summary>
        public static Sound snipp;
        public static RouteForm routeForm = new RouteForm();
    }

    /// <summary>
    /// Scales point sizes to the fixed-pixel images: 1 at 96 DPI.
    /// </summary>
    public class Resolution
    {
        public float FontScaleRatio;

        public Resolution()
        {
            using (Graphics G = Graphics.FromHwnd(IntPtr.Zero))
            {
                FontScaleRatio = 96f / G.DpiX;
            }
        }
    }
}
