using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SelsaVo.Tests
{
    /// <summary>
    /// The program's surroundings as a start lays them: the sample library of the WMPLib
    /// stand-in, and the test output folder (with images/ and the icon) as the program folder.
    /// </summary>
    internal static class Sample
    {
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');

        static Sample()
        {
            Environment.SetEnvironmentVariable("WMPLIB_LIBRARY", Path.Combine(Folder, "library.txt"));
            Globals.Instance.StartupPath = Folder;
        }

        /// <summary>
        /// Runs the static constructor above before a test touches the library or the folder.
        /// </summary>
        public static void Prepare()
        {
        }

        /// <summary>
        /// Asks the Broker as WebServer does: the command, then the query's parameters.
        /// </summary>
        public static string Page(Broker broker, string command, string query = "", string platform = null)
        {
            var request = new WebRequestDictionary();
            request.Set("command", command);
            foreach (string pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                request.Set(pair.Split('=')[0], pair.Split('=')[1]);
            if (platform != null)
                request.Set("platform", platform);
            return broker.Execute(request).Data.ToString();
        }

        public static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Call(object owner, string method)
        {
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, null });
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static int Count(string text, string part)
        {
            return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
        }

        /// <summary>
        /// Status code and body of a GET, for the loopback tests.
        /// </summary>
        public static Tuple<int, string, string> Get(string url, string userAgent = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            request.UserAgent = userAgent;
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return Tuple.Create((int)response.StatusCode, response.ContentType, reader.ReadToEnd());
        }
    }
}
