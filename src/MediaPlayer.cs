/*
 * Turns a web request's "action" and optional "id" into commands on a Windows Media Player object
 * and returns the HTML fragment the request asks for. Execute works in two passes: the first
 * switch performs the action and picks a render command and info bar mode, and the second switch
 * builds the HTML through MediaTemplates. Status, mode and playlistIds carry over from one request
 * to the next. idInt, idOkay, infobarmode and myTemplates are reset by each Execute and then read
 * by the private render helpers, which are only called from Execute. After rendering, CheckPlayer
 * issues play again whenever status is Play.
 */
namespace SelsaVo {
   
    public class MediaPlayer {
        /// <summary>
        /// Player object for all playback, volume and playlist calls; the render helpers read
        /// titles, status and positions from it.
        /// </summary>
        private WMPLib.WindowsMediaPlayerClass Player;
        /// <summary>
        /// Resolves farm ids to player media items and supplies counts, titles, artists, albums and
        /// search results.
        /// </summary>
        private MediaFarm mediaFarm;
        /// <summary>
        /// Ids from the media farm that were appended to the current playlist, kept so "add" can
        /// refuse duplicates. ClearPlaylist, AddToPlaylist, RemoveFromPlaylist and PlayRadio keep it
        /// in step.
        /// </summary>
        private System.Collections.Generic.List<int> playlistIds = new System.Collections.Generic.List<int>();
        private Log log;
        /// <summary>
        /// Set by the first switch in Execute and read by the second to choose what HTML to build.
        /// </summary>
        private renderCommands renderCommand;

        /// <summary>
        /// Kept across requests; a value of Play makes CheckPlayer issue play again after each
        /// request.
        /// </summary>
        private playerStatus status;

        /// <summary>
        /// Kept across requests; Radio sends info bar and collection rendering to the radio
        /// variants. It is set by add, clear, selectcollection and playradio.
        /// </summary>
        private modes mode;

        /// <summary>
        /// Raw "id" value of the current request, reset by each Execute.
        /// </summary>
        private string idString;

        /// <summary>
        /// Parsed "id", or 0 when it is absent. Its meaning depends on the action: a playlist index
        /// for removemedia and selectmedia, a farm id for add, playradio and the Change info bar,
        /// and a collection index for selectcollection.
        /// </summary>
        private int idInt;

        /// <summary>
        /// True only when the request had a non-empty "id"; MediaCollection moves the player only
        /// when it is set.
        /// </summary>
        private bool idOkay;
    
        private HtmlString html;

        /// <summary>
        /// Normal shows the player status and position, Change shows farm details for idInt, and
        /// Add appends idInt to the playlist during rendering. Any value other than Normal shortens
        /// the refresh time.
        /// </summary>
        private infobarmodes infobarmode;
        
        /// <summary>
        /// Created anew by each Execute with that request attached.
        /// </summary>
        private MediaTemplates myTemplates;

        public MediaPlayer() {
            log = Log.Instance;
            Player = new WMPLib.WindowsMediaPlayerClass();
            log.Debug("MediaPlayer.cs", "MediaPlayer() - start");
            if (Player == null) {
                Message msg = Message.Instance;
                msg.MessageBoxAndExit(Message.messageCode.NoWindowsMediaPlayerConnectionMediaPlayer);
            }
            // Waiting and None hold until the first action changes them, so CheckPlayer does
            // nothing before the first play.
            status = playerStatus.Waiting;
            mode = modes.None;
            // Starts every session with an empty player playlist, so playlistIds (empty on
            // construction) matches it.
            Player.currentPlaylist.clear();
            // Each player builds its own MediaFarm, which all id lookups in this class go through.
            mediaFarm = new MediaFarm();
            log.Debug("MediaPlayer.cs", "MediaPlayer() - end");
        }

        public playerStatus Status {
            get { return this.status; }
            set { this.status = value; }
        }

        /// <summary>
        /// CheckPlayer calls this as well; setting Play is what makes later requests keep resuming.
        /// </summary>
        public void Play() {
            Player.controls.play();
            Status = playerStatus.Play;
        }

        /// <summary>
        /// Replaces the whole playlist with the single station that has this farm id and records
        /// that id. Stop runs before the clear, and the station becomes item 0, which RadioStation
        /// reads. Its Add info bar mode is overwritten with Change by Execute's playradio case.
        /// </summary>
        public void PlayRadio(int id) {
            mode = modes.Radio;
            Player.controls.stop();
            ClearPlaylist();
            Player.currentPlaylist.appendItem(mediaFarm.GetItem(id));
            Player.controls.currentItem = Player.currentPlaylist[0];
            playlistIds.Add(id);
            infobarmode = MediaPlayer.infobarmodes.Add;
            Play();
        }

        /// <summary>
        /// Same player call and status as Play, used by the resume action.
        /// </summary>
        public void Resume() {
            Player.controls.play();
            Status = playerStatus.Play;
        }

        public void Stop() {
            Player.controls.stop();
            Status = playerStatus.Stop;
        }

        /// <summary>
        /// Previous and Next move within the player playlist and leave status unchanged.
        /// </summary>
        public void Previous() {
            Player.controls.previous();
        }

        public void Next() {
            Player.controls.next();
        }

        public void Pause() {
            Player.controls.pause();
            Status = playerStatus.Pause;
        }

        /// <summary>
        /// Moves the volume down 5 from the player's current value.
        /// </summary>
        public void VolumeDown() {
            Player.volume = (Player.volume - 5);
        }

        /// <summary>
        /// Moves the volume up 5 from the player's current value.
        /// </summary>
        public void VolumeUp() {
            Player.volume = (Player.volume + 5);
        }

        public int AudioCount() {
            return mediaFarm.AudioCount;
        }
        public int RadioCount() {
            return mediaFarm.RadioCount;
        }

        /// <summary>
        /// Clears both lists together so existInPlaylist starts fresh with the player.
        /// </summary>
        public void ClearPlaylist() {
            Player.currentPlaylist.clear();
            playlistIds.Clear();
        }

        /// <summary>
        /// Appends without checking for duplicates; InfoBar calls existInPlaylist first.
        /// </summary>
        public void AddToPlaylist(int id) {
            Player.currentPlaylist.appendItem(mediaFarm.GetItem(id));
            playlistIds.Add(id);
        }

        /// <summary>
        /// Removes the item from the player playlist and its farm id from playlistIds, so it can
        /// be added again.
        /// </summary>
        private void RemoveFromPlaylist(WMPLib.IWMPMedia item) {
            Player.currentPlaylist.removeItem(item);
            // Looks up the farm item of each recorded id and drops every id whose item matches the
            // removed one. For example, with playlistIds [4, 7] and an item identical to
            // GetItem(7), the list becomes [4].
            playlistIds.RemoveAll(id => mediaFarm.GetItem(id).get_isIdentical(item));
        }

        /// <summary>
        /// Knows only ids added through AddToPlaylist or PlayRadio; items loaded by
        /// selectcollection are not in playlistIds.
        /// </summary>
        private bool existInPlaylist(int id) {
            return playlistIds.Contains(id);
        }

        ///
        /// This does treat the javascript command as well as sending  rendering commands to renderCommand-Method
        ///
        public HtmlString Execute(WebRequestDictionary request, HtmlValues htmlValues) {

            // New output buffer for each request; the render switch appends one fragment to it.
            html = new HtmlString();

            idString = request.Get("id");

            // "id=12" gives idOkay true and idInt 12; with no id, idInt stays 0 and idOkay false,
            // and the add and Change paths then use farm id 0.
            idInt = 0;
            idOkay = false;
            if (idString.Length > 0) {
                idOkay = true;
                idInt = request.GetInt("id");
            }
            infobarmode = MediaPlayer.infobarmodes.Normal;
            // Standard rendering
            renderCommand = renderCommands.Main;

            myTemplates = new MediaTemplates();
            myTemplates.Request = request;

            switch (request.Get("action")) {
                case "infobarupdate":
                    renderCommand = renderCommands.InfoBar;
                    break;
                case "play":
                    this.Play();
                    renderCommand = MediaPlayer.renderCommands.PlayBar;
                    infobarmode = MediaPlayer.infobarmodes.Change;
                    break;
                // Nothing is appended here; InfoBar in Add mode appends idInt while rendering.
                // Waiting or Pause becomes Play so CheckPlayer starts playback, while Stop is left
                // alone.
                case "add":
                    renderCommand = MediaPlayer.renderCommands.InfoBar;
                    infobarmode = MediaPlayer.infobarmodes.Add;
                    if (this.Status != playerStatus.Stop) {
                        this.Status = playerStatus.Play;
                    }
                    mode = modes.Audio;
                    break;
                case "clear":
                    this.ClearPlaylist();
                    // Standard rendering
                    renderCommand = MediaPlayer.renderCommands.MediaCollection;
                    // Waiting keeps CheckPlayer from restarting playback on the emptied playlist.
                    Status = playerStatus.Waiting;
                    mode = modes.Audio;
                    infobarmode = MediaPlayer.infobarmodes.Change;

                    break;
                case "next":
                    this.Next();
                    renderCommand = MediaPlayer.renderCommands.InfoBar;
                    infobarmode = MediaPlayer.infobarmodes.Change;
                    break;
                case "previous":
                    this.Previous();
                    renderCommand = MediaPlayer.renderCommands.InfoBar;
                    infobarmode = MediaPlayer.infobarmodes.Change;
                    break;
                case "stop":
                    this.Stop();
                    renderCommand = MediaPlayer.renderCommands.InfoBar;
                    infobarmode = MediaPlayer.infobarmodes.Change;
                    break;
                case "pause":
                    this.Pause();
                    renderCommand = MediaPlayer.renderCommands.InfoBar;
                    infobarmode = MediaPlayer.infobarmodes.Change;
                    break;
                case "resume":
                    this.Resume();
                    renderCommand = MediaPlayer.renderCommands.InfoBar;
                    infobarmode = MediaPlayer.infobarmodes.Change;
                    break;
                case "volume":
                    if (request.Get("volume") == "down") {
                        this.VolumeDown();
                    } else if (request.Get("volume") == "up") {
                        this.VolumeUp();
                    }
                    renderCommand = MediaPlayer.renderCommands.PlayBar;
                    break;
                case "selectcollection":
                    // Clears playlistIds before the player playlist is swapped for collection
                    // idInt from getAll, the same index MediaCollections put into its links.
                    if (request.Get("id").Length > 0) {
                        ClearPlaylist();
                        Player.currentPlaylist = Player.playlistCollection.getAll().Item(idInt);
                        mode = modes.Audio;
                        // Picks item 0 and plays a collection that has items; an empty one sets
                        // Stop.
                        if (Player.currentPlaylist.count > 0) {
                            Player.controls.currentItem = Player.currentPlaylist[0];
                            Status = playerStatus.Play;
                        } else {
                            Status = playerStatus.Stop;
                        }

                        // With idOkay still true, MediaCollection would move the player to item
                        // idInt. Resetting it to 0 starts the new collection at its first item, so
                        // collection 5 does not turn into playlist item 5.
                        request["id"] = "0";
                        request["scroletop"] = "0";
                        idInt = 0;
                        idString = "0";
                        // Standard rendering
                        renderCommand = MediaPlayer.renderCommands.MediaCollection;
                        infobarmode = MediaPlayer.infobarmodes.Change;
                    }
                    break;
                case "selectmedia":
                    // Standard rendering
                    renderCommand = MediaPlayer.renderCommands.MediaCollection;
                    infobarmode = MediaPlayer.infobarmodes.Change;
                    break;
                case "removemedia":
                    // A stale id beyond the playlist removes nothing.
                    if (idOkay && idInt < Player.currentPlaylist.count) {
                        RemoveFromPlaylist(Player.currentPlaylist[idInt]);
                    }
                    // Cleared so MediaCollection does not jump to whatever item now sits at the
                    // removed index.
                    idOkay = false;
                    // Standard rendering
                    renderCommand = MediaPlayer.renderCommands.MediaCollection;
                    infobarmode = MediaPlayer.infobarmodes.Change;
                    break;
                case "removeplayedmedia":
                    if (Player.currentItem != null) {
                        // Removes items from the front until the currently playing one is at index
                        // 0, or the playlist is empty.
                        while (Player.currentPlaylist.count > 0 && (Player.currentPlaylist[0].get_isIdentical(Player.currentItem) == false)) {
                            RemoveFromPlaylist(Player.currentPlaylist[0]);
                        }
                    }
                    // Standard rendering
                    renderCommand = MediaPlayer.renderCommands.MediaCollection;
                    infobarmode = MediaPlayer.infobarmodes.Change;
                    break;
                case "playradio":
                    // Mode becomes Radio even without an id, so later info bar and collection
                    // renders take the radio path.
                    if (idOkay == true) {
                        PlayRadio(idInt);
                    }
                    // Standard rendering
                    renderCommand = MediaPlayer.renderCommands.InfoBar;
                    infobarmode = MediaPlayer.infobarmodes.Change;
                    mode = modes.Radio;
                    break;
                case "main":
                    // Standard rendering
                    renderCommand = MediaPlayer.renderCommands.Main;
                    break;
                case "mainwithsearch":
                    renderCommand = MediaPlayer.renderCommands.MainWithSearch;
                    break;
                case "mainwithradio":
                    renderCommand = MediaPlayer.renderCommands.RadioStation;
                    break;
                case "playbar":
                    renderCommand = MediaPlayer.renderCommands.PlayBar;
                    break;
                case "infobar":
                    renderCommand = MediaPlayer.renderCommands.InfoBar;
                    break;
                case "searchbar":
                    renderCommand = MediaPlayer.renderCommands.SearchBar;
                    break;
                case "searchresult":
                    renderCommand = MediaPlayer.renderCommands.SearchResult;
                    break;
                case "mediacollection":
                    renderCommand = MediaPlayer.renderCommands.MediaCollection;
                    break;
                case "mediacollections":
                    renderCommand = MediaPlayer.renderCommands.MediaCollections;
                    break;
                default:
                    // An unknown non-empty action is written to the console; an empty action
                    // renders the main page silently.
                    if (request.Get("action").Length > 0) {
                        System.Console.WriteLine("Unknown ACTION::: " + request.Get("action"));
                    }
                    // Standard rendering
                    renderCommand = MediaPlayer.renderCommands.Main;
                    break;
            }

            // RENDERING
            switch (renderCommand) {
                case renderCommands.SearchBar:
                    html.Append(myTemplates.SearchBar(htmlValues, "Search"));
                    break;
                case renderCommands.PlayBar:
                    html.Append(myTemplates.PlayBar(htmlValues, request.Get("displayMode")));
                    break;
                case renderCommands.InfoBar:
                    // Radio mode renders InfoBarRadio in place of the audio info bar.
                    if (mode == MediaPlayer.modes.Radio)
                        html.Append(InfoBarRadio(request, htmlValues));
                    else
                        html.Append(InfoBar(request, htmlValues));
                    break;
                case renderCommands.SearchResult:
                    html.Append(SearchResult(request, htmlValues));
                    break;
                case renderCommands.MediaCollections:
                    html.Append(MediaCollections(htmlValues));
                    break;
                case renderCommands.MediaCollection:
                    // In radio mode the collection view shows the station page.
                    if (mode == MediaPlayer.modes.Radio)
                        html.Append(RadioStation(request, htmlValues));
                    else {
                        html.Append(MediaCollection(request, htmlValues) );
                    }
                    break;
                case renderCommands.MainWithSearch:
                    html.Append(myTemplates.MainWithSearchHtml(htmlValues));
                    break;
                case renderCommands.RadioStation:
                    html.Append(myTemplates.MainRadioHtml(htmlValues));
                    break;
                case renderCommands.Main:
                default:
                    html.Append(myTemplates.MainHtml(htmlValues));
                    break;
            }
            // Runs after the render, so a Play status set by any action or helper issues play once
            // more before the response returns.
            CheckPlayer();
            return html;
        }

        // dont ask me why we have to check - I suspect the media player hiccup sometimes and the pausebutton doesnt work right.
        private void CheckPlayer() {
            // Also called at the start of both info bar renders.
            if (Status == MediaPlayer.playerStatus.Play)
            {
                Play();
            }

        }

        /// <summary>
        /// Reads item 0, where PlayRadio puts the station. The image tag is built only for a
        /// non-empty BannerURL, but the link is always built, so an empty banner gives a link with
        /// no text. Each value from the player is HTML-encoded.
        /// </summary>
        private HtmlString RadioStation(WebRequestDictionary request, HtmlValues htmlValues) {
            string title = Player.currentPlaylist[0].getItemInfo("Title");
            string bitrate = Player.currentPlaylist[0].getItemInfo("bitrate");
            string copyright = Player.currentPlaylist[0].getItemInfo("copyright");
            string bannerURL = Player.currentPlaylist[0].getItemInfo("BannerURL");
            if (bannerURL.Length > 0) {
                bannerURL = string.Format("<img src='{0}' border=0>", System.Net.WebUtility.HtmlEncode(bannerURL));
            }
            bannerURL = string.Format("<a href='{0}'>{1}</a>", System.Net.WebUtility.HtmlEncode(Player.currentPlaylist[0].getItemInfo("BannerInfoURL")),bannerURL);

            htmlValues.Add("refreshtime", "30");
            htmlValues.Add("radiotitle", System.Net.WebUtility.HtmlEncode(title));
            htmlValues.Add("copyright", System.Net.WebUtility.HtmlEncode(copyright));
            htmlValues.Add("bitrate", System.Net.WebUtility.HtmlEncode(bitrate));
            htmlValues.Add("banner", bannerURL);
            return myTemplates.RadioStation(htmlValues);
        }

        /// <summary>
        /// When idOkay and idInt is in range, the player first moves to that item, so the
        /// highlighted row follows the selection. The first item identical to currentMedia gets the
        /// anchor and a selectmedia link; other rows get a removemedia link and a mediacollection
        /// link, both carrying the index i.
        /// </summary>
        private HtmlString MediaCollection(WebRequestDictionary request, HtmlValues htmlValues) {
            string html = "";
            if (Player.currentPlaylist.count > 0) {
                if (idOkay && idInt<Player.currentPlaylist.count) {
                    Player.controls.currentItem = Player.currentPlaylist[idInt];
                }
                html += "<b>Current media collection</b><br />";
                // Only the first match is marked, so a song that appears twice has one anchor.
                bool currentSetOnce=false;
                // With MaxListCount 30 and 50 items, rows 0 to 29 are written, and at i = 29 the
                // cap is reached and the loop ends.
                for (int i = 0; i < Player.currentPlaylist.count; i++) {
                    string title = System.Net.WebUtility.HtmlEncode(Player.currentPlaylist[i].getItemInfo("Title"));
                    string artist = System.Net.WebUtility.HtmlEncode(Player.currentPlaylist[i].getItemInfo("Artist"));
                    if (currentSetOnce==false & Player.currentMedia.get_isIdentical(Player.currentPlaylist[i])) {
                        html += "<dt><a id=current name='current' /><a class=active href=\"javascript:openUrl('/songs?action=selectmedia&id=" + i + "&scrollto=current&')\">" + artist + " - " + title + "</a></dt>";
                        currentSetOnce = true;
                    }
                    else {
                        html += "<dt>[<a href=\"javascript:openUrl('/songs?action=removemedia&id=" + i + "&')\">X</a>] <a href=\"javascript:openUrl('/songs?action=mediacollection&id=" + i + "&')\">" + artist + " - " + title + "</a></dt>";
                    }
                    // The check follows the append, so MaxListCount rows are shown before the
                    // loop is ended by jumping i to count.
                    if (i >= ApplicationConfig.Instance.MaxListCount - 1) {
                        i = Player.currentPlaylist.count;
                        html += "<dt>[<a href=\"javascript:openUrl('/songs?action=removeplayedmedia&')\">Remove songs already played</a>]</dt>";
                        html += "<dt>(only showing the first " + ApplicationConfig.Instance.MaxListCount + " songs.)<br></dt>";
                    }
                }
            }
            else {
                // Shown for an empty playlist, with links to the collection list and to search.
                html += "<b>Current MediaCollection</b><br />The current playlist is empty.<br/><br/>You can fill the playlist by:<br/><div style='margin: 4px;'><a href=\"javascript:openUrlInMain('/songs?action=mediacollections&')\"><img border=0 src='playlists.jpg'> Selecting one of the existing media collections</a></div><div style='margin: 4px;'><a target=_parent href=/songs?action=mainwithsearch><img border=0 src='search.jpg'> Using the search function</a></div>";
            }
            htmlValues.Add("refreshtime", "30");
            htmlValues.Add("songlist", html);
            return myTemplates.MediaCollection(htmlValues);
        }

        /// <summary>
        /// The Radio Stations link is a search for "Radio Station". Empty playlists and titles
        /// containing Picture, Video, TV or CD-R get no link, but i still advances, so link ids
        /// stay equal to getAll indexes.
        /// </summary>
        private HtmlString MediaCollections(HtmlValues htmlValues) {
            // Bounds and items come from the same fresh getAll() that "selectcollection" looks the
            // link ids up in.
            WMPLib.IWMPPlaylistArray playlistArray = Player.playlistCollection.getAll();
            int i = 0;
            string title;
            string html = "<dt><a href=\"javascript:openUrl('/songs?action=searchresult&search=Radio%20Station&')\">Radio Stations</a></dt>";
            while (i < playlistArray.count) {
                try {
                    if (playlistArray.Item(i).count > 0) {
                        title = playlistArray.Item(i).getItemInfo("Title");
                        if (!title.Contains("Picture") && !title.Contains("Video") && !title.Contains("TV") && !title.Contains("CD-R")) {
                            html += "<dt><a href=\"javascript:openUrl('/songs?action=selectcollection&id=" + i + "&')\">" + System.Net.WebUtility.HtmlEncode(title) + "</a></dt>";
                        }
                    }
                }
                catch {
                    // A collection that cannot be read is logged and skipped, and the loop goes on
                    // to the next index.
                    log.Add("Warning", "Could not find media collection on this computer (check My Playlists in Mediaplayer)");
                }
                i++;
            }
            htmlValues.Add("mediacollectionlist", html);
            return myTemplates.MediaCollections(htmlValues);
        }

        /// <summary>
        /// The refresh time drops to 6 seconds after any action other than a plain refresh. The
        /// artist field shows a fixed label and the song is the current item's title.
        /// </summary>
        private HtmlString InfoBarRadio(WebRequestDictionary request, HtmlValues htmlValues) {
            string html = "";
            string song = "";
            string refreshtime = "30";
            if (infobarmode != MediaPlayer.infobarmodes.Normal)
                refreshtime = "6";
            CheckPlayer();
            html += Player.status;
            song = Player.currentItem.getItemInfo("Title");
            htmlValues.Add("refreshurl", "/songs?action=infobar");
            htmlValues.Add("refreshtime", refreshtime);
            htmlValues.Add("statusHtml", html);
            htmlValues.Add("time", "");
            htmlValues.Add("artist", "Radio Station");
            htmlValues.Add("song", System.Net.WebUtility.HtmlEncode(song));
            htmlValues.Add("album", "");
            return myTemplates.InfoBar(htmlValues);
        }

        /// <summary>
        /// In Add mode, this is where the add action appends idInt, and only if the farm has that
        /// id and playlistIds does not already hold it. The refresh drops to 3 seconds, and
        /// refreshurl then reloads with action=infobar, which leaves the mode Normal.
        /// </summary>
        private HtmlString InfoBar(WebRequestDictionary request, HtmlValues htmlValues) {
            string song = "";
            string artist = "";
            string album = "";
            string time = "";
            string statusHtml = "";
            string refreshtime = "30";
            if (infobarmode != MediaPlayer.infobarmodes.Normal)
                refreshtime = "3";
            CheckPlayer();
            if (infobarmode == MediaPlayer.infobarmodes.Add) {
                if (mediaFarm.ContainsId(idInt) && existInPlaylist(idInt) == false) {
                    AddToPlaylist(idInt);
                    statusHtml += "Adding...";
                }
                else {
                    statusHtml += "Already in playlist...";
                }
            }else {
                statusHtml += Player.status;
            }
            // Change shows farm data for idInt; other modes show the player's current item, and
            // the fields stay empty when there is none.
            if (infobarmode == MediaPlayer.infobarmodes.Change) {
                artist = mediaFarm.GetArtist(idInt);
                song = mediaFarm.GetTitle(idInt);
                album = mediaFarm.GetAlbum(idInt);
            } else {
                if (Player.currentItem != null) {
                    artist = Player.currentItem.getItemInfo("Artist");
                    song = Player.currentItem.getItemInfo("Title");
                    album = Player.currentItem.getItemInfo("Album");
                }
            }

            // Only Normal adds a time such as "[01:23/04:56]"; an empty position string is shown
            // as "00:00".
            if (infobarmode == MediaPlayer.infobarmodes.Normal) {
                if (Player.controls.currentItem != null) {
                    string cpos = Player.controls.currentPositionString;
                    if (cpos.Length == 0) {
                        cpos = "00:00";
                    }
                    time = time+" [" + cpos + "/";
                    time = time+Player.controls.currentItem.durationString + "]";
                } else {
                    statusHtml += "SelsaVo...";
                }
            }

            htmlValues.Add("refreshurl", "/songs?action=infobar");
            htmlValues.Add("refreshtime", refreshtime);
            htmlValues.Add("statusHtml", statusHtml);
            htmlValues.Add("time", time);
            htmlValues.Add("artist", System.Net.WebUtility.HtmlEncode(artist));
            htmlValues.Add("song", System.Net.WebUtility.HtmlEncode(song));
            htmlValues.Add("album", System.Net.WebUtility.HtmlEncode(album));
            return myTemplates.InfoBar(htmlValues);
        }

        /// <summary>
        /// Removes '&amp;' and turns "%20" into spaces before the length check, so "a%20" becomes
        /// "a " and passes with length 2. A term shorter than 2 characters gets a prompt instead of
        /// a search.
        /// </summary>
        private HtmlString SearchResult(WebRequestDictionary request, HtmlValues htmlValues) {
            string html = "";
            string search = request.Get("search").Replace("&","").Replace("%20"," ");
            if (search.Length < 2) {
                html += "<b>Enter your search critiria (min. 2 letters)</b>";
            }
            else {
                htmlValues.Add("searchparameter", System.Net.WebUtility.HtmlEncode(search));
                System.Collections.Generic.List<Media> tempSongs = mediaFarm.FindSongsByAllAttributes(search);
                if (tempSongs.Count > 0)
                    html = myTemplates.BuildCompleteHtmlListOfAlbums(htmlValues,tempSongs);
            }
            // Also covers a search that found nothing, since no list is built then.
            if (html.Length == 0)
                html = "<b>Empty result</b>";
            htmlValues.Add("songlist", html);
            return myTemplates.SongList(htmlValues);
        }


        private enum renderCommands {
            SearchBar,
            PlayBar,
            InfoBar,
            InfoBarRadio,
            SearchResult,
            MediaCollection,
            MediaCollections,
            RadioStation,
            Main,
            MainWithSearch
        }

        public enum playerStatus {
            Waiting,
            Play,
            Stop,
            Pause
        }

        private enum modes {
            None,
            Audio,
            Radio,
            Video
        }

        private enum infobarmodes {
            Normal,
            Change,
            Add
        }
    }
}
