/*
 * Stores per-user string settings in UTF-8 text files, one file per user in a folder under
 * CustConfig in the program directory. A single shared IniCustomSetting serves all callers. Save
 * and Load both re-read the whole file under one lock, and Save rewrites the whole file with the
 * changed entry. Keys and values are escaped so that backslashes, line breaks and '=' survive the
 * one-pair-per-line "key=value" format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 用户自定义设置工厂：每个用户一个ini文件(程序目录\CustConfig\用户\CustomSetting.ini)，每行"键=值"
    /// </summary>
    public static class CustomSettingFactory
    {
        /// <summary>
        /// The base folder is fixed once, when the type is initialized, from the application's base
        /// directory.
        /// </summary>
        private static readonly ICustomSetting customSetting = new IniCustomSetting(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustConfig"));

        /// <summary>
        /// 获取用户自定义设置对象
        /// </summary>
        public static ICustomSetting GetCustomSettingObj()
        {
            return customSetting;
        }

        internal class IniCustomSetting : ICustomSetting
        {
            private const string FileName = "CustomSetting.ini";

            private readonly string folder;

            /// <summary>
            /// One lock per instance makes Save's read-modify-write and Load run one at a time
            /// within this process.
            /// </summary>
            private readonly object syncRoot = new object();

            public IniCustomSetting(string folder)
            {
                this.folder = folder;
            }

            public bool Save(string user, string key, string value)
            {
                try
                {
                    lock (syncRoot)
                    {
                        string file = GetFile(user);
                        Dictionary<string, string> settings = Read(file);
                        // An existing key is overwritten and a new key is added; every other entry
                        // read from the file is written back.
                        settings[key] = value;
                        // Creates the user's folder on that user's first save.
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        StringBuilder builder = new StringBuilder();
                        foreach (KeyValuePair<string, string> pair in settings)
                        {
                            builder.Append(Escape(pair.Key)).Append('=').Append(Escape(pair.Value)).AppendLine();
                        }
                        File.WriteAllText(file, builder.ToString(), Encoding.UTF8);
                        return true;
                    }
                }
                catch (Exception)
                {
                    // Any exception, including from file access, is reported as false instead of
                    // propagating.
                    return false;
                }
            }

            /// <summary>
            /// A missing file or key gives null. A value saved as null comes back as an empty
            /// string, because Escape writes null as empty. Unlike Save, this method lets file
            /// errors propagate.
            /// </summary>
            public string Load(string user, string key)
            {
                lock (syncRoot)
                {
                    string value;
                    return Read(GetFile(user)).TryGetValue(key, out value) ? value : null;
                }
            }

            private string GetFile(string user)
            {
                // The user name is used directly as the folder name.
                return Path.Combine(Path.Combine(folder, user), FileName);
            }

            private static Dictionary<string, string> Read(string file)
            {
                Dictionary<string, string> settings = new Dictionary<string, string>();
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                    {
                        int index = IndexOfSeparator(line);
                        // Requiring index > 0 skips lines that have no unescaped '=' and lines
                        // whose key is empty.
                        if (index > 0)
                        {
                            settings[Unescape(line.Substring(0, index))] = Unescape(line.Substring(index + 1));
                        }
                    }
                }
                return settings;
            }

            /// <summary>
            /// An escaped character is skipped past. Example: in k\=x=v the backslash at index 1
            /// skips the '=' at index 2, so the result is 4, giving key "k=x" and value "v".
            /// </summary>
            private static int IndexOfSeparator(string line)
            {
                for (int i = 0; i < line.Length; i++)
                {
                    if (line[i] == '\\')
                    {
                        i++;
                    }
                    else if (line[i] == '=')
                    {
                        return i;
                    }
                }
                return -1;
            }

            private static string Escape(string text)
            {
                // Backslashes are doubled first so that the backslashes added by the later
                // replacements are not doubled again. Example: "a=b" becomes "a\=b".
                return (text ?? string.Empty).Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n").Replace("=", "\\=");
            }

            private static string Unescape(string text)
            {
                StringBuilder builder = new StringBuilder(text.Length);
                for (int i = 0; i < text.Length; i++)
                {
                    // After a backslash, r becomes CR, n becomes LF and any other character is
                    // taken literally, which covers "\\" and "\=". A lone trailing backslash is
                    // kept as is.
                    if (text[i] == '\\' && i + 1 < text.Length)
                    {
                        i++;
                        builder.Append(text[i] == 'r' ? '\r' : text[i] == 'n' ? '\n' : text[i]);
                    }
                    else
                    {
                        builder.Append(text[i]);
                    }
                }
                return builder.ToString();
            }
        }
    }
}
