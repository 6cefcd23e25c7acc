// Stand-in for the host music program, which is not part of this project: it creates the plug-in
// through the host's interface, loads its settings and runs one command.
using System;
using GoogleMusicianInterface;
using LocalMusicEngine;

namespace Host
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            IMusicSearchEngine engine = new SearchEngine();
            Console.WriteLine(engine.GetSearchEngineName() + " / " + engine.GetModuleAuthor());
            Console.WriteLine("LoadSetting: " + engine.LoadSetting());

            if (args.Length == 1 && args[0] == "settings")
            {
                Console.WriteLine("OpenSettingForm: " + engine.OpenSettingForm());
                return 0;
            }
            if (args.Length >= 2 && args.Length <= 4 && args[0] == "search")
            {
                int startIndex = args.Length > 2 ? int.Parse(args[2]) : 0;
                int returnCount = args.Length > 3 ? int.Parse(args[3]) : 20;
                int resultCount;
                SongInfo[] songs = engine.SearchSongs(args[1], startIndex, returnCount, null, out resultCount);
                Console.WriteLine("resultCount: " + resultCount);
                foreach (SongInfo song in songs ?? new SongInfo[0])
                {
                    engine.GetMoreSongInfo(song, null);
                    Console.WriteLine(string.Join(" | ", song.Name, song.Artist, song.Album, song.Id, song.LyricsUrl));
                }
                return 0;
            }
            Console.Error.WriteLine("usage: Host.exe settings | Host.exe search KEY [START [COUNT]]");
            return 2;
        }
    }
}
