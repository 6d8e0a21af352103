/*
 * Builds and parses the names of archived drawer images. Each name has a fixed layout: Dwr, a
 * two-digit drawer, Open or Closed, a 14-digit invariant timestamp, the serial number and .jpg.
 * GetDirectoryPathFromFileName relies on that layout to place files by year, month and serial
 * number under the file server's archive folder.
 */
using System;
using System.Globalization;
using System.IO;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.FileTransfer
{
    public static class ArchiveImageFileOps
    {
        private const string DATE_FORMAT_STRING = "yyyyMMddHHmmss";

        public static string GetTimeStampString(DateTime timeStamp)
        {
            return timeStamp.ToString(DATE_FORMAT_STRING, CultureInfo.InvariantCulture);
        }

        public static string GetFileName(DateTime time, string serialNumber, int drawer, bool isClosedImage)
        {
            return GetFileName(GetTimeStampString(time), serialNumber, drawer, isClosedImage);
        }

        public static string GetFileName(WcfSession sessionInfo, int drawer, bool isClosedImage)
        {
            return GetFileName(sessionInfo.EndTimeString, sessionInfo.SerialNumber, drawer, isClosedImage);
        }

        /// <summary>
        /// The session overload passes EndTimeString unchanged, so it must already use the
        /// 14-character yyyyMMddHHmmss layout for the parser below. A drawer above 99 produces
        /// three digits and shifts every later field.
        /// </summary>
        private static string GetFileName(string timeStampString, string serialNumber, int drawer, bool isClosedImage)
        {
            // Dwr04Open20201201000000SDK6555753456B0001.jpg
            return $"Dwr{drawer:D2}{(isClosedImage ? "Closed" : "Open")}{timeStampString}{serialNumber}.jpg";
        }

        public static string GetDirectoryPathFromFileName(string fileName, string fileServer)
        {
            // The offset is the "Dwr" and drawer prefix plus the state word: 3 + 2 + 6 = 11 for
            // Closed (fileName[5] is 'C') or 3 + 2 + 4 = 9 for Open.
            int offset = fileName[5] == 'C' ? 3 + 2 + 6 : 3 + 2 + 4;

            string year = fileName.Substring(offset, 4);
            string month = fileName.Substring(offset + 4, 2);
            // The serial number runs from the end of the timestamp to the first '.'; in an Open
            // name it starts at index 23.
            string serialNumber = fileName.Substring(offset + DATE_FORMAT_STRING.Length, fileName.IndexOf('.') - (offset + DATE_FORMAT_STRING.Length));

            return Path.Combine(fileServer, FileTypesLocator.FileDirectoryConstants.ARCHIVE_IMAGES, year, month, serialNumber);
        }
    }
}
