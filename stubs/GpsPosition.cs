// Stand-in for GpsPosition from the GPS receiver's sample library
// (Microsoft.WindowsMobile.Samples.Location), which no registry serves: a plain position with the
// public fields the tour classes use. The example fills it as the receiver would.
namespace Microsoft.WindowsMobile.Samples.Location
{
    public class GpsPosition
    {
        public double dblLatitude;
        public double dblLongitude;
        public float flAltitudeWRTSeaLevel;
    }
}
