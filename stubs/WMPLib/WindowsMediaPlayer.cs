// Stand-in for Windows Media Player's WMPLib interop library, which this machine lacks.
// Only the members SelsaVo calls: a player's state without sound, over a media library read
// from the text file named by the environment variable WMPLIB_LIBRARY (see library.txt).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WMPLib
{
 public interface IWMPMedia
 {
  string durationString { get; }
  string getItemInfo(string name);
  bool get_isIdentical(IWMPMedia other);
 }

 public interface IWMPPlaylist
 {
  int count { get; }
  IWMPMedia this[int index] { get; }
  string getItemInfo(string name);
  void clear();
  void appendItem(IWMPMedia item);
  void removeItem(IWMPMedia item);
 }

 public interface IWMPPlaylistArray
 {
  int count { get; }
  IWMPPlaylist Item(int index);
 }

 public interface IWMPMediaCollection
 {
  IWMPPlaylist getAll();
  IWMPPlaylist getByAttribute(string name, string value);
 }

 public interface IWMPPlaylistCollection
 {
  IWMPPlaylistArray getAll();
 }

 public interface IWMPControls
 {
  IWMPMedia currentItem { get; set; }
  string currentPositionString { get; }
  void play();
  void stop();
  void pause();
  void next();
  void previous();
 }

 /// <summary>
 /// One library item: a song, a radio station or a playlist, with its attributes.
 /// </summary>
 class MediaItem : IWMPMedia
 {
  public Dictionary<string, string> Attributes = new Dictionary<string, string>();

  /// <summary>
  /// Length in seconds; 0 for an item without one, such as a radio station.
  /// </summary>
  public double Duration
  {
   get
   {
    double seconds;
    double.TryParse(getItemInfo("Duration"), System.Globalization.NumberStyles.Float,
     System.Globalization.CultureInfo.InvariantCulture, out seconds);
    return seconds;
   }
  }

  public string durationString
  {
   get { return TimeSpan.FromSeconds(Math.Floor(Duration)).ToString("mm\\:ss"); }
  }

  public string getItemInfo(string name)
  {
   string value;
   return Attributes.TryGetValue(name, out value) ? value : "";
  }

  public bool get_isIdentical(IWMPMedia other)
  {
   return ReferenceEquals(this, other);
  }
 }

 /// <summary>
 /// A list of items; as the player's current list it also holds the current position.
 /// </summary>
 class Playlist : IWMPPlaylist, IWMPPlaylistArray
 {
  public List<IWMPMedia> Items = new List<IWMPMedia>();
  public List<IWMPPlaylist> Lists = new List<IWMPPlaylist>();
  public string Title = "";
  public int Current;

  public int count { get { return Items.Count; } }
  public IWMPMedia this[int index] { get { return Items[index]; } }
  int IWMPPlaylistArray.count { get { return Lists.Count; } }
  IWMPPlaylist IWMPPlaylistArray.Item(int index) { return Lists[index]; }

  public string getItemInfo(string name)
  {
   return name == "Title" ? Title : "";
  }

  public void clear()
  {
   Items.Clear();
   Current = 0;
  }

  public void appendItem(IWMPMedia item)
  {
   Items.Add(item);
  }

  /// <summary>
  /// Removing the current item makes the one after it current, or the first at the end.
  /// </summary>
  public void removeItem(IWMPMedia item)
  {
   int index = Items.IndexOf(item);
   if (index < 0)
    return;
   Items.RemoveAt(index);
   if (index < Current)
    Current--;
   if (Current >= Items.Count)
    Current = 0;
  }
 }

 /// <summary>
 /// The machine's media library, read once from the file named by WMPLIB_LIBRARY.
 /// </summary>
 static class Library
 {
  public static readonly Playlist All = new Playlist();
  public static readonly Playlist Playlists = new Playlist();

  static Library()
  {
   string file = Environment.GetEnvironmentVariable("WMPLIB_LIBRARY");
   if (string.IsNullOrEmpty(file) || !File.Exists(file))
    return;
   var itemsOf = new Dictionary<Playlist, string>();
   foreach (string line in File.ReadAllLines(file))
   {
    if (line.Trim().Length == 0 || line.StartsWith("#"))
     continue;
    var item = new MediaItem();
    foreach (string pair in line.Split('\t'))
    {
     int equals = pair.IndexOf('=');
     if (equals > 0)
      item.Attributes[pair.Substring(0, equals)] = pair.Substring(equals + 1);
    }
    All.Items.Add(item);
    if (item.getItemInfo("MediaType") == "playlist")
    {
     var playlist = new Playlist { Title = item.getItemInfo("Title") };
     Playlists.Lists.Add(playlist);
     itemsOf[playlist] = item.getItemInfo("Items");
    }
   }
   foreach (var entry in itemsOf)
   {
    foreach (string title in entry.Value.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
    {
     var song = All.Items.FirstOrDefault(m => m.getItemInfo("MediaType") != "playlist" && m.getItemInfo("Title") == title);
     if (song != null)
      entry.Key.Items.Add(song);
    }
   }
  }
 }

 /// <summary>
 /// The player: the shared library, and a current list, position, status and volume of its own.
 /// </summary>
 public class WindowsMediaPlayerClass : IWMPMediaCollection, IWMPPlaylistCollection, IWMPControls
 {
  private Playlist current = new Playlist();
  private string playerStatus = "Ready";
  private TimeSpan played = TimeSpan.Zero;
  private DateTime playingSince;
  private bool started;
  private int playerVolume = 50;

  public IWMPMediaCollection mediaCollection { get { return this; } }
  public IWMPPlaylistCollection playlistCollection { get { return this; } }
  public IWMPControls controls { get { return this; } }
  public string status { get { Advance(); return playerStatus; } }
  public IWMPMedia currentMedia { get { return currentItem; } }

  public IWMPMedia currentItem
  {
   get { Advance(); return current.count > 0 ? current[current.Current] : null; }
  }

  /// <summary>
  /// Setting loads a copy of the playlist's items, so the library's playlist stays as it was.
  /// </summary>
  public IWMPPlaylist currentPlaylist
  {
   get { return current; }
   set
   {
    current.clear();
    for (int i = 0; i < value.count; i++)
     current.appendItem(value[i]);
    Restart();
   }
  }

  public int volume
  {
   get { return playerVolume; }
   set { playerVolume = Math.Max(0, Math.Min(100, value)); }
  }

  IWMPPlaylist IWMPMediaCollection.getAll()
  {
   return Library.All;
  }

  IWMPPlaylist IWMPMediaCollection.getByAttribute(string name, string value)
  {
   var result = new Playlist();
   result.Items.AddRange(Library.All.Items.Where(m => m.getItemInfo(name) == value));
   return result;
  }

  IWMPPlaylistArray IWMPPlaylistCollection.getAll()
  {
   return Library.Playlists;
  }

  IWMPMedia IWMPControls.currentItem
  {
   get { return currentItem; }
   set
   {
    int index = current.Items.IndexOf(value);
    if (index >= 0 && index != current.Current)
    {
     current.Current = index;
     Restart();
    }
   }
  }

  string IWMPControls.currentPositionString
  {
   get
   {
    Advance();
    if (!started)
     return "";
    TimeSpan position = played + (playerStatus == "Playing" ? DateTime.Now - playingSince : TimeSpan.Zero);
    return position.ToString("mm\\:ss");
   }
  }

  void IWMPControls.play()
  {
   if (currentItem == null || playerStatus == "Playing")
    return;
   playingSince = DateTime.Now;
   started = true;
   playerStatus = "Playing";
  }

  void IWMPControls.pause()
  {
   if (status != "Playing")
    return;
   played += DateTime.Now - playingSince;
   playerStatus = "Paused";
  }

  void IWMPControls.stop()
  {
   played = TimeSpan.Zero;
   started = false;
   playerStatus = "Stopped";
  }

  void IWMPControls.next()
  {
   Step(1);
  }

  void IWMPControls.previous()
  {
   Step(-1);
  }

  private void Step(int by)
  {
   if (currentItem == null)
    return;
   current.Current = (current.Current + by + current.count) % current.count;
   Restart();
  }

  /// <summary>
  /// Brings the player up to now, when it is asked: an item that has played its duration gives
  /// way to the next of the current list, and the player stops after the last; an item without
  /// a duration plays on. A player whose current list is emptied has stopped.
  /// </summary>
  private void Advance()
  {
   if (current.count == 0 && playerStatus != "Ready")
    ((IWMPControls)this).stop();
   while (playerStatus == "Playing")
   {
    double seconds = ((MediaItem)current[current.Current]).Duration;
    DateTime end = playingSince + TimeSpan.FromSeconds(seconds) - played;
    if (seconds <= 0 || end > DateTime.Now)
     return;
    current.Current = (current.Current + 1) % current.count;
    played = TimeSpan.Zero;
    playingSince = end;
    if (current.Current == 0)
     ((IWMPControls)this).stop();
   }
  }

  /// <summary>
  /// A new current item starts from its beginning; a playing player goes on playing it.
  /// </summary>
  private void Restart()
  {
   played = TimeSpan.Zero;
   playingSince = DateTime.Now;
   started = playerStatus == "Playing";
  }
 }
}
