/*
 * Wraps a StringBuilder that page builders append HTML fragments to; every Append and Set adds a
 * line break after the fragment, and Set first discards the earlier contents.
 */
using System.Text;

namespace SelsaVo
{
 /// <summary>
 /// Abstraction of the HTML string
 /// </summary>
 public class HtmlString
 {
  private StringBuilder html = new StringBuilder();

  public void Append(string htmlSnip)
  {
   html.AppendLine(htmlSnip);
  }

  public void Append(HtmlString htmlSnip)
  {
   html.AppendLine(htmlSnip.ToString());
  }

  public void Set(string htmlSnip)
  {
   html = new StringBuilder();
   html.AppendLine(htmlSnip);
  }

  public override string ToString()
  {
   return (html.ToString());
  }

  public void Replace(string oldString, string newString)
  {
   html.Replace(oldString, newString);
  }
 }
}
