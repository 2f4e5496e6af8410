using System;

namespace SelsaVo
{
 /// <summary>
 /// Base of the page templates: fills in the {name} placeholders and puts the page head in front
 /// </summary>
 public class TemplateBase
 {
  private static Random random = new Random();

  private WebRequestDictionary request;

  public WebRequestDictionary Request
  {
   get
   {
    return(this.request);
   }
   set
   {
    this.request = value;
   }
  }

  /// <summary>
  /// A snippet that is a page (it starts with &lt;body or &lt;FRAMESET) gets the head with the
  /// styles, the link scripts and, where htmlValues holds refreshurl, the refresh; where the
  /// request holds scrollto, the page opens at that anchor.
  /// </summary>
  public HtmlString ConvertTemplate(HtmlValues htmlValues, HtmlString html)
  {
   string text = html.ToString();
   string start = text.TrimStart();

   if (start.StartsWith("<body", StringComparison.OrdinalIgnoreCase) || start.StartsWith("<FRAMESET"))
   {
    string head = @"<html><head><title>SelsaVo</title>";

    if (htmlValues.ContainsKey("refreshurl"))
    {
     head += "<meta http-equiv='refresh' content='{refreshtime}; url={refreshurl}&randomid={randomid}'>";
    }

    head += @"
<style type='text/css'>
 body, td { font-family: Tahoma, Verdana, sans-serif; font-size: 12px; }
 a { color: #003399; }
 .bold { font-weight: bold; }
 .active { font-weight: bold; color: #ffffff; background-color: #3366cc; }
 .infobar { margin: 0px; padding: 0px; background-color: #eeeeee; }
 .infobarstatus { font-weight: bold; background-color: #c8d4ec; padding: 2px; }
 .infobarinfo { padding: 2px; font-size: 11px; }
 .songlist { font-size: 11px; }
</style>
<script type='text/javascript'>
 function randomUrl(url) { return url + 'randomid=' + Math.floor(Math.random() * 1000000); }
 function openUrl(url) { window.location.href = randomUrl(url); }
 function openUrlInMain(url) { parent.frames['main'].location.href = randomUrl(url); }
 function openUrlInInfobar(url) { parent.frames['infobar'].location.href = randomUrl(url); }
</script>";

    if (Request.Get("scrollto").Length > 0)
    {
     head += "<script type='text/javascript'>window.onload = function() { location.hash = '" + System.Net.WebUtility.UrlEncode(Request.Get("scrollto")) + "'; };</script>";
    }

    head += "</head>";
    text = head + text + "</html>";
   }

   foreach (string name in htmlValues.Keys)
   {
    text = text.Replace("{" + name + "}", htmlValues[name]);
   }

   text = text.Replace("{randomid}", random.Next().ToString());
   text = text.Replace("{programversion}", Version.Instance.CurrentVersion());
   text = text.Replace("{resolutionx}", Request.Get("platform") == "PocketPC" ? "240" : "320");

   HtmlString result = new HtmlString();
   result.Set(text);
   return(result);
  }
 }
}
