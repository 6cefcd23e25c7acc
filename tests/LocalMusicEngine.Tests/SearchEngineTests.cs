/*
 * Tests the local search plug-in through the host interface. Each test points the static folder
 * setting at a new temp folder, fills it with 256-byte MP3 files that may end in an ID3v1 tag, and
 * checks searches by tag and by file name, paging, lyrics paths and the settings file. Dialogs
 * that the engine shows modally are driven by handlers queued on Application.Idle, which act on
 * the newest open form once its modal loop is idle.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GoogleMusicianInterface;
using GoogleMusicianInterface.Helpers;
using Xunit;

namespace LocalMusicEngine.Tests
{
    // SearchEngine's settings are static: the tests that set them stay in this one class.
    public class SearchEngineTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder, and
        /// Dispose deletes it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly IMusicSearchEngine engine = new SearchEngine();

        public SearchEngineTests()
        {
            Directory.CreateDirectory(folder);
            SearchEngine.MusicFolderPath = folder;
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        // 256 bytes, ending in an ID3v1 tag where a title is given.
        private void WriteMp3(string fileName, string title = null, string artist = "", string album = "", string year = "")
        {
            byte[] data = new byte[256];
            if (title != null)
            {
                string[] fields = { "TAG", title, artist, album, year };
                int[] lengths = { 3, 30, 30, 30, 4 };
                // The tag fills the last 128 bytes of the file: "TAG" at 128, the title at 131,
                // the artist at 161, the album at 191 and the year at 221.
                int offset = 128;
                for (int i = 0; i < fields.Length; i++)
                {
                    Encoding.UTF8.GetBytes(fields[i]).CopyTo(data, offset);
                    offset += lengths[i];
                }
            }
            File.WriteAllBytes(Path.Combine(folder, fileName), data);
        }

        // Runs the action on the newest open form once the modal loop that shows it is idle.
        private static void OnNextIdle(Action<Form> action)
        {
            // The handler is declared before it is assigned so that the lambda can unsubscribe
            // itself and run only once.
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                Application.Idle -= idle;
                action(Application.OpenForms[Application.OpenForms.Count - 1]);
            };
            Application.Idle += idle;
        }

        private SongInfo[] Search(string key, int startIndex, int returnCount, out int resultCount)
        {
            return engine.SearchSongs(key, startIndex, returnCount, null, out resultCount);
        }

        [Fact]
        public void IdentifiesItself()
        {
            Assert.Equal("本地音乐搜索", engine.GetSearchEngineName());
            Assert.Equal("quateDex", engine.GetModuleAuthor());
        }

        [Fact]
        public void SearchByID3MatchesEveryKeywordInAnyFieldAndPagesTheResults()
        {
            SearchEngine.SearchType = SearchEngine.SearchTypeEnum.ByID3;
            WriteMp3("01.mp3", "Yesterday", "The Beatles", "Help!", "1965");
            File.WriteAllText(Path.Combine(folder, "01.lrc"), "[00:01.00]Yesterday");
            WriteMp3("02.mp3", "Let It Be", "The Beatles", "Let It Be", "1970");
            // File 04 matches 1965 but not beatles. beatles.mp3 has the word only in its name and
            // has no tag. short.mp3 is too short to hold a tag. None of these may match.
            WriteMp3("03.mp3", "Hey Jude", "The Beatles", "Hey Jude", "1968");
            WriteMp3("04.mp3", "Other", "Someone", "Else", "1965");
            WriteMp3("beatles.mp3");
            File.WriteAllBytes(Path.Combine(folder, "short.mp3"), new byte[3]);

            int resultCount;
            SongInfo[] songs = Search("beatles 1965", 0, 20, out resultCount);
            // Every keyword must match in some field, and only 01 has both beatles and 1965.
            Assert.Equal(1, resultCount);
            Assert.Equal("Yesterday", songs[0].Name);
            // The lyrics URL is the path of the .lrc file that shares the MP3's name.
            Assert.Equal(Path.Combine(folder, "01.lrc"), songs[0].LyricsUrl);
            Assert.True(engine.GetMoreSongInfo(songs[0], null));

            // Matching ignores case. Three tagged files name the Beatles, so a page of 2 from
            // index 0 still reports all 3 in resultCount.
            Assert.Equal(2, Search("BEATLES", 0, 2, out resultCount).Length);
            Assert.Equal(3, resultCount);
            // Starting at index 2 leaves the single remaining match.
            Assert.Single(Search("BEATLES", 2, 2, out resultCount));
            // A file too short for a tag is closed again: it can be written.
            File.OpenWrite(Path.Combine(folder, "short.mp3")).Close();
        }

        [Fact]
        public void SearchByFileNameMatchesTheFileNameAndTakesArtistAndAlbumFromTheTag()
        {
            SearchEngine.SearchType = SearchEngine.SearchTypeEnum.ByFileName;
            WriteMp3("01 yesterday.mp3", "Yesterday", "The Beatles", "Help!", "1965");
            WriteMp3("notag beatles.mp3");

            int resultCount;
            SongInfo[] songs = Search("yesterday", 0, 20, out resultCount);
            Assert.Equal(1, resultCount);
            // The name is the file name without its extension, while the artist and album still
            // come from the tag.
            Assert.Equal("01 yesterday", songs[0].Name);
            Assert.Equal("The Beatles", songs[0].Artist);
            Assert.Equal("Help!", songs[0].Album);

            songs = Search("beatles", 0, 20, out resultCount);
            Assert.Equal(1, resultCount);
            Assert.Equal("notag beatles", songs[0].Name);
            // A file with no tag leaves Artist null.
            Assert.Null(songs[0].Artist);
        }

        [Fact]
        public void SearchInAMissingFolderTellsTheUserAndReturnsNothing()
        {
            // The folder does not exist. The queued handler records and closes the message box
            // that the engine shows before the search returns.
            SearchEngine.MusicFolderPath = Path.Combine(folder, "gone");
            bool asked = false;
            OnNextIdle(box =>
            {
                asked = true;
                box.Close();
            });

            int resultCount;
            Assert.Null(Search("beatles", 0, 20, out resultCount));
            Assert.Equal(0, resultCount);
            Assert.True(asked);
        }

        [Fact]
        public void LoadSettingReadsTheSavedSettings()
        {
            string name = engine.GetSearchEngineName();
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings", name + ".xml"));
            // With no settings file, LoadSetting reports false.
            Assert.False(engine.LoadSetting());

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml("<Setting><MusicFolderPath>/music</MusicFolderPath><SearchType>0</SearchType></Setting>");
            MusicSearchEngineHelper.SaveSettingXml(name, xDoc);
            Assert.True(engine.LoadSetting());
            Assert.Equal("/music", SearchEngine.MusicFolderPath);
            Assert.Equal(SearchEngine.SearchTypeEnum.ByFileName, SearchEngine.SearchType);

            // With no SearchType element, the test expects ByID3, not the ByFileName loaded just
            // before.
            xDoc.LoadXml("<Setting><MusicFolderPath>/other</MusicFolderPath></Setting>");
            MusicSearchEngineHelper.SaveSettingXml(name, xDoc);
            Assert.True(engine.LoadSetting());
            Assert.Equal("/other", SearchEngine.MusicFolderPath);
            Assert.Equal(SearchEngine.SearchTypeEnum.ByID3, SearchEngine.SearchType);
        }

        [Fact]
        public void SettingFormSavesOnOKAndChangesNothingOnCancel()
        {
            SearchEngine.SearchType = SearchEngine.SearchTypeEnum.ByID3;
            string shownPath = null;
            OnNextIdle(form =>
            {
                Control path = form.Controls.Find("txtMusicFolderPath", true)[0];
                shownPath = path.Text;
                path.Text = "/music/new";
                ((ComboBox)form.Controls.Find("cmbSearchType", true)[0]).SelectedIndex = 0;
                ((Button)form.AcceptButton).PerformClick();
            });
            // ShowDialog's modal loop runs the queued handler, which edits both controls and
            // clicks OK. The test then checks that the form first showed the current folder.
            Assert.True(engine.OpenSettingForm());
            Assert.Equal(folder, shownPath);

            OnNextIdle(form =>
            {
                form.Controls.Find("txtMusicFolderPath", true)[0].Text = "/music/cancelled";
                ((Button)form.CancelButton).PerformClick();
            });
            // OpenSettingForm returns true even when the form is cancelled. The cancelled path
            // must not reach the file.
            Assert.True(engine.OpenSettingForm());

            // The static fields are changed first, so the values checked next can only have come
            // from the file saved on OK.
            SearchEngine.MusicFolderPath = null;
            SearchEngine.SearchType = SearchEngine.SearchTypeEnum.ByID3;
            Assert.True(engine.LoadSetting());
            Assert.Equal("/music/new", SearchEngine.MusicFolderPath);
            Assert.Equal(SearchEngine.SearchTypeEnum.ByFileName, SearchEngine.SearchType);
        }
    }
}
