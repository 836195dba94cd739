using System;
using System.IO;
using Xunit;

// PrinterManager and StatusAPI each keep one static session, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrinterLibraries.Tests
{
    /// <summary>
    /// A folder of its own for one test: the port file that the stand-in printer writes to, its status
    /// file, and other files the test hands to the printer.
    /// </summary>
    internal sealed class TempPort : IDisposable
    {
        public readonly string Folder = Directory.CreateTempSubdirectory("printer-test-").FullName;

        public string Port => Path.Combine(Folder, "port.txt");

        public string[] Lines => File.Exists(Port) ? File.ReadAllLines(Port) : new string[0];

        public void SetStatus(string word) => File.WriteAllText(Port + ".status", word);

        public string NewFile(string name, string text)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        public void Dispose() => Directory.Delete(Folder, true);
    }
}
