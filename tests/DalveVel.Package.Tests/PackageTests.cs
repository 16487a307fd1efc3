/*
 * Runs the packaging program's non-public static Main, through reflection, inside a temporary
 * folder that holds loose files, a subfolder and an older setup.zip. It then checks that the
 * rebuilt setup.zip holds exactly those three files under their relative paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Ionic.Zip;
using Xunit;

namespace DalveVel.Package.Tests
{
    public class PackageTests
    {
        [Fact]
        public void MainPacksTheFolderIntoSetupZipAndReplacesAnOldOne()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pkg" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Lib"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "A");
            File.WriteAllText(Path.Combine(dir, "b.dll"), "B");
            File.WriteAllText(Path.Combine(dir, "Lib", "c.txt"), "C");
            // The old archive is plain text, so reading the result as a zip only works if Main
            // wrote a new one; the expected names also leave out setup.zip itself.
            File.WriteAllText(Path.Combine(dir, "setup.zip"), "old archive");
            string saved = Environment.CurrentDirectory;
            try
            {
                // Main works on the current directory, which is process-wide, so it is restored in
                // finally even when Main throws.
                Environment.CurrentDirectory = dir;
                Type program = Assembly.Load("DalveVel.Package").GetType("DalveVel.Package.Program");
                program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Environment.CurrentDirectory = saved;
            }
            using (ZipFile zip = ZipFile.Read(Path.Combine(dir, "setup.zip")))
            {
                // Ordinal order puts "Lib/c.txt" first because 'L' (0x4C) sorts before 'a' (0x61).
                var names = zip.Entries.Where(e => !e.IsDirectory).Select(e => e.FileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
                Assert.Equal(new[] { "Lib/c.txt", "a.txt", "b.dll" }, names);
            }
            Directory.Delete(dir, true);
        }
    }
}
