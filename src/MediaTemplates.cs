/*
 * Produces the HTML for the song and radio pages. Framesets split the window into a play bar, an
 * info bar, an optional search bar and a main frame, and each frame URL calls /songs with an
 * action. It also builds the bodies for those frames and the album-grouped song list. Most methods
 * append markup with braced names such as {randomid}, {songlist} or {statusHtml} and return it
 * through ConvertTemplate with the caller's HtmlValues. SearchBar returns its markup as built, and
 * BuildCompleteHtmlListOfAlbums returns a plain string. MainWithSearchHtml and SearchBar read the
 * platform from Request, so it must be set first.
 */
using System.Collections.Generic;
using System.Net;

namespace SelsaVo
{
 /// <summary>
 /// Contains the templates for all functions in the MediaTemplates class
 /// </summary>
 public class MediaTemplates : TemplateBase
 {
  /// <summary>
  /// Three rows: a 24 px play bar, a 58 px info bar, and the remainder for the media collection
  /// list, scrolled to the #current anchor.
  /// </summary>
  public HtmlString MainHtml(HtmlValues htmlValues)
  {
   HtmlString sb = new HtmlString();
   sb.Append(@"
              <FRAMESET border=0 style='border:0px;' rows='24, 58, *'>
               <FRAME scrolling=no MARGINWIDTH=0px MARGINHEIGHT=2px name=playbar src=/songs?action=playbar&randomid={randomid}>
               <FRAME scrolling=no MARGINWIDTH=0px MARGINHEIGHT=0px name=infobar src=/songs?action=infobar&randomid={randomid}>
               <FRAME MARGINWIDTH=2px MARGINHEIGHT=4px name=main src=/songs?action=mediacollections&randomid={randomid}#current>
              </FRAMESET>
             ");
   return (ConvertTemplate(htmlValues, sb));
  }

  /// <summary>
  /// Same layout as MainHtml, but the main frame shows a search for "Radio Station", the artist
  /// MediaFarm gives every radio item, so it lists the radio entries.
  /// </summary>
  public HtmlString MainRadioHtml(HtmlValues htmlValues)
  {
   HtmlString sb = new HtmlString();
   sb.Append(@"
              <FRAMESET border=0 style='border:0px;' rows='24, 58, *'>
               <FRAME scrolling=no MARGINWIDTH=0px MARGINHEIGHT=2px name=playbar src=/songs?action=playbar&randomid={randomid}>
               <FRAME scrolling=no MARGINWIDTH=0px MARGINHEIGHT=0px name=infobar src=/songs?action=infobar&randomid={randomid}>
               <FRAME MARGINWIDTH=2px MARGINHEIGHT=4px name=main src=/songs?action=searchresult&search=Radio%20Station&randomid={randomid}#current>
              </FRAMESET>
             ");
   return (ConvertTemplate(htmlValues, sb));
  }

  /// <summary>
  /// Adds a fourth row for the search bar: 46 px for one named platform and 32 px otherwise. The
  /// play bar gets displayMode=search so that its search button leads back.
  /// </summary>
  public HtmlString MainWithSearchHtml(HtmlValues htmlValues)
  {
   HtmlString sb = new HtmlString();
   switch (Request.Get("platform"))
   {
    case "PocketPC":
     sb.Append("<FRAMESET border=0 style='border:0px;' rows='24, 58, 32, *'>");
     break;

    case "Palm":
     sb.Append("<FRAMESET border=0 style='border:0px;' rows='24, 58, 46, *'>");
     break;

    default:
     sb.Append("<FRAMESET border=0 style='border:0px;' rows='24, 58, 32, *'> ");
    break;
   }

   sb.Append(@"
               <FRAME scrolling=no MARGINWIDTH=0px MARGINHEIGHT=2px name=playbar src=/songs?action=playbar&displayMode=search&randomid={randomid}>
               <FRAME scrolling=no MARGINWIDTH=0px MARGINHEIGHT=0px name=infobar src=/songs?action=infobar&randomid={randomid}>
               <FRAME scrolling=no MARGINWIDTH=2px MARGINHEIGHT=0px name=searchbar src=/songs?action=searchbar&randomid={randomid}>
               <FRAME MARGINWIDTH=2px MARGINHEIGHT=4px name=main src=/songs?action=searchresult&randomid={randomid}>
              </FRAMESET>
             ");
   return (ConvertTemplate(htmlValues, sb));
 }
 
 public HtmlString MediaCollections(HtmlValues htmlValues)
  {
   HtmlString sb = new HtmlString();
   sb.Append(@"
			<body style='margin-left:2px;' bgcolor=#eeeeee color=#FFFFFF>
               <b>Media collections</b><br />
               {mediacollectionlist}
               <br />
			   <br />
			</body>");
   return (ConvertTemplate(htmlValues, sb));
  }

 /// <summary>
 /// htmlValues.Add throws if refreshurl is already present, so a given HtmlValues can pass through
 /// this method or RadioStation only once.
 /// </summary>
 public HtmlString MediaCollection(HtmlValues htmlValues)
 {
  htmlValues.Add("refreshurl", "/songs?action=mediacollection");
  HtmlString sb = new HtmlString();
  sb.Append(@"
			<body style='margin-left:2px;' bgcolor=#eeeeee color=#FFFFFF>
			<div class=songlist>
			{songlist} <br>
			</div></body>");
  return(ConvertTemplate(htmlValues, sb));
 }

 /// <summary>
 /// Same body as MediaCollection, but without adding refreshurl.
 /// </summary>
 public HtmlString SongList(HtmlValues htmlValues)
 {
  HtmlString sb = new HtmlString();
  sb.Append(@"
			<body style='margin-left:2px;' bgcolor=#eeeeee color=#FFFFFF>
			<div class=songlist>
			{songlist} <br>
			</div></body>");
  return(ConvertTemplate(htmlValues, sb));
 }

 public HtmlString RadioStation(HtmlValues htmlValues)
 {
  htmlValues.Add("refreshurl", "/songs?action=mediacollection");
  HtmlString sb = new HtmlString();
  sb.Append(@"
			<body style='margin-left:2px;' bgcolor=#eeeeee color=#FFFFFF>
			<div class=songlist>
			Radio Station: <b>{radiotitle}</b><br>
			Bit Rate: {bitrate} bps<br>
            Copyright: {copyright}<br>
            <br>
			{banner}
			</div></body>");
  return(ConvertTemplate(htmlValues, sb));
 }

 /// <summary>
 /// Indexing htmlValues["artist"] and ["album"] throws KeyNotFoundException if the caller left them
 /// out. With an artist, the line is artist, song and time, with the album in parentheses when
 /// present; without an artist, info stays empty.
 /// </summary>
 public HtmlString InfoBar(HtmlValues htmlValues)
 {
  HtmlString sbInfo = new HtmlString();
  if (htmlValues["artist"].ToString().Length > 0)
  {
   if (htmlValues["album"].ToString().Length == 0)
   {
    sbInfo.Append("{artist} - {song} {time}");
   }
   else
   {
    sbInfo.Append("{artist} - {song} ({album}) {time}");
   }
   // The snippet is converted on its own first, so its placeholders are filled before the text is
   // stored as info and placed in the outer body.
   sbInfo = ConvertTemplate(htmlValues, sbInfo);
  }

  // Add throws if info is already present in htmlValues.
  htmlValues.Add("info", sbInfo.ToString());

  HtmlString sb = new HtmlString();
  sb.Append(@"
			<body class='infobar'>
			<div class='infobarstatus'>{statusHtml}</div>
			<div class='infobarinfo'>{info}</div></body>");
  return (ConvertTemplate(htmlValues, sb));
 }

 /// <summary>
 /// Each variant is a GET form that targets the main frame and submits action=searchresult with the
 /// typed text to /songs. One platform adds margins, and the default uses a wider 20-character
 /// field.
 /// </summary>
 public HtmlString SearchBar(HtmlValues htmlValues, string search)
 {
  HtmlString sb = new HtmlString();
  sb.Append("<body style='background-color: #dddddd;'>");

  switch (Request.Get("platform"))
  {
   case "PocketPC":
    sb.Append("<form name=myform id=myform target='main' action='/songs'>");
    sb.Append("<input name=action value=searchresult type=hidden>");
    sb.Append("<input size=10 style='vertical-align: top;' id=search name=search type=text value=''> ");
    sb.Append("<input type=submit value=search name=''>");
    sb.Append("</form>");
    break;

   case "Palm":
    sb.Append("<form style='margin-left:10px; margin-top:10px;' name=myform id=myform target='main' action='/songs'>");
    sb.Append("<input name=action value=searchresult type=hidden>");
    sb.Append("<input size=10 style='vertical-align: top;' id=search name=search type=text value=''> ");
    sb.Append("<input type=submit value=search name=''>");
    sb.Append("</form>");
    break;

   default:
    sb.Append("<form name=myform id=myform target='main' action='/songs'>");
    sb.Append("<input name=action value=searchresult type=hidden>");
    sb.Append("<input style='margin-left:4px; margin-top:4px;' size=20 style='vertical-align: top;' id=search name=search type=text value=''> ");
    sb.Append("<input style='margin-top:4px;' type=submit value=search name=''>");
    sb.Append("</form>");
   break;
  }

  sb.Append("</body>");
  return(sb);
 }

  /// <summary>
  /// Buttons call javascript helpers that load /songs actions into the main frame or the info bar,
  /// while the home and search links replace the whole frameset through target=_parent.
  /// </summary>
  public HtmlString PlayBar(HtmlValues htmlValues, string displayMode)
 {
  HtmlString sb = new HtmlString();
  sb.Append(@"
 			 <body style='margin-left:2px; background-color: #e5e5e5;'>
			 <a target=_parent href=/main><img border=0 src='home.jpg'></a>
			 <a href=""javascript:openUrlInMain('/songs?action=clear&')""><img border=0 src='clear.jpg'></a>
			 <a href=""javascript:openUrlInInfobar('/songs?action=resume&')""><img border=0 src='play.jpg'></a>
			 <a href=""javascript:openUrlInInfobar('/songs?action=stop&')""><img border=0 src='stop.jpg'></a>
			 <a href=""javascript:openUrlInInfobar('/songs?action=pause&')""><img border=0 src='pause.jpg'></a>
			 <a href=""javascript:openUrlInInfobar('/songs?action=previous&')""><img border=0 src='rewind.jpg'></a>
			 <a href=""javascript:openUrlInInfobar('/songs?action=next&')""><img border=0 src='forward.jpg'></a>
			 <a href=""javascript:openUrlInMain('/songs?action=mediacollection&')""><img border=0 src='playlist.jpg'></a>
			 <a href=""javascript:openUrlInMain('/songs?action=mediacollections&')""><img border=0 src='playlists.jpg'></a>
            ");

  // In search mode the search button returns to the plain frameset via action=main; otherwise it
  // opens the search layout via action=mainwithsearch.
  if (displayMode == "search")
  {
   sb.Append("<a target=_parent href=/songs?action=main><img border=0 src='search.jpg'></a>");
  }
  else
  {
   sb.Append("<a target=_parent href=/songs?action=mainwithsearch><img border=0 src='search.jpg'></a>");
  }

  sb.Append("</small></body>");
  return (ConvertTemplate(htmlValues, sb));
 }

 /// <summary>
 /// Emits a title, then one link per item, writing an album or location heading whenever Album
 /// differs from the previous item's. Grouping therefore follows order: albums A, A, B, A give the
 /// headings A, B, A.
 /// </summary>
 public string BuildCompleteHtmlListOfAlbums(HtmlValues htmlValues, List<Media> catalog)
 {
  string sbHtmlPlaylist = "";
  
  // Starts as "---", so the first item always gets a heading unless its Album is literally "---".
  string albumCompare = "---";

  // The exact term "Radio Station" gets a fixed heading; any other search term is shown as
  // SearchResult HTML encoded it.
  if (htmlValues["searchparameter"].ToString() == "Radio Station")
  {
   sbHtmlPlaylist += "<b>Radio Stations</b><br>";
  }
  else
  {
   sbHtmlPlaylist += string.Format("<b>Search result for \"{0}\"</b><br>", htmlValues["searchparameter"]);
  }

  foreach (Media media in catalog)
  {
   if (media.Album != albumCompare)  
   {
    sbHtmlPlaylist += "<span class=bold>";
    
    switch (media.MediaType)
    {
     case Media.mediaTypes.Audio:
      sbHtmlPlaylist += "<br>Album: " + WebUtility.HtmlEncode(media.Album);
      break;

     case Media.mediaTypes.Radio:
      // Radio items hold their stream location in Album, so here it is labelled Location.
      sbHtmlPlaylist += "<br>Location: " + WebUtility.HtmlEncode(media.Album);
      break;
    }

    sbHtmlPlaylist += "</span><br>\n";
   }

   switch (media.MediaType)
   {
    case Media.mediaTypes.Audio:
     // Audio links send action=add with the Id and radio links send action=playradio; both load
     // into the info bar.
     sbHtmlPlaylist = sbHtmlPlaylist
        + " <dt><a href=\"javascript:openUrlInInfobar('songs?action=add&id=" 
        + media.Id
        + "&')\">"
        +WebUtility.HtmlEncode(media.Artist) + ": " + WebUtility.HtmlEncode(media.Title) + "</a><br>\n";
     break;

    case Media.mediaTypes.Radio:
     sbHtmlPlaylist = sbHtmlPlaylist
        + " <dt><a href=\"javascript:openUrlInInfobar('songs?action=playradio&id=" 
        + media.Id
        + "&')\">"
        +WebUtility.HtmlEncode(media.Artist) + ": " + WebUtility.HtmlEncode(media.Title) + "</a><br>\n";
     break;
   }

   albumCompare = media.Album;
  }

  return (sbHtmlPlaylist);
 }
 }
}
