/*
 * UpdateAvailableWhenSiteSays answers a single request on port 6162 from a thread and points
 * WebRequest.DefaultWebProxy at that listener, so Version.Instance.UpdateAvailable reaches it
 * instead of the site. The answer is the given version followed by CRLF. The earlier proxy is
 * restored and the listener closed even if the check throws.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

namespace SelsaVo.Tests
{
    /// <summary>
    /// The update check reads version.txt from the download site, here through a proxy on loopback.
    /// </summary>
    public class UpdateTests
    {
        private static bool UpdateAvailableWhenSiteSays(string newest)
        {
            var site = new HttpListener();
            site.Prefixes.Add("http://+:6162/");
            site.Start();
            var answer = new Thread(() =>
            {
                var context = site.GetContext();
                Assert.EndsWith("/download/version.txt", context.Request.Url.AbsolutePath);
                byte[] body = Encoding.ASCII.GetBytes(newest + "\r\n");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            answer.Start();
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy("http://localhost:6162/");
                return Version.Instance.UpdateAvailable();
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                // The join is limited to 5 seconds, so a check that never sends a request does not
                // hang the test.
                answer.Join(5000);
                site.Close();
            }
        }

        [Fact]
        public void ANewerVersionOnTheSiteIsAnUpdate()
        {
            var current = System.Reflection.Assembly.GetAssembly(typeof(Broker)).GetName().Version;
            // Starting from the assembly's own version, a build one higher or a minor one higher
            // counts as an update, and the same version does not.
            Assert.True(UpdateAvailableWhenSiteSays(current.Major + "." + current.Minor + "." + (current.Build + 1) + ".0"));
            Assert.True(UpdateAvailableWhenSiteSays(current.Major + "." + (current.Minor + 1) + ".0.0"));
            Assert.False(UpdateAvailableWhenSiteSays(Version.Instance.CurrentVersion()));
        }
    }
}
