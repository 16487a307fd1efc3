/*
 * Checks two things about the update program. First, that UpdateArguments.Parse turns an UPDATE
 * command followed by four Base64 tokens back into the temp path, install directory, language and
 * download URL. Second, that it returns null when it gets no arguments. Last, the source of
 * UpdateWindow.xaml.cs is scanned for every resource key it reads, and each key must be defined in
 * the zh-CN Language.xaml dictionary.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using GalvaTix.DalveVel.SoftUpdate;
using Xunit;

namespace SoftUpdate.Tests
{
    public class SoftUpdateTests
    {
        /// <summary>
        /// Encodes the UTF-8 bytes, so the non-ASCII install path survives the round trip.
        /// </summary>
        private static string B64(string s)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        }

        [Fact]
        public void StartReadsTheFourArgumentsThatSoftwareUpdatePasses()
        {
            // The command line 011 SoftwareUpdate.StartUpdate builds, split as Windows splits it.
            string line = "UPDATE " + B64(@"C:\Temp\update") + " " + B64(@"C:\Program Files\交易终端") + " " + B64("zh-CN") + " " + B64("http://127.0.0.1:8080/update/setup.zip");

            // Base64 output has no spaces, so splitting on ' ' gives exactly "UPDATE" plus four
            // tokens.
            UpdateArguments args = UpdateArguments.Parse(line.Split(' '));

            Assert.Equal(@"C:\Temp\update", args.TempPath);
            Assert.Equal(@"C:\Program Files\交易终端", args.InstallDir);
            Assert.Equal("zh-CN", args.Language);
            Assert.Equal("http://127.0.0.1:8080/update/setup.zip", args.UpdateUrl);
        }

        [Fact]
        public void StartWithoutTheUpdateCommandOpensNothing()
        {
            // Started by hand with no arguments: the app shuts down instead of failing.
            Assert.Null(UpdateArguments.Parse(new string[0]));
        }

        [Fact]
        public void LanguageDictionaryHoldsEveryKeyTheUpdateWindowReads()
        {
            string dir = AppContext.BaseDirectory;
            // Walks up from the test output folder, one parent at a time, until it reaches the
            // folder that holds the project directory.
            while (!Directory.Exists(Path.Combine(dir, "GalvaTix.DalveVel.SoftUpdate")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            string src = Path.Combine(dir, "GalvaTix.DalveVel.SoftUpdate", "src");
            // Captures keys from both Resources["Key"] and Resources.MergedDictionaries[0]["Key"];
            // Distinct counts repeated lookups once.
            var read = Regex.Matches(File.ReadAllText(Path.Combine(src, "UpdateWindow.xaml.cs")), @"Resources(?:\.MergedDictionaries\[0\])?\[""(\w+)""\]")
                .Select(m => m.Groups[1].Value).Distinct().ToList();
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            // Collects the x:Key of each top-level entry in the dictionary.
            var keys = XDocument.Load(Path.Combine(src, "zh-CN", "Language.xaml")).Root.Elements().Select(e => (string)e.Attribute(x + "Key")).ToList();

            // Without this check, a regex that matched nothing would make the Except check below
            // pass trivially.
            Assert.NotEmpty(read);
            Assert.Empty(read.Except(keys));
        }
    }
}
