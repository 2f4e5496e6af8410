/*
 * Prepares sample data, starts the web server on a fixed port and sends real HTTP requests through
 * Sample.Get, which returns status, content type and body. The server is stopped in finally, so
 * the port is freed even when an assertion fails.
 */
using System.Linq;
using System.Net.Sockets;
using Xunit;

namespace SelsaVo.Tests
{
    /// <summary>
    /// The web server over loopback, on the configured port.
    /// </summary>
    public class WebServerTests
    {
        [Fact]
        public void ServesPagesAndImagesAndGoesOnAfterAFailedRequest()
        {
            Sample.Prepare();
            // The port is set before the server starts, and the listener address checked below
            // carries it.
            ApplicationConfig.Instance.Port = 6161;
            string address = "http://localhost:6161/";
            WebServer.StartWebServer();
            try
            {
                // The reported address uses the machine's host name, while requests go to
                // localhost.
                Assert.Equal("http://" + System.Net.Dns.GetHostName() + ":6161/", WebServer.Instance.ListenerAddress);
                Assert.StartsWith("Web server started at " + WebServer.Instance.ListenerAddress, Log.Instance.Read().Last().Description);

                var start = Sample.Get(address);
                Assert.Equal(200, start.Item1);
                Assert.StartsWith("text/html", start.Item2);
                Assert.Contains("SelsaVo start menu", start.Item3);
                // The user-agent string alone changes the page markup that is returned.
                Assert.Contains("width: 240px", Sample.Get(address, "Mozilla/4.0 (compatible; MSIE 4.01; Windows CE; PPC; 240x320)").Item3);
                Assert.Contains("margin-left:10px", Sample.Get(address + "songs?action=searchbar", "Mozilla/4.76 [en] (PalmOS; U; WebPro/3.0.1a; Palm-Arz1)").Item3);
                Assert.Contains("Search result for \"two words\"", Sample.Get(address + "songs?action=searchresult&search=two+words").Item3);

                var image = Sample.Get(address + "play.jpg");
                Assert.Equal(200, image.Item1);
                Assert.Equal("image/jpeg", image.Item2);
                Assert.Equal(404, Sample.Get(address + "nothere.jpg").Item1);

                // The request with id abc answers 500 and logs an Error entry, and the next
                // request still gets 200.
                Assert.Equal(500, Sample.Get(address + "songs?action=selectmedia&id=abc").Item1);
                Assert.Equal("Error", Log.Instance.Read().Last().Name);
                Assert.Equal(200, Sample.Get(address + "songs").Item1);
            }
            finally
            {
                WebServer.StopWebServer();
            }
            // Once stopped, a TCP connection to the port is refused.
            Assert.Throws<SocketException>(() => new TcpClient("localhost", 6161));
        }
    }
}
