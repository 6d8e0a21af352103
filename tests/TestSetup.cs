using System;
using System.IO;
using Xunit;

// FileTypesLocator keeps its configuration in static fields and some tests change the working
// directory, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A fresh folder that the test works in; it is the working directory until disposed.</summary>
    public sealed class TempDir : IDisposable
    {
        private readonly string mPrevious = Environment.CurrentDirectory;

        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tcs-" + Guid.NewGuid().ToString("N"));

        public TempDir()
        {
            Directory.CreateDirectory(Path);
            Environment.CurrentDirectory = Path;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = mPrevious;
            Directory.Delete(Path, true);
        }
    }
}
