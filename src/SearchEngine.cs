/*
 * Searches one configured local folder for MP3 files and returns them as SongInfo records through
 * the IMusicSearchEngine interface. The folder path and match mode are static, so every instance
 * shares them; LoadSetting fills them from this engine's settings XML. SearchSongs lists every
 * .mp3 file recursively and keeps the files whose name, or whose ID3v1 fields, contain all
 * space-separated keywords. It then pages the matches and fills each returned song with the file
 * path and any .lrc file with the same name. Tags are read through Mp3Helper.ReadID3v1.
 */
using System;
using System.Collections.Generic;
using GoogleMusicianInterface;
using System.Xml;
using LocalMusicEngine.SettingUI;
using System.Net;
using GoogleMusicianInterface.Helpers;
using System.IO;
using LocalMusicEngine.Helpers;
using System.Windows.Forms;
namespace LocalMusicEngine
{
    public class SearchEngine:IMusicSearchEngine
    {
        public static string MusicFolderPath;
        /// <summary>
        /// Tags are matched until LoadSetting replaces this value.
        /// </summary>
        public static SearchTypeEnum SearchType=SearchTypeEnum.ByID3;

        public enum SearchTypeEnum
        {
            ByFileName,
            ByID3
        }

        #region IMusicSearchEngine 成员

        /// <summary>
        /// This name is also the key LoadSetting passes to ReadSettingXml.
        /// </summary>
        public string GetSearchEngineName()
        {
            return "本地音乐搜索";
        }

        public string GetModuleAuthor()
        {
            return "quateDex";
        }

        /// <summary>
        /// Shows the settings dialog modally. It returns false only if creating or showing the
        /// dialog throws.
        /// </summary>
        public bool OpenSettingForm()
        {
            try
            {
                SettingForm form = new SettingForm(this);
                form.ShowDialog();
                return true;
            }
            catch 
            {
                return false;
            }
        }

        /// <summary>
        /// Shows the same dialog but returns no result and ignores any exception.
        /// </summary>
        public void OpenSettingFormThread()
        {
            try
            {
                SettingForm form = new SettingForm(this);
                form.ShowDialog();
            }
            catch 
            {
            }
        }

        public bool LoadSetting()
        {
            try
            {
                XmlDocument xDoc = MusicSearchEngineHelper.ReadSettingXml(this.GetSearchEngineName());
                XmlHelper.ReadString(xDoc, "MusicFolderPath", ref MusicFolderPath);
                // The type is passed by ref and starts at ByID3. The cast does not check the
                // range, so a number that is neither member matches no case in SearchSongs's
                // switch, and no files are collected.
                int type = (int)SearchTypeEnum.ByID3;
                XmlHelper.ReadInt(xDoc, "SearchType", ref type);
                SearchType = (SearchTypeEnum)type;
                return true;
            }
            catch 
            {
                return false;
            }            
        }

        /// <summary>
        /// Case-insensitive substring test; an empty keyword always matches.
        /// </summary>
        private bool IsLike(string text, string keyword)
        {
            return text.ToUpper().Contains(keyword.ToUpper());
        }

        public SongInfo[] SearchSongs(string key, int startIndex, int returnCount, WebProxy proxy, out int resultCount)
        {
            // If the folder is unset or missing, the user sees a message box and the caller gets
            // null, not an empty array, with resultCount 0.
            if (Directory.Exists(MusicFolderPath) == false)
            {
                MessageBox.Show("未设置音乐文件目录或者该目录不存在，请打开[选项->常规->插件选项]重新设置音乐文件目录！", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                resultCount = 0;
                return null;
            }
            // Splitting on single spaces turns doubled spaces into empty keywords, and these match
            // every file. A file is kept only if every keyword matches.
            string[] keys = key.Split(' ');

            List<FileInfo> finfos = new List<FileInfo>();

            DirectoryInfo dInfo = new DirectoryInfo(MusicFolderPath);
            List<SongInfo> allInfos = new List<SongInfo>();

            switch (SearchType)
            {
                #region 按文件名
                case SearchTypeEnum.ByFileName:
                    #region //记录音乐文件，可用Contains方法，若能同时匹配所有关健字，则记录该音乐

                    // The search key never narrows the file listing; every .mp3 under the folder is
                    // checked.
                    FileInfo[] mp3Files = dInfo.GetFiles("*.mp3", SearchOption.AllDirectories);
                    foreach (FileInfo fi in mp3Files)
                    {
                        bool isFind = true;
                        foreach (string ky in keys)
                        {
                            // The name includes the extension, so a keyword such as mp3 matches
                            // every file.
                            if (!this.IsLike(fi.Name, ky))
                            {
                                isFind = false;
                                break;
                            }
                        }
                        if (isFind)
                            finfos.Add(fi);
                    }
                    #endregion
                    break;
                #endregion
                #region 按ID3
                case SearchTypeEnum.ByID3:
                    #region //记录音乐文件，可用Contains方法，若能同时匹配所有关健字，则记录该音乐
                    mp3Files = dInfo.GetFiles("*.mp3", SearchOption.AllDirectories);
                    foreach (FileInfo fi in mp3Files)
                    {
                        // In this mode, files with no readable ID3v1 tag are left out.
                        Mp3Helper.ID3v1 id3 = Mp3Helper.ReadID3v1(fi.FullName);
                        if (id3 == null)
                            continue;
                        bool isFind = true;
                        foreach (string ky in keys)
                        {
                            // Each keyword may match a different field. Comment, Track and Genre
                            // are never searched.
                            if (this.IsLike(id3.Title, ky) || this.IsLike(id3.Artist, ky) || this.IsLike(id3.Album, ky) || this.IsLike(id3.Year, ky))
                            {
                                continue;
                            }
                            isFind = false;
                            break;
                        }
                        if (isFind)
                            finfos.Add(fi);
                    }
                    #endregion
                    break;
                #endregion
            }
            #region //读取记录的歌曲名
            // Returns the matches at indices startIndex to startIndex+returnCount-1, cut off at
            // the end of the list. With 12 matches, startIndex 10 and returnCount 5, only indices
            // 10 and 11 are returned, while resultCount is 12.
            int start=startIndex;
            while (start <= startIndex+returnCount-1 && start <= finfos.Count - 1)
            {
                FileInfo fi = finfos[start];
                SongInfo si = new SongInfo();
                // The tag is read again here, in both modes, to fill the display fields.
                Mp3Helper.ID3v1 id3 = Mp3Helper.ReadID3v1(fi.FullName);

                si.Id = fi.FullName;
                // Without a tag, only the name comes from the file; Artist and Album keep
                // SongInfo's defaults.
                if (id3 == null)
                {
                    si.Name = Path.GetFileNameWithoutExtension(fi.FullName);
                }
                else
                {
                    switch (SearchType)
                    {
                        case SearchTypeEnum.ByFileName:
                            si.Name = Path.GetFileNameWithoutExtension(fi.FullName);
                            break;
                        case SearchTypeEnum.ByID3:
                            si.Name = id3.Title;
                            break;
                    }
                    si.Artist = id3.Artist;
                    si.Album = id3.Album;
                }
                // Duration is not read from the file.
                si.Duration = TimeSpan.Zero;
                // Id, the listen URL and the download URL are all the local full path. The lyrics
                // loop below rebuilds a FileInfo from Id.
                si.SongListenUrl = fi.FullName;
                si.SongDownloadUrl = fi.FullName;
                allInfos.Add(si);
                start++;
            }
            foreach (SongInfo si in allInfos)
            {
                FileInfo fi = new FileInfo(si.Id);
                
                // Lyrics are looked for next to the MP3 under the same base name, so Song.mp3
                // pairs with Song.lrc.
                string lrcFileName = Path.Combine(fi.DirectoryName, Path.GetFileNameWithoutExtension(fi.FullName) + ".lrc");
             
                if (File.Exists(lrcFileName))
                {
                    si.LyricsUrl = lrcFileName;
                }
            }
            #endregion
            // This is the total match count before paging, not the number of songs returned.
            resultCount = finfos.Count;
            return allInfos.ToArray();
        }

        /// <summary>
        /// Nothing more is fetched. The song is left unchanged and the call reports success.
        /// </summary>
        public bool GetMoreSongInfo(SongInfo si, WebProxy proxy)
        {
            return true;
        }
        #endregion
    }
}
