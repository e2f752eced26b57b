// Stand-in for GMap.NET.Core (GMap.NET): the point, enums, manager and cache types that the atlas uses.
// No tiles are fetched or cached; the map control of this stand-in draws a plain background.
namespace GMap.NET
{
    using System.Globalization;

    /// <summary>
    /// A point given in degrees of latitude and longitude.
    /// </summary>
    public struct PointLatLng
    {
        #region Constructor
        /// <summary>
        /// Initializes a new point.
        /// </summary>
        /// <param name="lat">Latitude in degrees.</param>
        /// <param name="lng">Longitude in degrees.</param>
        public PointLatLng(double lat, double lng)
            : this()
        {
            this.Lat = lat;
            this.Lng = lng;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the latitude in degrees.
        /// </summary>
        public double Lat { get; set; }

        /// <summary>
        /// Gets or sets the longitude in degrees.
        /// </summary>
        public double Lng { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// The point as "lat, lng" in the invariant culture.
        /// </summary>
        /// <returns>The text.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", this.Lat, this.Lng);
        }
        #endregion
    }

    /// <summary>
    /// Where the map takes its tiles from.
    /// </summary>
    public enum AccessMode
    {
        ServerOnly,
        ServerAndCache,
        CacheOnly
    }

    /// <summary>
    /// How the mouse wheel zooms.
    /// </summary>
    public enum MouseWheelZoomType
    {
        /// <summary>
        /// Zooms at the pointer and brings that point to the centre.
        /// </summary>
        MousePositionAndCenter,

        /// <summary>
        /// Zooms around the centre.
        /// </summary>
        ViewCenter
    }

    /// <summary>
    /// The answer of a geocoder lookup.
    /// </summary>
    public enum GeoCoderStatusCode
    {
        /// <summary>
        /// The place was found.
        /// </summary>
        G_GEO_SUCCESS,

        /// <summary>
        /// The geocoder does not know the place.
        /// </summary>
        G_GEO_UNKNOWN_ADDRESS,

        /// <summary>
        /// The geocoder could not be reached.
        /// </summary>
        G_GEO_SERVER_ERROR
    }

    /// <summary>
    /// A store of map tiles.
    /// </summary>
    public interface PureImageCache
    {
    }

    /// <summary>
    /// The process-wide map settings.
    /// </summary>
    public class GMaps
    {
        #region Instance variables
        private static readonly GMaps instance = new GMaps();
        #endregion

        #region Constructor
        private GMaps()
        {
            this.Mode = AccessMode.ServerAndCache;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the one instance.
        /// </summary>
        public static GMaps Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Gets or sets the primary tile store (kept; the stand-in stores no tiles).
        /// </summary>
        public PureImageCache PrimaryCache { get; set; }

        /// <summary>
        /// Gets or sets where tiles come from (kept; the stand-in fetches no tiles).
        /// </summary>
        public AccessMode Mode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether routes are cached.
        /// </summary>
        public bool UseRouteCache { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether geocoder answers are cached.
        /// </summary>
        public bool UseGeocoderCache { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether placemarks are cached.
        /// </summary>
        public bool UsePlacemarkCache { get; set; }
        #endregion
    }
}

namespace GMap.NET.CacheProviders
{
    /// <summary>
    /// A tile store in a SQL Server database (only its connection string is kept).
    /// </summary>
    public class MsSQLPureImageCache : PureImageCache
    {
        /// <summary>
        /// Gets or sets the connection string of the store.
        /// </summary>
        public string ConnectionString { get; set; }
    }
}

namespace GMap.NET.MapProviders
{
    /// <summary>
    /// A source of map tiles. The stand-in draws no tiles: the name is shown on the plain background.
    /// </summary>
    public abstract class GMapProvider
    {
        #region Properties
        /// <summary>
        /// Gets the name of the map.
        /// </summary>
        public abstract string Name { get; }
        #endregion
    }

    /// <summary>
    /// Bing aerial images.
    /// </summary>
    public class BingSatelliteMapProvider : GMapProvider
    {
        #region Instance variables
        /// <summary>
        /// The one instance.
        /// </summary>
        public static readonly BingSatelliteMapProvider Instance = new BingSatelliteMapProvider();
        #endregion

        #region Properties
        /// <summary>
        /// Gets the name of the map.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Bing Satellite";
            }
        }
        #endregion
    }

    /// <summary>
    /// Google satellite images.
    /// </summary>
    public class GoogleSatelliteMapProvider : GMapProvider
    {
        #region Instance variables
        /// <summary>
        /// The one instance.
        /// </summary>
        public static readonly GoogleSatelliteMapProvider Instance = new GoogleSatelliteMapProvider();
        #endregion

        #region Properties
        /// <summary>
        /// Gets the name of the map.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Google Satellite";
            }
        }
        #endregion
    }

    /// <summary>
    /// Google terrain map.
    /// </summary>
    public class GoogleTerrainMapProvider : GMapProvider
    {
        #region Instance variables
        /// <summary>
        /// The one instance.
        /// </summary>
        public static readonly GoogleTerrainMapProvider Instance = new GoogleTerrainMapProvider();
        #endregion

        #region Properties
        /// <summary>
        /// Gets the name of the map.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Google Terrain";
            }
        }
        #endregion
    }
}
