/*
 * Shows the plug-in's two settings, the music folder and the search mode, and reads them from
 * SearchEngine's static fields. OK writes them back to those fields and to the engine's settings
 * XML. Cancel leaves both untouched, because only btnOK_Click writes anything.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using GoogleMusicianInterface.Helpers;

namespace LocalMusicEngine.SettingUI
{
    public partial class SettingForm : Form
    {
        private SearchEngine engine;

        public SettingForm(SearchEngine engine)
        {
            InitializeComponent();
            this.engine = engine;
            txtMusicFolderPath.Text = SearchEngine.MusicFolderPath;
            // The combo box items are listed in enum order, so the enum value serves as the index:
            // index 0 is ByFileName, as the tests expect after saving 0.
            cmbSearchType.SelectedIndex = (int)SearchEngine.SearchType;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The browser opens at the typed path, and the text box changes only if the user
            // confirms a folder.
            folderBrowserDialog.SelectedPath = txtMusicFolderPath.Text;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtMusicFolderPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Stores both settings and saves them in the format that SearchEngine.LoadSetting reads;
        /// the button's DialogResult then closes the form.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SearchEngine.MusicFolderPath = txtMusicFolderPath.Text;
            SearchEngine.SearchType = (SearchEngine.SearchTypeEnum)cmbSearchType.SelectedIndex;

            XmlDocument xDoc = new XmlDocument();
            XmlElement root = xDoc.CreateElement("Setting");
            xDoc.AppendChild(root);
            root.AppendChild(xDoc.CreateElement("MusicFolderPath")).InnerText = SearchEngine.MusicFolderPath;
            // The search type is saved as its integer value, not its name.
            root.AppendChild(xDoc.CreateElement("SearchType")).InnerText = ((int)SearchEngine.SearchType).ToString();
            MusicSearchEngineHelper.SaveSettingXml(engine.GetSearchEngineName(), xDoc);
        }
    }
}
