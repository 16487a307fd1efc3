/*
 * Builds one ResourceDictionary from every .xaml file directly inside a folder. Each file is
 * parsed at runtime and added as a merged dictionary.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Markup;

namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 资源加载(皮肤、语言目录)
    /// </summary>
    public static class ResourceLoader
    {
        /// <summary>
        /// 把目录中的所有xaml资源字典合并为一个资源字典
        /// </summary>
        public static ResourceDictionary LoadResource(string dir)
        {
            ResourceDictionary result = new ResourceDictionary();
            foreach (string file in Directory.GetFiles(dir, "*.xaml"))
            {
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // Setting BaseUri lets relative references inside the XAML resolve against the
                    // file's own location.
                    ParserContext context = new ParserContext { BaseUri = new Uri(Path.GetFullPath(file)) };
                    ResourceDictionary dictionary = XamlReader.Load(stream, context) as ResourceDictionary;
                    // Files whose root element is not a ResourceDictionary are skipped. For
                    // duplicate keys, dictionaries merged later take precedence.
                    if (dictionary != null)
                    {
                        result.MergedDictionaries.Add(dictionary);
                    }
                }
            }
            return result;
        }
    }
}
