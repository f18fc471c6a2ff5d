/*
 * Contract for a point whose latitude and longitude are settable decimals; geocoding returns this
 * type.
 */
namespace ralmeVio.Components.Geocoding
{
    public interface ISpatialCoordinate
    {
        decimal Latitude
        {
            get;
            set;
        }

        decimal Longitude
        {
            get;
            set;
        }
    }
}
