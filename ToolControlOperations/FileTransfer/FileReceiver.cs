/*
 * Writes an incoming stream to the directory named by a FileTransferInfo, either as one file or by
 * unpacking it as a zip archive. Push is the single entry point: it runs the optional pre-hook and
 * picks the mode from ExtractFromZip. It runs the post-hook in a finally block, so the post-hook
 * fires even when saving throws. In zip mode an optional validation hook sees every entry name
 * before anything is written, and the extracted paths are kept in extractedFileList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;

namespace ToolControlOperations.FileTransfer
{
    public class FileReceiver
    {
        private readonly Action<FileTransferInfo> mPreHook;
        private readonly Action mPostHook;
        private readonly Action<IEnumerable<string>> mZipValidate;

        /// <summary>
        /// This is set only after a zip extraction completes, not in single-file mode or when
        /// extraction throws; files already written by a failed extraction stay on disk.
        /// </summary>
        public IEnumerable<string> extractedFileList { get; private set; }

        public FileTransferInfo Info { get; }

        public FileReceiver(FileTransferInfo info, Action<FileTransferInfo> prehook = null, Action posthook = null, Action<IEnumerable<string>> zipValidateHook = null)
        {
            Info = info;
            mPostHook = posthook;
            mPreHook = prehook;
            mZipValidate = zipValidateHook;
        }

        public void Push(Stream data)
        {
            mPreHook?.Invoke(Info);
            try
            {
                if (Info.ExtractFromZip)
                {
                    SaveStreamAsZipAndExtract(data);
                }
                else
                {
                    SaveStreamSimple(data);
                }
            }
            finally
            {
                mPostHook?.Invoke();
            }
        }

        private void SaveStreamSimple(Stream data)
        {
            CheckTargetDirectory(Info.FileDirectoryPath);
            SaveStreamAsync(data, Path.Combine(Info.FileDirectoryPath, Info.FileName));
        }

        private void SaveStreamAsZipAndExtract(Stream data)
        {
            CheckTargetDirectory(Info.FileDirectoryPath);
            // The archive disposes data when the using block ends.
            using (ZipArchive zip = new ZipArchive(data, ZipArchiveMode.Read))
            {
                // The hook can throw to reject the archive before any file is written.
                mZipValidate?.Invoke(zip.Entries.Select(ze => ze.FullName));
                List<string> extractedFiles = new List<string>();

                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string outputPath = Path.Combine(Info.FileDirectoryPath, entry.FullName);
                    // An entry whose name resolves outside the target, such as ..\x.txt, aborts
                    // the extraction with InvalidDataException.
                    if (!IsInsideDirectory(outputPath, Info.FileDirectoryPath))
                    {
                        throw new InvalidDataException("Zip entry '" + entry.FullName + "' is outside the target directory");
                    }
                    // Removing the entry's file-name part leaves its folder. Directory entries
                    // have an empty Name, so for them only the folder is created.
                    string outputDirectory = outputPath.Substring(0, outputPath.Length - entry.Name.Length);

                    CheckTargetDirectory(outputDirectory);
                    if (!String.IsNullOrEmpty(entry.Name))
                    {
                        entry.ExtractToFile(outputPath, true);
                        extractedFiles.Add(outputPath);
                    }
                }
                extractedFileList = extractedFiles;
            }
        }

        private static bool IsInsideDirectory(string path, string directory)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
            // The trailing separator stops a sibling such as C:\in2 from matching the base C:\in.
            // The comparison ignores case.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private void CheckTargetDirectory(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
        }

        private void SaveStreamAsync(Stream data, string filePath)
        {
            // The copy runs on another task, but Wait blocks the caller until it ends and rethrows
            // any failure wrapped in an AggregateException.
            Task<bool> saveTask = new Task<bool>(() => SaveStream(data, filePath));
            saveTask.Start();
            saveTask.Wait();
        }

        private static bool SaveStream(Stream data, string filePath)
        {
            using (FileStream writeStream = new FileStream(filePath, FileMode.Create))
            {
                data.CopyTo(writeStream);
            }
            return true;
        }
    }
}
