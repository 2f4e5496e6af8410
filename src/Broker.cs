/*
 * Routes each web request, by its "command" value, to the start screen or the media player, and
 * wraps the returned HTML with its MIME type in a BrokerResult. The Broker creates one MainScreen
 * and one MediaPlayer and keeps them for its lifetime. Both receive an HtmlValues preloaded with
 * the library's audio and radio counts. Once Stop has been called, every Execute returns null.
 */
using System.Windows.Forms;

namespace SelsaVo
{
 /// <summary>
 /// Broker between the main html screen and the MediaPlayer
 /// </summary>
 public class Broker
 {
  private MediaPlayer mediaPlayer;
  private MainScreen mainScreen;
  private Log log;
  
  private bool running;

  public Broker()
  {
   log = Log.Instance;
   mainScreen = new MainScreen();
   mediaPlayer = new MediaPlayer();
   
   running = true;
  }

  public void Stop()
  {
   running = false;
   mediaPlayer.Stop();
  }

  /// <summary>
  /// Every branch answers text/html, and any command other than main, songs or radio falls back to
  /// the main screen.
  /// </summary>
  public BrokerResult Execute(WebRequestDictionary request)
  {
   BrokerResult result = new BrokerResult();

   if (running)
   {
    HtmlValues htmlValues = new HtmlValues();

    htmlValues.Add("audiocount", mediaPlayer.AudioCount().ToString());
    htmlValues.Add("radiocount", mediaPlayer.RadioCount().ToString());

    if (request.Get("command") == "main")
    {
     result.MimeType = "text/html";
     result.Data  = mainScreen.Execute(request, htmlValues);
    }
    else if (request.Get("command") == "songs")
    {
     result.MimeType = "text/html";
     result.Data = mediaPlayer.Execute(request, htmlValues);
    }
    else if (request.Get("command") == "radio")
    {
     result.MimeType = "text/html";
     // The radio command reuses the media player but first overwrites any action in the request
     // with mainwithradio.
     request.Set("action", "mainwithradio");
     result.Data = mediaPlayer.Execute(request, htmlValues);
    }
    else
    {
     result.MimeType = "text/html";
     result.Data  = mainScreen.Execute(request, htmlValues);
    }

    return(result);
   }

   return(null);
  }
 }

 public class BrokerResult
 {
  private string mimeType;
  private HtmlString data;

  public BrokerResult()
  {
  }

  public string MimeType
  {
   get
   {
    return(this.mimeType);
   }
   set
   {
    this.mimeType = value;
   }
  }

  public HtmlString Data
  {
   get
   {
    return(this.data);
   }
   set
   {
    this.data = value;
   }
  }
 }
}
