/*
 * Packs every file and subdirectory of the current working directory into a setup.zip written
 * there, printing each name as it is added.
 */
using System;
using System.Text;
using System.IO;
using Ionic.Zip;

namespace DalveVel.Package
{
    class Program
    {
        static void Main(string[] args)
        {
           string curPath = Environment.CurrentDirectory;
            DirectoryInfo di = new DirectoryInfo(curPath);
            // Taken before any old setup.zip is deleted, so the list may still name it.
            FileInfo[] files = di.GetFiles();
           
            // Deleting first makes the archive start empty instead of reusing an existing
            // setup.zip.
            if (File.Exists("setup.zip"))
            {
                File.Delete("setup.zip");
            }
            using (ZipFile zip = new ZipFile("setup.zip", Encoding.Default))
            {
                foreach (FileInfo fi in files)
                {
                    // Skips the archive itself, which was deleted above even if listed.
                    if (string.Equals(fi.Name, "setup.zip", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    zip.AddFile(fi.Name);
                    Console.WriteLine(fi.Name);
                }
                DirectoryInfo[] directs = di.GetDirectories();
                foreach (DirectoryInfo direct in directs)
                {
                    // Each folder is stored at the archive root under its own name.
                    zip.AddDirectory(direct.FullName, direct.Name);
                    Console.WriteLine(direct.FullName);
                }
                zip.Save();
            }
        }
    }
}
