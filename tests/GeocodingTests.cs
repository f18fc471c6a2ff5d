/*
 * Runs a Python geocoding stub on a free local port and points GoogleMapGeocode at its address
 * URI. xUnit's class fixture starts the stub once for all GeocodingTests and kills it after they
 * finish. The tests check coordinates for a known address, zeros for an unknown one, and that a
 * culture with a decimal comma still gives the same numbers.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ralmeVio.Components.Geocoding;
using Xunit;

namespace ralmeVio.Components.Tests
{
    /// <summary>The geocoding stand-in of stubs/geocoder, on a free port of 127.0.0.1</summary>
    public sealed class Geocoder : IDisposable
    {
        readonly Process process;
        public readonly string Uri;

        public Geocoder()
        {
            // Port 0 lets the OS pick a free port. The listener is stopped at once to release the
            // port for the Python process.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Site.Root, "stubs", "geocoder", "geocoder.py") + "\" " + port) { UseShellExecute = false });
            Uri = "http://127.0.0.1:" + port + "/geocode?address=";
            // Polls up to 100 times, 100 ms apart, about ten seconds, until the stub accepts a
            // connection. If it never does, the constructor returns anyway and the tests fail on
            // their requests.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            // Runs when xUnit disposes the fixture, after the last test of the class.
            process.Kill();
        }
    }

    public class GeocodingTests : IClassFixture<Geocoder>
    {
        readonly Geocoder geocoder;

        public GeocodingTests(Geocoder geocoder)
        {
            this.geocoder = geocoder;
        }

        ISpatialCoordinate Find(string address)
        {
            IGeocoding geocoding = new GoogleMapGeocode();
            return geocoding.GetCoordinates(address, null, geocoder.Uri, "xml");
        }

        [Fact]
        public void AListedAddressGivesItsCoordinatesAndAnUnlistedOneGivesZero()
        {
            ISpatialCoordinate found = Find("statue of liberty,  New York");
            Assert.Equal(40.6892m, found.Latitude);
            Assert.Equal(-74.0445m, found.Longitude);

            ISpatialCoordinate missing = Find("Nowhere Street 1");
            Assert.Equal(0m, missing.Latitude);
            Assert.Equal(0m, missing.Longitude);
        }

        [Fact]
        public void CoordinatesAreReadAlikeUnderADecimalCommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // ro-RO uses a comma as its decimal separator, so these coordinates must still come
            // out as 44.4275 and 26.0875.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ro-RO");
            try
            {
                ISpatialCoordinate found = Find("Palace of the Parliament, Bucharest");
                Assert.Equal(44.4275m, found.Latitude);
                Assert.Equal(26.0875m, found.Longitude);
            }
            finally
            {
                // Restoring the culture in finally keeps it from leaking into later tests on the
                // same thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
