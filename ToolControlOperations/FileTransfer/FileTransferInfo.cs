using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using ToolControlSystem;

namespace ToolControlOperations.FileTransfer
{
    /// <summary>
    /// Immutable. Thread safe. Information that defines a file for file transfer
    /// </summary>
    public class FileTransferInfo
    {
        public string FileName { get; }
        public string FileDirectoryPath { get; }
        public int TimeoutMillisecs { get; }
        public bool ExtractFromZip { get; }

        /// <summary>
        /// Used to create a server side object to transfer
        /// </summary>
        public FileTransferInfo(string fileName, string directoryPath, bool extractFromZip = false, int timeoutMillisecs = 300300) 
        {
            // Accepts a bare file name only; any directory part, such as "a\\b.txt", is rejected.
            if (fileName != System.IO.Path.GetFileName(fileName)) { throw new ArgumentException("Improperly formed filename"); }
            FileName = fileName;
            FileDirectoryPath = directoryPath;
            ExtractFromZip = extractFromZip;
            TimeoutMillisecs = timeoutMillisecs;
        }
    }

    public static class StreamSaving
    {
        public static void AddZippedStreamToZipFile(string filePath, Stream theStream)
        {
            AddZippedStreamsToZipFile(filePath, new List<Stream> { theStream });
        }

        /// <summary>
        /// Opening in Update mode creates the zip if it is missing. Entries are added under their
        /// bare Name, so folder structure inside the incoming zips is flattened, and duplicate
        /// names produce multiple entries.
        /// </summary>
        public static void AddZippedStreamsToZipFile(string filePath, List<Stream> theStreams)
        {
            using (var archive = ZipFile.Open(filePath, ZipArchiveMode.Update))
            {
                foreach (var theStream in theStreams)
                {
                    // read the zipped stream (theStream) and add its entries to the zipfile at filePath
                    using (var zStream = new ZipArchive(theStream))
                    {
                        foreach (var entry in zStream.Entries)
                        {
                            ZipArchiveEntry entryFile = archive.CreateEntry(entry.Name);

                            using (Stream targetStream = entryFile.Open())
                            using (Stream entryStream = entry.Open())
                            {
                                entryStream.CopyTo(targetStream);
                            }
                        }
                    }
                }
            }
        }

        public static void AddFilesToZipFile(string filePath, List<FileInfo> files)
        {
            // zip each file and add it to the zipfile at filePath.  File will be created if it does not exist
            using (var archive = ZipFile.Open(filePath, ZipArchiveMode.Update))
            {
                foreach (var file in files)
                {
                    var zipEntry = archive.CreateEntry(file.Name);

                    // FileShare.ReadWrite lets files still held open by a writer, such as active
                    // logs, be read.
                    using (var fileStream = File.Open(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (Stream entryStream = zipEntry.Open())
                    {
                        fileStream.CopyTo(entryStream);
                    }
                }
            }
        }

        #region write file from stream

        /// <summary>
        /// Used when the data (file) is not compressed
        /// </summary>
        public static async Task SaveAsync(Stream data, string filePath, int timeoutMilliSec)
        {
            // The timeout cancels only the copy. Cancellation surfaces as an exception and may
            // leave a partial file, since FileMode.Create truncates first.
            using (var cancelSource = new CancellationTokenSource(timeoutMilliSec))
            using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None, 4096, true))
            {
                await data.CopyToAsync(fs, 81920, cancelSource.Token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Throws an IOException when the save fails or times out. Thread.Abort is supported only
        /// on .NET Framework.
        /// </summary>
        public static void SaveStreamToFileWithTimeout(Stream data, string filePath, int timeoutMilliSec)
        {
            var result = -1;
            var thread = new Thread(() => result = SaveStreamToFileUnsafe(data, filePath));
            thread.IsBackground = true;
            thread.Start();
            bool exited = thread.Join(timeoutMilliSec);
            if (!exited)
            {
                thread.Abort();
            }
            if (result != 0)
            {
                throw new IOException("Could not save " + filePath);
            }
        }

        /// <summary>
        /// The stream is left open by leaveOpen and rewound, so the caller owns it and can read it
        /// from the start. The central directory is written only when the archive is disposed,
        /// which is why the rewind comes after the using block.
        /// </summary>
        public static Stream ZipFilesIntoStream(IEnumerable<string> filePaths) 
        {
            var result = new MemoryStream();
            result.Seek(0, SeekOrigin.Begin);
            using (var archive = new ZipArchive(result, ZipArchiveMode.Create, leaveOpen: true))
            {
                foreach (var path in filePaths)
                {
                    var zipEntry = archive.CreateEntry(Path.GetFileName(path));
                    using (var fileStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var entryStream = zipEntry.Open())
                    {
                        fileStream.CopyTo(entryStream);
                    }
                }
            }
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Save a compressed/uncompressed stream to a file with a path.
        /// </summary>
        /// You should call this method from a separate thread
        private static int SaveStreamToFileUnsafe(Stream data, string filePath)
        {
            // The result is -1 for the listed path and permission errors, 0 on success and 1 for
            // any other exception.
            var result = -1;
            try
            {
                using (var targetStream = new FileStream(filePath, FileMode.Create))
                {
                    data.CopyTo(targetStream);
                }
                result = 0;
            }
            catch (System.Security.SecurityException)
            {
                // The caller does not have the required permission.
            }
            catch (ArgumentException)
            {
                // path is a zero-length string, contains only white space, or contains one or more invalid characters as defined by InvalidPathChars.-or- 
                // path refers to a non-file device, such as "con:", "com1:", "lpt1:", etc. in an NTFS environment.
            }
            catch (System.NotSupportedException)
            {
                // path refers to a non-file device, such as "con:", "com1:", "lpt1:", etc. in a non-NTFS environment.
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                // The specified path is invalid, such as being on an unmapped drive.
            }
            catch (PathTooLongException)
            {
            }
            catch (Exception)
            {
                result = 1;
            }

            return result;
        }
        #endregion
    }
}
