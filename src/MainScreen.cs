/*
 * Renders the start page: a toolbar linking to songs and radio, a version banner, the audio and
 * radio counts, and a registration notice chosen from Registration. The markup carries braced
 * names such as {resolutionx}, {programversion}, {audiocount} and {radiocount}. It is passed to
 * ConvertTemplate together with the caller's HtmlValues, which the Broker fills with the two
 * counts.
 */
using System;

namespace SelsaVo
{
 /// <summary>
 /// Contains the main menu screen
 /// </summary>
 public class MainScreen : TemplateBase
 {
  Log log;
  Registration registration;

  public MainScreen()
  {
   log = Log.Instance;
   registration = Registration.Instance;
  }

  public HtmlString Execute(WebRequestDictionary request, HtmlValues htmlValues)
  {
   log.Debug("MainScreen.cs", "Execute() - start");

   HtmlString sb = new HtmlString();
   
   sb.Append(@"
			 <body style='width: {resolutionx}px; margin:0px; padding:0px; background-color: #eeeeee;'>

             <div style='background-color: #e5e5e5; height: 22px;'>
               <div style='margin-top: 2px; margin-left: 2px;'>
                <a href=/songs><img border=0 src='songs.jpg'></a>
                <a href=/radio><img border=0 src='radio.jpg'></a>
               </div>  
             </div>

             <div class='infobarstatus' style='width: 100%;'>SelsaVo start menu</div>

			 <div style='height: 42px;' class='infobarinfo'>
                SelsaVo Version {programversion}.<br />
                Copyright (C) 2004-2005, The SelsaVo Team.
             </div>

			 <div style='background-color: #eeeeee; width: 100%; margin: 2px;'>
             <table>
             <tr>
              <td>
               <div class=bold>Welcome to SelsaVo!</div>
               You got {audiocount} <a href=/songs>songs</a> and {radiocount}
               Internet <a href=/radio>radio</a> stations at your fingertips.
              </td>
              <td>
               <img border=0 src='logo.jpg'>
              </td>
             <tr>
              <td colspan=2>");

   // Three notices are possible: registered with no free-version description, registered with a
   // description that is named in the text, or unregistered with the 60-minute limit and a pointer
   // to a license key.
   if (registration.Okay)
   {
    string description = registration.FreeVersionDescription();
    
    if (description == null)
    {
     sb.Append("This is a registrated version of SelsaVo - Thanks!");
    }
    else
    {
     sb.Append("This is a " + description + " without any limitations!");
    }
   }
   else
   {
    sb.Append(@"
               This is a unregistrated version of SelsaVo and therefore limited to 60 minutes.
               Go to our <a target=_blank href='http://www.songcontrol.example'>web site</a>
               and get a free license key.");
   }

   sb.Append("<br><br>Join the SelsaVo mailinglist by sending an e-mail to <a href='mailto:users-subscribe@songcontrol.example'>users-subscribe@songcontrol.example</a>.");

   sb.Append(@"
              </td>
             </tr>
             </table>
             </div>
			 </body>");
   // Stores the request on the TemplateBase before ConvertTemplate runs; templates in
   // MediaTemplates read Request.Get("platform") through this same property.
   this.Request = request;

   log.Debug("MainScreen.cs", "Execute() - end");

   return (ConvertTemplate(htmlValues, sb));
  }
 }
}
