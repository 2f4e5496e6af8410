using System;
using WMPLib;

namespace SelsaVo {
    /// A SelsaVo media
    public class Media {
        // Type of media. For example audio or radiostation.
        private mediaTypes type;
        // Song title.
        private string title;
        // Artist name.
        private string artist;
        // Album name.
        private string album;
        // Album artist name.
        private string albumArtist;
        // Number in Album.
        private string albumNumber;
        // Length in Minutes:Seconds
        private string duration;
        // Location of the media.
        private System.Uri url;
        /// Extra ID for SelsaVo use.
        private int id;
        /// Used for concatenation of information retriveable within
        /// the playlist. This preloads artist album and song for caching.
        private string completeName;

        public Media() {
            // -1 marks a media that has not been given a SelsaVo id.
            this.Id = -1;
            this.completeName = "";
        }
        public mediaTypes MediaType
        {
            get { return this.type; }
            set { this.type = value; }
        }

        
        public string Title {
            get { return this.title; }
            set { this.title = value; }
        }
        
        public string Artist {
            get { return this.artist; }
            set { this.artist = value; }
        }

        public string Album {
            get { return this.album; }
            set { this.album = value; }
        }

        public string AlbumArtist {
            get { return this.albumArtist; }
            set { this.albumArtist = value; }
        }
        
        public string AlbumNumber {
            get { return this.albumNumber; }
            set { this.albumNumber = value; }
        }
        
        public string Duration {
            get { return this.duration; }
            set { this.duration = value; }
        }
        
        public System.Uri Url {
            get { return this.url; }
            set { this.url = value; }
        }
        
        public int Id {
            get { return this.id; }
            set { this.id = value; }
        }
      
        public string CompleteName {
            get {
                // Built lazily on first read and then cached; later changes to Artist, Album or
                // Title are not reflected. A null part becomes an empty string, e.g. Artist "A",
                // Album null, Title "T" gives "A  T".
                if (this.completeName.Length == 0) {
                    this.completeName = this.Artist + " " + this.Album + " " + this.Title;
                }
                return this.completeName;
            }
        }

        public enum mediaTypes{
            Audio,
            Radio
        }
    }
}
