/*
 * Contract for resolving an address string into a coordinate through a configurable service.
 */
namespace ralmeVio.Components.Geocoding
{
    public interface IGeocoding
    {
        ISpatialCoordinate GetCoordinates(string address, string key, string googleUri, string outputType);
    }
}
