// Stand-in for the host music program's interface assembly: the search-engine plug-in interface
// and the song it returns, with the members that the plug-in uses.
using System;
using System.Net;

namespace GoogleMusicianInterface
{
    public interface IMusicSearchEngine
    {
        string GetSearchEngineName();
        string GetModuleAuthor();
        bool OpenSettingForm();
        void OpenSettingFormThread();
        bool LoadSetting();
        SongInfo[] SearchSongs(string key, int startIndex, int returnCount, WebProxy proxy, out int resultCount);
        bool GetMoreSongInfo(SongInfo si, WebProxy proxy);
    }

    public class SongInfo
    {
        public string Id;
        public string Name;
        public string Artist;
        public string Album;
        public TimeSpan Duration;
        public string SongListenUrl;
        public string SongDownloadUrl;
        public string LyricsUrl;
    }
}
