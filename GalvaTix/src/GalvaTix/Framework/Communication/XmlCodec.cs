/*
 * Turns message objects into encrypted XML text bytes and back, as the body stage of
 * HeadLengthCodec. Types are registered by scanning assemblies or from explicit lists. Each
 * registered type becomes an extra known type for the XML serializer and is looked up by name when
 * decoding. Sending serializes, logs a copy with passwords masked, encrypts with the operation
 * type and encodes the text. Receiving reverses these steps and picks the target type from the
 * root element's name.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using GalvaTix.Framework.Communication;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Text;
using System.Reflection;
using GalvaTix.Framework.Core;
using System.Text.RegularExpressions;
using log4net;

namespace GalvaTix.Framework.Communication
{
    public class XmlCodec : HeadLengthCodec
    {
        /// <summary>
        /// 需要产生变化的消息类型
        /// </summary>
        public List<Type> types = new List<Type> { typeof(List<object>) };

        private const string LOGINREQUEST = "ALNIN";

        private ILog log = LogManager.GetLogger("Communication");

        /// <summary>
        /// 类型名与类型的映射缓存
        /// </summary>
        private Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public XmlCodec()
        {
            MapAssembly(new Assembly[] { this.GetType().Assembly });
        }

        /// <summary>
        /// 指定需要转换的类型集合(仅类型名大小写有关，而命名空间及程序集可以则不必考虑)
        /// </summary>
        /// <param name="types"></param>
        public XmlCodec(params Type[] types)
            : this()
        {
            MapTypes(types);
        }

        /// <summary>
        /// 指定需要转换的类型所在的程序集
        /// </summary>
        /// <param name="assemblies"></param>
        public XmlCodec(params Assembly[] assemblies)
            : this()
        {
            MapAssembly(assemblies);
        }

        /// <summary>
        /// 设置可以用Xml传输的类型
        /// </summary>
        /// <param name="types"></param>
        public void MapTypes(params Type[] types)
        {
            foreach (Type type1 in types)
            {
                object[] attributes = type1.GetCustomAttributes(typeof(SerializableAttribute), false);
                // Only concrete, non-generic types marked [Serializable] are mapped; all others
                // are skipped without notice.
                if (!type1.IsInterface && !type1.IsAbstract && !type1.IsGenericType && (attributes != null) && (attributes.Length > 0))
                {
                    Type type2 = typeof(List<>).MakeGenericType(type1);
                    this.types.Add(type1);
                    this.types.Add(type2);

                    typeCache[type1.Name] = type1;
                    typeCache[type2.Name] = type2;
                }
            }
        }

        /// <summary>
        /// 指定可以进行xml转换的类型所在的程序集
        /// </summary>
        /// <param name="assemblies"></param>
        public void MapAssembly(params Assembly[] assemblies)
        {
            foreach (Assembly assembly in assemblies)
            {
                MapTypes(assembly.GetExportedTypes());
            }
        }

        /// <summary>
        /// 转换成Xml格式的字节流并进行压缩
        /// </summary>
        /// <param name="message">要转换的(可序列化的)对象</param>
        /// <returns>Xml格式(并压缩)的字节流</returns>
        protected override byte[] EncodeBody(object message, string opType)
        {
            string xmlStr = XmlSerializerHelper.Serialize(message, types.ToArray());
            string strMessage = "";
            //对日志中的密码进行屏蔽
            strMessage = Regex.Replace(xmlStr, 
                "<PASSWORD>.*?</PASSWORD>", (match) => 
                {
                    return "<PASSWORD>***</PASSWORD>";
                });
            log.Debug(string.Format("Message sent:{0}", strMessage));
            // The encrypted XML, not the plain text, is what gets encoded into the body bytes.
            xmlStr = AESHelper.EncryptString(xmlStr, opType);
            strMessage = AESHelper.EncryptString(strMessage, opType);
            log.Info(string.Format("Message sent:{0}", strMessage));
            return Encoding.GetBytes((string)xmlStr);
        }

        /// <summary>
        /// 从Xml格式(并压缩)的字节流中解析成对对象
        /// </summary>
        /// <param name="buffer">Xml格式(并压缩)的字节流</param>
        protected override object DecodeBody(byte[] buffer)
        {
            string xmlStr = Encoding.GetString(buffer, 0, buffer.Length);
            log.Info(string.Format("Message received:{0}", xmlStr));

            xmlStr = AESHelper.DecryptString(xmlStr);
            log.Debug(string.Format("Message received:{0}",
                xmlStr == null ? null : Regex.Replace(xmlStr, "<PASSWORD>.*?</PASSWORD>", "<PASSWORD>***</PASSWORD>")));

            try
            {
                XElement element = XElement.Parse((string)xmlStr);

                // The root element picks the type: a root named Order is deserialized as the
                // mapped type whose Name is Order. An unmapped name throws KeyNotFoundException.
                string localName = element.Name.LocalName;
                if (typeCache.ContainsKey(localName))
                {
                    var type = typeCache[localName];
                    return XmlSerializerHelper.Deserialize(type, (string)xmlStr, types.ToArray());
                }

                throw new KeyNotFoundException(string.Format("type:{0} is not initialized by {1}.", localName, GetType()));
            }
            catch (Exception ex)
            {
                // Parse, lookup and deserialization failures all surface as an ArgumentException
                // whose message carries the decrypted XML.
                throw new ArgumentException(string.Format("Parse xml error:{0}. \r\n{1}", ex.Message, xmlStr), ex);
            }

        }
    }
}
