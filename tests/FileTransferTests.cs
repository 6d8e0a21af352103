/*
 * Covers FileReceiver, FileTransferInfo and StreamSaving: pushing a stream into a folder either as
 * one file or unpacked from a zip, with hooks before, after and for checking entry names. It also
 * covers helpers that merge zips into a zip file, zip files into a stream, and save streams to
 * files with a timeout. Zip builds in-memory archives and ReadZip reads one back into name-to-text
 * pairs, so archives are compared by content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using ToolControlOperations.FileTransfer;
using Xunit;

namespace Tests
{
    public class FileTransferTests
    {
        private static MemoryStream Zip(params (string name, string text)[] entries)
        {
            var stream = new MemoryStream();
            // The stream is left open so disposing the archive finishes it without closing the
            // stream.
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                foreach (var (name, text) in entries)
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(name).Open())) writer.Write(text);
                }
            }
            // Rewound so the receiver reads from the start.
            stream.Position = 0;
            return stream;
        }

        private static Dictionary<string, string> ReadZip(Stream stream)
        {
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Read, true))
            {
                // Keyed by full entry name, so folders kept in an entry name would show up in the
                // keys.
                return zip.Entries.ToDictionary(e => e.FullName, e => new StreamReader(e.Open()).ReadToEnd());
            }
        }

        [Fact]
        public void PushedStreamIsSavedOrExtracted()
        {
            using (var dir = new TempDir())
            {
                var calls = new List<string>();
                // The pre hook gets the transfer info before writing, and the post hook runs
                // after.
                var plain = new FileReceiver(new FileTransferInfo("a.txt", Path.Combine(dir.Path, "plain")), i => calls.Add("pre " + i.FileName), () => calls.Add("post"));
                plain.Push(new MemoryStream(Encoding.ASCII.GetBytes("hello")));
                Assert.Equal("hello", File.ReadAllText(Path.Combine(dir.Path, "plain", "a.txt")));
                Assert.Equal(new[] { "pre a.txt", "post" }, calls);

                IEnumerable<string> seen = null;
                // The validate hook sees every entry name, including the bare directory entry.
                var zipped = new FileReceiver(new FileTransferInfo("x.zip", Path.Combine(dir.Path, "zip"), extractFromZip: true), zipValidateHook: names => seen = names.ToList());
                zipped.Push(Zip(("top.txt", "1"), ("sub/", ""), ("sub/deep.txt", "2")));
                Assert.Equal(new[] { "top.txt", "sub/", "sub/deep.txt" }, seen);
                Assert.Equal("1", File.ReadAllText(Path.Combine(dir.Path, "zip", "top.txt")));
                Assert.Equal("2", File.ReadAllText(Path.Combine(dir.Path, "zip", "sub", "deep.txt")));
                // The list holds only files, each as the folder joined with the entry name exactly
                // as written.
                Assert.Equal(new[] { Path.Combine(dir.Path, "zip", "top.txt"), Path.Combine(dir.Path, "zip", "sub/deep.txt") }, zipped.extractedFileList);
            }
        }

        [Fact]
        public void ZipEntryOutsideTheFolderIsRefusedAndThePostHookStillRuns()
        {
            using (var dir = new TempDir())
            {
                bool post = false;
                // The true argument turns on extraction; an entry reaching above the folder is
                // refused, yet the post hook still runs.
                var receiver = new FileReceiver(new FileTransferInfo("x.zip", Path.Combine(dir.Path, "in"), true), posthook: () => post = true);
                Assert.Throws<InvalidDataException>(() => receiver.Push(Zip(("../evil.txt", "x"))));
                Assert.True(post);
                Assert.False(File.Exists(Path.Combine(dir.Path, "evil.txt")));

                // The validate hook can stop the push before anything is written.
                var refused = new FileReceiver(new FileTransferInfo("x.zip", Path.Combine(dir.Path, "in2"), true), zipValidateHook: names => throw new InvalidOperationException(names.First()));
                // The hook's exception reaches the caller unchanged.
                Assert.Equal("ok.txt", Assert.Throws<InvalidOperationException>(() => refused.Push(Zip(("ok.txt", "x")))).Message);
                Assert.Empty(Directory.GetFiles(Path.Combine(dir.Path, "in2")));
            }
        }

        [Fact]
        public void FileTransferInfoTakesABareFileNameOnly()
        {
            // A name with a folder part is refused.
            Assert.Throws<ArgumentException>(() => new FileTransferInfo("sub/a.txt", "/tmp"));
            var info = new FileTransferInfo("a.txt", "/tmp");
            // Defaults: a 300300 ms timeout and no extraction.
            Assert.Equal(300300, info.TimeoutMillisecs);
            Assert.False(info.ExtractFromZip);
        }

        [Fact]
        public void ZipHelpersAddAndReadBack()
        {
            using (var dir = new TempDir())
            {
                string zipPath = Path.Combine(dir.Path, "all.zip");
                // Merged entries keep only their file names: folder/one.txt becomes one.txt.
                StreamSaving.AddZippedStreamToZipFile(zipPath, Zip(("folder/one.txt", "1")));
                StreamSaving.AddZippedStreamsToZipFile(zipPath, new List<Stream> { Zip(("two.txt", "2")), Zip(("three.txt", "3")) });
                File.WriteAllText(Path.Combine(dir.Path, "four.txt"), "4");
                StreamSaving.AddFilesToZipFile(zipPath, new List<FileInfo> { new FileInfo(Path.Combine(dir.Path, "four.txt")) });
                using (var file = File.OpenRead(zipPath))
                {
                    Assert.Equal(new Dictionary<string, string> { ["one.txt"] = "1", ["two.txt"] = "2", ["three.txt"] = "3", ["four.txt"] = "4" }, ReadZip(file));
                }

                // The returned stream is already rewound, with entries named by file name.
                using (var stream = StreamSaving.ZipFilesIntoStream(new[] { Path.Combine(dir.Path, "four.txt") }))
                {
                    Assert.Equal(0, stream.Position);
                    Assert.Equal("4", ReadZip(stream)["four.txt"]);
                }
            }
        }

        [Fact]
        public void StreamsAreSavedToFiles()
        {
            using (var dir = new TempDir())
            {
                // The task is waited on so the file is complete before it is read.
                StreamSaving.SaveAsync(new MemoryStream(Encoding.ASCII.GetBytes("async")), Path.Combine(dir.Path, "a.txt"), 5000).Wait();
                Assert.Equal("async", File.ReadAllText(Path.Combine(dir.Path, "a.txt")));
                StreamSaving.SaveStreamToFileWithTimeout(new MemoryStream(Encoding.ASCII.GetBytes("thread")), Path.Combine(dir.Path, "b.txt"), 5000);
                Assert.Equal("thread", File.ReadAllText(Path.Combine(dir.Path, "b.txt")));
                // A folder that does not exist: the save fails and nothing is written.
                Assert.Throws<IOException>(() => StreamSaving.SaveStreamToFileWithTimeout(new MemoryStream(new byte[1]), Path.Combine(dir.Path, "none", "c.txt"), 5000));
                // The save does not create the missing folder.
                Assert.False(Directory.Exists(Path.Combine(dir.Path, "none")));
            }
        }
    }
}
