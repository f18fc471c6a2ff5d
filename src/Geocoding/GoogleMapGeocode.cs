/*
 * Geocodes an address by fetching an XML response from a service URI and reading a location into a
 * Coordinate. GetGeocodeUri builds the request URI, and GetCoordinates loads the document and
 * walks GeocodeResponse, status, result, geometry and location in turn. The explicit IGeocoding
 * member forwards to the static method, so both entry points behave the same. A missing element or
 * a status other than OK leaves both values at zero.
 */
using System;
using System.Globalization;
using System.Web;
using System.Xml.Linq;

namespace ralmeVio.Components.Geocoding
{
    public class GoogleMapGeocode : IGeocoding
    {
        private static Uri GetGeocodeUri(string address, string key, string googleUri, string outputType)
        {
            address = HttpUtility.UrlEncode(address);
            // The encoded address is appended straight after googleUri, so googleUri must end
            // where the address value begins; e.g. "1 Main St" adds "1+Main+St&sensor=false".
            return new Uri(string.Format("{0}{1}&sensor=false", googleUri, address));
        }


        public static ISpatialCoordinate GetCoordinates(string address, string key, string googleUri, string outputType)
        {
            Uri requestUri = GetGeocodeUri(address, key, googleUri, outputType);
            // Both stay 0 unless a location is found, so (0, 0) also stands for a failed lookup; a
            // missing lat or lng alone zeroes just that value.
            decimal lat = 0, lng = 0;
            // The document is fetched synchronously, and a network or parse error propagates to
            // the caller.
            XDocument xDoc = XDocument.Load(requestUri.ToString());

            XElement xRoot = xDoc.Element("GeocodeResponse");
            if (xRoot != null)
            {
                XElement xElement = xRoot.Element("status");
                if (xElement != null)
                {
                    string statusCode = xElement.Value;
                    if (statusCode == "OK")
                    {
                        // Element returns the first matching child, so with several results only
                        // the first one is used.
                        XElement xResult = xRoot.Element("result");
                        if (xResult != null)
                        {
                            XElement xGeometry = xResult.Element("geometry");
                            if (xGeometry != null)
                            {
                                XElement xLocation = xGeometry.Element("location");
                                if (xLocation != null)
                                {
                                    XElement xlat = xLocation.Element("lat");
                                    // The service always writes a decimal point, whatever the
                                    // server's culture.
                                    if (xlat != null) lat = Convert.ToDecimal(xlat.Value, CultureInfo.InvariantCulture);
                                    XElement xlon = xLocation.Element("lng");
                                    if (xlon != null) lng = Convert.ToDecimal(xlon.Value, CultureInfo.InvariantCulture);
                                }
                            }
                        }
                    }
                }
            }
            return new Coordinate(lat, lng);
        }


        ISpatialCoordinate IGeocoding.GetCoordinates(string address, string key, string googleUri, string outputType)
        {
            return GetCoordinates(address, key, googleUri, outputType);
        }
    }
}
