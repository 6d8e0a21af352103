/*
 * Picks a file's text encoding from its byte-order mark, reading at most the first four bytes.
 */
using System.IO;
using System.Text;

namespace Common
{
    public static class FileEncoding
    {
        /// <summary>
        /// Encoding named by the file's byte-order mark, else the system's default encoding.
        /// </summary>
        public static Encoding GetFileEncoding(string path)
        {
            var bom = new byte[4];
            int read;
            using (var file = File.OpenRead(path))
            {
                // A file shorter than four bytes fills only part of bom, so each check below first
                // tests read.
                read = file.Read(bom, 0, 4);
            }
            // UTF-32 is tested first because its mark begins with FF FE, the UTF-16 little-endian
            // mark.
            if (read >= 4 && bom[0] == 0xFF && bom[1] == 0xFE && bom[2] == 0 && bom[3] == 0) return Encoding.UTF32;
            if (read >= 3 && bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF) return Encoding.UTF8;
            if (read >= 2 && bom[0] == 0xFF && bom[1] == 0xFE) return Encoding.Unicode;
            if (read >= 2 && bom[0] == 0xFE && bom[1] == 0xFF) return Encoding.BigEndianUnicode;
            return Encoding.Default;
        }
    }
}
