/*
 * A mutable value type that holds a decimal latitude and longitude behind ISpatialCoordinate;
 * being a struct, assignment copies it, and returning it as the interface boxes a copy.
 */
namespace ralmeVio.Components.Geocoding
{
    public struct Coordinate : ISpatialCoordinate
    {
        private decimal _latitude;
        private decimal _longitude;

        public Coordinate(decimal latitude, decimal longitude)
        {
            _latitude = latitude;
            _longitude = longitude;
        }

        public decimal Latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }

        public decimal Longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }
    }
}
