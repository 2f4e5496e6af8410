/*
 * Asks a Broker for pages through Sample.Page and checks the HTML that comes back. Sample.Prepare
 * runs before the Broker is built, and xUnit makes a new instance, with a new Broker, for each
 * test. Page passes the command, the query string and an optional platform; a null platform leaves
 * the platform entry unset, as WebServer.Answer does for other browsers.
 */
using Xunit;

namespace SelsaVo.Tests
{
    /// <summary>
    /// The web remote's pages, asked of the Broker as WebServer asks them, over the sample library.
    /// </summary>
    public class WebRemoteTests
    {
        private readonly Broker broker;

        public WebRemoteTests()
        {
            Sample.Prepare();
            broker = new Broker();
        }

        private string Page(string command, string query = "", string platform = null)
        {
            return Sample.Page(broker, command, query, platform);
        }

        [Fact]
        public void StartMenuShowsCountsVersionAndUnregisteredNotice()
        {
            // An empty command asks for the root page; the sample library gives 9 songs.
            string html = Page("");

            Assert.StartsWith("<html><head><title>SelsaVo</title>", html);
            Assert.Contains("SelsaVo start menu", html);
            Assert.Contains("You got 9 <a href=/songs>songs</a> and 3", html);
            Assert.Contains("SelsaVo Version " + Version.Instance.CurrentVersion() + ".", html);
            Assert.Contains("unregistrated version of SelsaVo and therefore limited to 60 minutes", html);
            // Desktop pages are 320px wide and PocketPC pages 240px; an unknown command falls back
            // to the start menu.
            Assert.Contains("width: 320px", html);
            Assert.Contains("width: 240px", Page("main", "", "PocketPC"));
            Assert.Contains("SelsaVo start menu", Page("nosuchcommand"));
        }

        [Fact]
        public void SongsIsTheFramesetOfPlayBarInfoBarAndPlaylists()
        {
            string html = Page("songs");

            Assert.Contains("<FRAMESET", html);
            // The address of each frame carries a randomid parameter after its action.
            Assert.Contains("name=playbar src=/songs?action=playbar&randomid=", html);
            Assert.Contains("name=infobar src=/songs?action=infobar&randomid=", html);
            Assert.Contains("name=main src=/songs?action=mediacollections&randomid=", html);
            Assert.Contains("function openUrlInMain(url)", html);
            // No brace is left in the page after the closing script tag.
            Assert.DoesNotContain("{", html.Substring(html.IndexOf("</script>")));
        }

        [Fact]
        public void ChoosingAPlaylistLoadsAndPlaysIt()
        {
            string playlists = Page("songs", "action=mediacollections");
            Assert.Contains("Radio Stations", playlists);
            // Playlist 0 is the one called Evening Mix, and no collection named Video Clips is
            // offered.
            Assert.Contains("action=selectcollection&id=0&')\">Evening Mix</a>", playlists);
            Assert.DoesNotContain("Video Clips", playlists);

            string list = Page("songs", "action=selectcollection&id=0");
            // Selecting playlist 0 lists its songs with the first one marked active and starts
            // playing it; the infobar shows title, album and position over length.
            Assert.Contains("class=active href=\"javascript:openUrl('/songs?action=selectmedia&id=0&scrollto=current&')\">Anna Berg - Harbour Lights</a>", list);
            Assert.Contains("The Quiet Owls - Two Words", list);

            string infobar = Page("songs", "action=infobar");
            Assert.Contains("<div class='infobarstatus'>Playing</div>", infobar);
            Assert.Contains("Anna Berg - Harbour Lights (Coastlines)  [00:00/04:05]", infobar);
        }

        [Fact]
        public void CurrentPlaylistShowsMaxListCountRowsAndRemovesSongs()
        {
            // Before anything is selected, the current playlist is empty.
            Assert.Contains("The current playlist is empty.", Page("songs", "action=mediacollection"));
            int max = ApplicationConfig.Instance.MaxListCount;
            try
            {
                ApplicationConfig.Instance.MaxListCount = 2;
                string list = Page("songs", "action=selectcollection&id=0");
                // Sample.Count counts occurrences, and each row has one " - " between artist and
                // title, so MaxListCount 2 shows two of the four songs and says so.
                Assert.Equal(2, Sample.Count(list, " - "));
                Assert.Contains("(only showing the first 2 songs.)", list);
                Assert.Contains("action=removeplayedmedia", list);
            }
            finally
            {
                // MaxListCount is shared configuration, so it is put back even if an assertion
                // fails.
                ApplicationConfig.Instance.MaxListCount = max;
            }

            // Selecting entry 2 marks it active and makes the page jump to the current anchor.
            string selected = Page("songs", "action=selectmedia&id=2&scrollto=current");
            Assert.Contains("class=active href=\"javascript:openUrl('/songs?action=selectmedia&id=2&scrollto=current&')\">Mo Reyes - Copper Sky", selected);
            Assert.Contains("location.hash = 'current'", selected);
            // Removing entry 3 drops its song and leaves three rows; removing played songs then
            // leaves only the current entry 2, the last of the three.
            string removed = Page("songs", "action=removemedia&id=3");
            Assert.DoesNotContain("Two Words", removed);
            Assert.Equal(3, Sample.Count(removed, " - "));

            string played = Page("songs", "action=removeplayedmedia");
            Assert.Equal(1, Sample.Count(played, " - "));
            Assert.Contains("class=active", played);
            Assert.Contains("Mo Reyes - Copper Sky", played);
        }

        [Fact]
        public void PlayBarControlsThePlayer()
        {
            string bar = Page("songs", "action=playbar");
            // Each of the ten buttons is an image named after it.
            foreach (string button in new[] { "home", "clear", "play", "stop", "pause", "rewind", "forward", "playlist", "playlists", "search" })
                Assert.Contains("src='" + button + ".jpg'", bar);

            Page("songs", "action=selectcollection&id=0");
            // Pause and resume answer with the infobar and its status.
            Assert.Contains(">Paused<", Page("songs", "action=pause"));
            Assert.Contains(">Playing<", Page("songs", "action=resume"));
            Page("songs", "action=next");
            Assert.Contains("Paper Planes", Page("songs", "action=infobar"));
            Page("songs", "action=previous");
            // From the second song one step back reaches the first, and the next step wraps to the
            // last of the four, entry 3.
            Page("songs", "action=previous");
            Assert.Contains("Two Words", Page("songs", "action=infobar"));
            Assert.Contains(">Stopped<", Page("songs", "action=stop"));

            // The player is reached through the Broker's private mediaPlayer field and its Player
            // field.
            var player = (WMPLib.WindowsMediaPlayerClass)Sample.Field(Sample.Field(broker, "mediaPlayer"), "Player");
            int volume = player.volume;
            Page("songs", "action=volume&volume=up");
            // Each volume step is 5, so one step up and two down end 5 below the start.
            Assert.Equal(volume + 5, player.volume);
            Page("songs", "action=volume&volume=down");
            Page("songs", "action=volume&volume=down");
            Assert.Equal(volume - 5, player.volume);

            Page("songs", "action=resume");
            // Clearing empties the playlist, leaves the player with no current item and shows the
            // stopped status in the infobar.
            Assert.Contains("The current playlist is empty.", Page("songs", "action=clear"));
            Assert.Null(player.currentItem);
            Assert.Contains(">StoppedSelsaVo...<", Page("songs", "action=infobar"));
        }

        [Fact]
        public void InfoBarShowsStatusAndRefreshesItself()
        {
            string idle = Page("songs", "action=infobar");
            Assert.Contains("<div class='infobarstatus'>ReadySelsaVo...</div>", idle);
            // While idle the infobar reloads itself every 30 seconds; after a change, here moving
            // to the next song, it reloads after 3.
            Assert.Contains("<meta http-equiv='refresh' content='30; url=/songs?action=infobar&randomid=", idle);

            Page("songs", "action=selectcollection&id=0");
            string changed = Page("songs", "action=next");
            Assert.Contains("content='3; url=/songs?action=infobar", changed);
        }

        [Fact]
        public void SearchFindsSongsGroupedByAlbumAndAddsThem()
        {
            // The third frame is 32 high on PocketPC and 46 on Palm; the Palm search bar also gets
            // a left margin, and the desktop one a box of size 20.
            Assert.Contains("rows='24, 58, 32, *'", Page("songs", "action=mainwithsearch", "PocketPC"));
            Assert.Contains("rows='24, 58, 46, *'", Page("songs", "action=mainwithsearch", "Palm"));
            Assert.Contains("margin-left:10px", Page("songs", "action=searchbar", "Palm"));
            Assert.Contains("size=20", Page("songs", "action=searchbar"));

            string found = Page("songs", "action=searchresult&search=anna");
            // One artist's songs come under a single album heading with one add link per song,
            // three here.
            Assert.Equal(1, Sample.Count(found, "Album: Coastlines"));
            Assert.Equal(3, Sample.Count(found, "action=add&id="));
            // The %20 is decoded before matching, and the apostrophe comes back in the heading
            // encoded as &#39;.
            Assert.Contains("action=add&id=4&')\">The Quiet Owls: Two Words</a>", Page("songs", "action=searchresult&search=two%20words"));
            Assert.Contains("Search result for \"lamp&#39;s\"</b><br><span class=bold><br>Album: Night Flight", Page("songs", "action=searchresult&search=lamp's"));
            // A one-letter search asks for at least two letters, and a search with no match gives
            // Empty result.
            Assert.Contains("Enter your search critiria (min. 2 letters)", Page("songs", "action=searchresult&search=a"));
            Assert.Contains("<b>Empty result</b>", Page("songs", "action=searchresult&search=zzzz"));

            // Add takes the library id, here 4, while removemedia takes the playlist position,
            // here 0, since the added song is the only entry; a song already in the playlist is
            // refused until it is removed.
            string added = Page("songs", "action=add&id=4");
            Assert.Contains(">Adding...<", added);
            Assert.Contains("The Quiet Owls - Two Words", Page("songs", "action=mediacollection"));
            Assert.Contains(">Already in playlist...<", Page("songs", "action=add&id=4"));
            Page("songs", "action=removemedia&id=0");
            Assert.Contains(">Adding...<", Page("songs", "action=add&id=4"));
        }

        [Fact]
        public void RadioStationPlaysAndShowsItsPage()
        {
            // The radio command is a frameset whose main frame searches for Radio Station.
            Assert.Contains("name=main src=/songs?action=searchresult&search=Radio%20Station&randomid=", Page("radio"));
            string stations = Page("songs", "action=searchresult&search=Radio%20Station");
            Assert.Contains("<b>Radio Stations</b>", stations);
            Assert.Contains("action=playradio&id=9&')\">Radio Station: Jazz Lounge FM</a>", stations);

            // Station 9 is the radio record of the sample library, and playing it answers with the
            // infobar.
            string infobar = Page("songs", "action=playradio&id=9");
            Assert.Contains(">Playing<", infobar);
            Assert.Contains("Radio Station - Jazz Lounge FM", infobar);

            // While a station plays, the current playlist page shows the station's details and its
            // banner, linked to the station address.
            string station = Page("songs", "action=mediacollection");
            Assert.Contains("Radio Station: <b>Jazz Lounge FM</b>", station);
            Assert.Contains("Bit Rate: 128000 bps", station);
            Assert.Contains("Copyright: Jazz Lounge", station);
            Assert.Contains("<a href='http://radio.example/jazz'><img src='http://radio.example/jazz/banner.gif' border=0></a>", station);
        }
    }
}
