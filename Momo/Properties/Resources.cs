using System.Resources;

namespace MoMo.Properties
{
    /// <summary>
    /// The strings in Properties/Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager manager = new ResourceManager("MoMo.Properties.Resources", typeof(Resources).Assembly);

        internal static string LAT_STR
        {
            get { return manager.GetString("LAT_STR"); }
        }

        internal static string LON_STR
        {
            get { return manager.GetString("LON_STR"); }
        }
    }
}
