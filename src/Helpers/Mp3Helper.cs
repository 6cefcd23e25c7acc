/*
 * Reads the fixed 128-byte ID3v1 tag at the end of an MP3 file into a plain ID3v1 holder.
 * ReadID3v1 seeks to the last 128 bytes, checks for the three-byte TAG marker, then reads each
 * fixed-width field in turn, so the order of the reads sets the field offsets. A missing marker or
 * any exception gives null, never a partly filled result.
 */
using System;
using System.Text;
using System.IO;
namespace LocalMusicEngine.Helpers
{
   internal class Mp3Helper
    {
        public class ID3v1
        {
            public string Title = string.Empty;
            public string Artist = string.Empty;
            public string Album = string.Empty;
            public string Year = string.Empty;
            public string Comment = string.Empty;
            /// <summary>
            /// Stays 0 unless the tag has an ID3v1.1 track byte.
            /// </summary>
            public int Track = 0;

            public int Genre = 0;
        }

        public static ID3v1 ReadID3v1(string fileName)
        {
            FileStream fs = null;
            try
            {
                ID3v1 v1 = new ID3v1();
                byte[] buffer = new byte[30];
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                // The tag is the last 128 bytes of the file. A file shorter than that gives a
                // negative position, which throws, and the catch block returns null.
                fs.Position = fs.Length - 128;

                fs.Read(buffer, 0, 3);
                // All text fields are decoded with the system default code page.
                if (System.Text.Encoding.Default.GetString(buffer, 0, 3) != "TAG")
                {
                    fs.Close();
                    return null;
                }
                fs.Read(buffer, 0, 30);
                // Fields are padded to a fixed width, so NUL bytes are removed and the result
                // trimmed. Year below is only trimmed.
                v1.Title = System.Text.Encoding.Default.GetString(buffer, 0, 30).Replace("\0", "").Trim();
                fs.Read(buffer, 0, 30);
                v1.Artist = System.Text.Encoding.Default.GetString(buffer, 0, 30).Replace("\0", "").Trim();
                fs.Read(buffer, 0, 30);
                v1.Album = System.Text.Encoding.Default.GetString(buffer, 0, 30).Replace("\0", "").Trim();
                fs.Read(buffer, 0, 4);
                v1.Year = System.Text.Encoding.Default.GetString(buffer, 0, 4).Trim();
                // This peeks at tag offset 125 (file length minus 3) and saves and restores the
                // position, so the comment read still starts at offset 97.
                long posit = fs.Position;
                fs.Position = fs.Length - 3;
                int zeroOrNot = fs.ReadByte();
                fs.Position = posit;
                // A zero byte there marks an ID3v1.1 layout: a 29-byte comment, then a track
                // number at offset 126.
                if (zeroOrNot == 0)
                {
                    // The 29 bytes include the zero marker, which the Replace strips.
                    fs.Read(buffer, 0, 29);
                    v1.Comment = System.Text.Encoding.Default.GetString(buffer, 0, 29).Replace("\0", "").Trim();
                    v1.Track = fs.ReadByte();
                }
                else
                {
                    fs.Read(buffer, 0, 30);
                    v1.Comment = System.Text.Encoding.Default.GetString(buffer, 0, 30).Replace("\0", "").Trim();
                }
                // Genre is the tag's last byte, offset 127, in both layouts.
                v1.Genre = fs.ReadByte();
                fs.Close();
                return v1;
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                }
                return null;
            }
        }
    }
}
