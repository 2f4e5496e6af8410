/*
 * Runs the web remote as a single HTTP server. Start makes a fresh Broker and HttpListener and
 * hands requests to a background thread. Serve answers them one at a time through Answer until
 * StopListening closes the listener and joins that thread. A request whose path has a dot gets a
 * file from the images folder; any other becomes a WebRequestDictionary for the Broker, whose
 * result is sent back as UTF-8.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace SelsaVo
{
 /// <summary>
 /// Serves the web remote: pages come from the Broker, the page images from the images folder
 /// beside the program
 /// </summary>
 public class WebServer
 {
  public static readonly WebServer Instance = new WebServer();

  private Log log;
  private HttpListener listener;
  private Thread thread;
  private Broker broker;

  private WebServer()
  {
   log = Log.Instance;
  }

  /// <summary>
  /// The address of this server: machine host name and configured port.
  /// </summary>
  public string ListenerAddress
  {
   get
   {
    // Built on each read, so it follows the configured port and names this host even though Start
    // listens on every host name.
    return("http://" + Dns.GetHostName() + ":" + ApplicationConfig.Instance.Port + "/");
   }
  }

  public static void StartWebServer()
  {
   Instance.Start();
  }

  /// <summary>
  /// Stops serving and the Broker.
  /// </summary>
  public static void StopWebServer()
  {
   Instance.StopListening();
   if (Instance.broker != null)
   {
    // Before any Start both the listener and the Broker are null, and this stop does nothing.
    Instance.broker.Stop();
   }
  }

  /// <summary>
  /// Stops serving only.
  /// </summary>
  public static void StopService()
  {
   Instance.StopListening();
  }

  /// <summary>
  /// Serves again with a new Broker, so its MediaPlayer reads the current cache.
  /// </summary>
  public static void RestartWebServer()
  {
   // Start always builds a new Broker, so the restart drops the old one after stopping it.
   StopWebServer();
   StartWebServer();
  }

  private void Start()
  {
   broker = new Broker();
   listener = new HttpListener();
   // The + prefix binds the port for every host name; the listener is started before the thread,
   // because the thread's loop runs only while IsListening is true.
   listener.Prefixes.Add("http://+:" + ApplicationConfig.Instance.Port + "/");
   listener.Start();
   thread = new Thread(new ThreadStart(Serve));
   // A background thread does not keep the process alive after the forms close.
   thread.IsBackground = true;
   thread.Start();
   log.Add("Message", "Web server started at " + ListenerAddress);
  }

  private void StopListening()
  {
   if (listener != null)
   {
    // Closing makes the pending GetContext throw, which ends Serve's loop; Join waits for that,
    // and clearing the field makes a second stop do nothing.
    listener.Close();
    thread.Join();
    listener = null;
    log.Add("Message", "Web server stopped at " + ListenerAddress);
   }
  }

  /// <summary>
  /// Answers one request after another until the listener is closed.
  /// </summary>
  private void Serve()
  {
   // The loop keeps its own reference, so a later Start that replaces the field leaves this loop
   // on the listener it began with.
   HttpListener serving = listener;

   while (serving.IsListening)
   {
    HttpListenerContext context;
    try
    {
     context = serving.GetContext();
    }
    catch (Exception)
    {
     break;
    }

    try
    {
     Answer(context);
    }
    catch (Exception e)
    {
     // A failed request is logged and answered with 500, and the loop goes on with the next one.
     log.Add("Error", context.Request.RawUrl + ": " + e.Message);
     context.Response.StatusCode = 500;
    }

    try
    {
     // Closing sends the response; a failing close is ignored so that it cannot end the loop.
     context.Response.Close();
    }
    catch (Exception)
    {
    }
   }
  }

  private void Answer(HttpListenerContext context)
  {
   HttpListenerRequest httpRequest = context.Request;
   HttpListenerResponse response = context.Response;
   string path = httpRequest.Url.AbsolutePath.Trim('/');

   if (path.Contains("."))
   {
    // Only the last path segment is kept, so "/x/play.jpg" and "/play.jpg" both read
    // images/play.jpg beside the program; a missing file gets 404 with no body.
    string fileName = Path.Combine(Path.Combine(Globals.Instance.StartupPath, "images"), Path.GetFileName(path));
    if (File.Exists(fileName))
    {
     response.ContentType = System.Web.MimeMapping.GetMimeMapping(fileName);
     Write(response, File.ReadAllBytes(fileName));
    }
    else
    {
     response.StatusCode = 404;
    }
    return;
   }

   WebRequestDictionary request = new WebRequestDictionary();
   // The first segment is the command: "/songs?action=infobar" gives command "songs" and action
   // "infobar", and the root gives an empty command.
   request.Set("command", path.Split('/')[0]);

   System.Collections.Specialized.NameValueCollection query = System.Web.HttpUtility.ParseQueryString(httpRequest.Url.Query);
   foreach (string name in query.AllKeys)
   {
    // Query parts without "=" come back under a null key and are skipped.
    if (name != null)
    {
     request.Set(name, query[name]);
    }
   }

   // A missing User-Agent counts as empty; only these two kinds of device get a platform entry.
   string userAgent = httpRequest.UserAgent ?? "";
   if (userAgent.Contains("Windows CE"))
   {
    request.Set("platform", "PocketPC");
   }
   else if (userAgent.Contains("Palm"))
   {
    request.Set("platform", "Palm");
   }

   BrokerResult result = broker.Execute(request);
   if (result == null)
   {
    // When the Broker returns no result, the answer is 503 with no body.
    response.StatusCode = 503;
    return;
   }

   response.ContentType = result.MimeType + "; charset=utf-8";
   Write(response, Encoding.UTF8.GetBytes(result.Data.ToString()));
  }

  private static void Write(HttpListenerResponse response, byte[] data)
  {
   // The length is set before the first write, because writing sends the headers.
   response.ContentLength64 = data.Length;
   response.OutputStream.Write(data, 0, data.Length);
  }
 }
}
