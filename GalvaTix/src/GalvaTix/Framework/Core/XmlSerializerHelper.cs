/*
 * Converts objects to and from XML text or files with XmlSerializer. The string methods share
 * serializers cached by GetSerializer, keyed by root type and the exact sequence of extra types.
 * The file methods build a plain serializer for the type on each call. Serializing writes the
 * object's runtime type, so reading it back needs that same root type and extra types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// Xml序列化帮助类
    /// </summary>
    public static class XmlSerializerHelper
    {
        // A serializer built with extra types is not cached by the runtime and generates a new assembly each time.
        // Kept per type, with the extra types each was built with (compared by reference, so no key is built per call).
        private static readonly Dictionary<Type, List<KeyValuePair<Type[], XmlSerializer>>> serializers = new Dictionary<Type, List<KeyValuePair<Type[], XmlSerializer>>>();

        /// <summary>
        /// Searches linearly through the serializers already built for this type, matching extra
        /// types element by element in order, so {A, B} and {B, A} get separate serializers. The
        /// array is cloned before storing, so a caller who later changes its own array cannot alter
        /// the cached key. extraTypes must not be null, or Clone or SequenceEqual throws.
        /// </summary>
        private static XmlSerializer GetSerializer(Type type, Type[] extraTypes)
        {
            // The whole get-or-build step runs under one lock, so concurrent callers with equal
            // extra types end up sharing a single serializer.
            lock (serializers)
            {
                List<KeyValuePair<Type[], XmlSerializer>> built;
                if (!serializers.TryGetValue(type, out built))
                {
                    built = new List<KeyValuePair<Type[], XmlSerializer>>();
                    serializers.Add(type, built);
                }
                foreach (KeyValuePair<Type[], XmlSerializer> entry in built)
                {
                    if (entry.Key.SequenceEqual(extraTypes))
                        return entry.Value;
                }
                XmlSerializer serializer = new XmlSerializer(type, extraTypes);
                built.Add(new KeyValuePair<Type[], XmlSerializer>((Type[])extraTypes.Clone(), serializer));
                return serializer;
            }
        }

        /// <summary>
        /// 序列化为Xml字符串
        /// </summary>
        public static string Serialize(object obj)
        {
            return Serialize(obj, new Type[0]);
        }

        /// <summary>
        /// 序列化为Xml字符串，extraTypes为可能出现的其它类型
        /// </summary>
        public static string Serialize(object obj, Type[] extraTypes)
        {
            // The serializer is chosen by obj's runtime type, so a null obj throws here. For
            // example, a Derived passed as Base is written with a Derived root element.
            XmlSerializer serializer = GetSerializer(obj.GetType(), extraTypes);
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                // StringWriter reports UTF-16, so the XML declaration in the returned text names
                // utf-16 even if the text is later saved in another encoding.
                return writer.ToString();
            }
        }

        /// <summary>
        /// 序列化到文件
        /// </summary>
        public static void Serialize(object obj, string fileName)
        {
            // GetFullPath resolves a relative name against the current directory, so even a bare
            // file name yields a directory to create. CreateDirectory does nothing if that
            // directory already exists.
            string directory = Path.GetDirectoryName(Path.GetFullPath(fileName));
            Directory.CreateDirectory(directory);
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                serializer.Serialize(writer, obj);
            }
        }

        /// <summary>
        /// 从Xml字符串反序列化
        /// </summary>
        public static object Deserialize(Type type, string xml, Type[] extraTypes)
        {
            XmlSerializer serializer = GetSerializer(type, extraTypes);
            using (StringReader reader = new StringReader(xml))
            {
                return serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// 从文件反序列化
        /// </summary>
        public static T Deserialize<T>(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // The file is opened read-only with FileShare.Read, so other readers may open it while
            // writers are refused. A missing file throws FileNotFoundException.
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return (T)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// 从Xml字符串反序列化
        /// </summary>
        public static T DeserializeXmlString<T>(string xml)
        {
            // Reads with an empty extra-type list, so it reuses the cached serializer that
            // Serialize(obj) built for the same type.
            return (T)Deserialize(typeof(T), xml, new Type[0]);
        }
    }
}
