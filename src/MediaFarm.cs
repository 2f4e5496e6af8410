/*
 * Builds and holds a catalog of the audio and radio items in the Windows Media Player library. The
 * constructor runs FetchSongMediaCollection, which takes a snapshot of the library and loads the
 * tab-separated cache.txt from the startup folder if one exists. It rebuilds the catalog from the
 * snapshot when the cached entry count differs from the library's audio plus radio count, or when
 * a refresh is forced. Ids are the snapshot indexes assigned at rebuild and saved in the cache.
 * ids backs ContainsId, while GetItem, GetArtist, GetTitle and GetAlbum index the snapshot
 * directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using WMPLib;

namespace SelsaVo
{
 /// <summary>
 /// Keeps a database of all media that can be played by Windows Media Player
 /// </summary>
 public class MediaFarm
 {
  private int count;
  public int RadioCount
  {
   get
   {
    return (radioCount);
   }
  }
  private int radioCount;

  public int AudioCount
  {
   get
   {
    return (audioCount);
   }
  }
  private int audioCount;

  private IWMPPlaylist all;

  private List<Media> catalog = new List<Media>();
  /// <summary>
  /// Used as a set of catalog Ids for ContainsId; the stored values are always 1.
  /// </summary>
  private Dictionary<int, int> ids = new Dictionary<int, int>();

  private Log log;
  private Globals globals;

  string CacheFilename = "";

  FormProgressBar progressBar;

  public MediaFarm()
  {
   log = Log.Instance;
   globals = Globals.Instance;
   CacheFilename = globals.StartupPath + "\\cache.txt";

   FetchSongMediaCollection(false);
  }

  public bool ContainsId(int id)
  {
   return(ids.ContainsKey(id));
  }

  /// <summary>
  /// Linear search over the first count entries; returns null when no Id matches.
  /// </summary>
  public Media GetSong(int id)
  {
   for (int x = 0; x < count; x++)
   {
    if (catalog[x].Id == id)
     return(catalog[x]);
   }

   return(null);
  }

  public IWMPMedia GetItem(int anItem)
  {
   return (all[anItem]);
  }

  public string GetArtist(int anItem)
  {
   return (all[anItem].getItemInfo("Artist"));
  }

  public string GetTitle(int anItem)
  {
   return (all[anItem].getItemInfo("Title"));
  }

  public string GetAlbum(int anItem)
  {
   return (all[anItem].getItemInfo("Album"));
  }

  private void ReadSongMediaCache()
  {
   TextReader tr = new System.IO.StreamReader(CacheFilename);

   log.Add("Message", "Reading song media collection cache from " + tr.ReadLine());
   log.Add("Message", "Cache filename " + CacheFilename);

   bool finished = true;
   string fileData = "";
   int id = -1;
   
   ids = new Dictionary<int,int>();
   catalog.Clear();
   count = 0;

   while (finished)
   {
    fileData = tr.ReadLine();

    if (fileData == null)
    {
     finished = false;
    }
    else
    {
     string[] lineData = fileData.Split('\t');

     // Only lines with exactly five tab-separated fields are kept, so a field containing a tab
     // causes its line to be skipped. A type other than audio or radio leaves MediaType at its
     // default. int.Parse throws on a non-numeric id, and ids.Add throws on a repeated one.
     if (lineData.Length == 5)
     {
      Media media = new Media();

      switch (lineData[0].ToLower())
      {
       case "audio":
        media.MediaType = Media.mediaTypes.Audio;
        break;

       case "radio":
        media.MediaType = Media.mediaTypes.Radio;
        break;
      }

      media.Artist = lineData[1];
      media.Album = lineData[2];
      media.Title = lineData[3];
      id = int.Parse(lineData[4],
              System.Globalization.CultureInfo.CurrentCulture);
      media.Id = id;
      
      ids.Add(id, 1);
      catalog.Add(media);
      count++;
     }
    }
   }

   tr.Close();

   log.Add("Message", "Done reading song media collection cache (" + count + " songs)");
  }

  private void WriteSongMediaCache(List<Media> catalog)
  {
   log.Add("Message", "Writing song media collection cache");
   
   TextWriter tw = new StreamWriter(CacheFilename);
   // The header line is the timestamp, and each entry follows as type, artist, album, title and Id
   // separated by tabs. The type is written as the enum name, e.g. Audio, which ReadSongMediaCache
   // lowercases on reading.
   tw.WriteLine(DateTime.Now);

   foreach(Media media in catalog)
   {
    tw.WriteLine("" + media.MediaType + "\t"
           + media.Artist + "\t"
           + media.Album + "\t"
           + media.Title + "\t"
           + media.Id);
   }

   tw.Close();
  }

  public void FetchSongMediaCollection(bool forceRefresh)
  {
   bool refreshMediaCollection = false;

   WindowsMediaPlayerClass wplayer = new WindowsMediaPlayerClass();

   if (wplayer == null)
   {
    wplayer = new WindowsMediaPlayerClass();

    if (wplayer == null)
    {
     Message.Instance.MessageBoxAndExit(Message.messageCode.NoWindowsMediaPlayerConnectionInMediaFarm);
    }
   }

   audioCount = wplayer.mediaCollection.getByAttribute("MediaType", "audio").count;
   radioCount = wplayer.mediaCollection.getByAttribute("MediaType", "radio").count;

   // The library snapshot is taken at the first fetch and again on a forced refresh.
   if (all == null || forceRefresh)
   {
    all = wplayer.mediaCollection.getAll();
   }

   if (System.IO.File.Exists(CacheFilename))
   {
    ReadSongMediaCache();
    refreshMediaCollection = false;
   }
   
   // On the first fetch with no cache file, count is 0, so any non-empty library triggers a
   // rebuild. For example, 120 audio plus 5 radio items against a 125-entry cache keeps the cache,
   // while against 124 entries they trigger a rebuild.
   if ((audioCount + radioCount) != count)
   {
    refreshMediaCollection = true;
   }

   if (refreshMediaCollection || forceRefresh)
   {
    // Intialize progress bar

    progressBar = new FormProgressBar();
    progressBar.Max = all.count; 
    progressBar.BaseText = "Refreshing media collection";
    progressBar.Show();

    log.Add("Message", "Refreshing media collection");

    catalog.Clear();
    ids = new Dictionary<int,int>();
    count = 0;

    int x;
    bool keepItem = false;
    string warningString = "";

    // Walks every snapshot item; the loop index becomes the Id, so it stays a valid index for
    // GetItem and the other accessors.
    for (x = 0; x < all.count; x++)
    {
     Media media = new Media();

     switch (all[x].getItemInfo("MediaType"))
     {
      case "audio":
       media.MediaType = Media.mediaTypes.Audio;
       media.Artist = all[x].getItemInfo("Artist");
       media.Album = all[x].getItemInfo("Album");
       // Other media types are dropped.
       keepItem = true;
       break;

      case "radio":
       media.MediaType = Media.mediaTypes.Radio;
       // Radio items get the fixed artist "Radio Station", which the radio search in
       // MediaTemplates matches, and they store the stream location in Album.
       media.Artist = "Radio Station";
       media.Album = all[x].getItemInfo("Location");
       keepItem = true;
       break;
      
      default:
       keepItem = false;
       break;
     }

     if (keepItem)
     {
      media.AlbumArtist = all[x].getItemInfo("Album_artist");
      media.Title = all[x].getItemInfo("Title");

      // At most one fallback applies per item, checked in this order: a missing artist takes the
      // album artist, or else "Unknown" with a warning; otherwise a missing title, or else a
      // missing album, becomes "Unknown".
      if (media.Artist.Length == 0)
      {
       if (media.AlbumArtist.Length == 0)
       {
        warningString = "Missing artist: " + media.Album + " - " + media.Title + "\n";
        media.Artist = "Unknown";
       }
       else
       {
        media.Artist = media.AlbumArtist;
       }
      }
      else if (media.Title.Length == 0)
      {
       media.Title = "Unknown";
      }
      else if (media.Album.Length == 0)
      {
       media.Album = "Unknown";
      }
     
      if (warningString.Length > 0)
      {
       log.Add("Warning", warningString);
       warningString = "";
      }

      media.Id = x;
      catalog.Add(media);
      ids.Add(x, 1);
      count++;

      progressBar.Count();
     }
    }

    progressBar.Hide();
    progressBar.Dispose();
    progressBar = null;

    // Sort the collection

    catalog.Sort(delegate(Media first, Media second)
    {
     // The sort key joins artist, album and title without separators and compares them
     // case-insensitively in the current culture, so entries group by artist and then by album.
     string xcompare = first.Artist + first.Album + first.Title;
     string ycompare = second.Artist + second.Album + second.Title;

     return (new System.Collections.CaseInsensitiveComparer(
            System.Globalization.CultureInfo.CurrentCulture).Compare(xcompare, ycompare));
    }
    );
    
    WriteSongMediaCache(catalog);

    log.Add("Message", "Done fetching music library");
   }
  }

  public List<Media> FindSongsByAllAttributes(string search)
  {
   List<Media> results = new List<Media>();

   // Match any part of a word
   string regExpPattern = "(.*?)" + Regex.Escape(search ?? "") + "(.*?)";
   
   // The lazy (.*?) groups may match nothing, so this is a case-insensitive substring test on
   // CompleteName. For example, "abba" matches any name containing "ABBA", and a null search
   // becomes empty and matches every entry.
   Regex regExp = new Regex(regExpPattern, RegexOptions.IgnoreCase);

   foreach(Media media in catalog)
   {
    Match match = regExp.Match(media.CompleteName);

    if (match.Success)
    {
     results.Add(media);
    }
   }

   return(results);
  }
 }
}
