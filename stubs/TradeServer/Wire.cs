// Stand-in for the trading server (not part of the product): fills the common reply fields of the
// message classes by member name, since their header parts are named differently from class to class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TradeServer
{
    internal static class Wire
    {
        /// <summary>
        /// Header fields copied from a request into its reply.
        /// </summary>
        private static readonly string[] EchoNames = { "REQID", "USERID", "BRANCH", "PROD", "TRADETYPE", "TRADEID", "PRODID", "SUBSCRIBEID", "QURUSER", "QURUSERBRANCH" };

        /// <summary>
        /// The header of a message (its PUBLIC part under whichever name the class uses), created
        /// when missing; a flat message is its own header.
        /// </summary>
        public static object Header(object message)
        {
            foreach (MemberInfo member in Members(message.GetType()))
            {
                if (member.Name == "PUBLIC" || member.Name.EndsWith("_PUBLIC") || member.Name == "_PUBLIC_LOGIN" || member.Name == "PagedQueryPublic")
                {
                    object header = GetValue(message, member);
                    if (header == null)
                    {
                        header = Activator.CreateInstance(MemberType(member));
                        SetValue(message, member, header);
                    }
                    return header;
                }
            }
            return message;
        }

        /// <summary>
        /// A reply to the request: its header echoes the request's ids, TS is "1" and RECTIME is
        /// the server clock.
        /// </summary>
        public static T Reply<T>(object request) where T : new()
        {
            T reply = new T();
            object from = Header(request);
            object to = Header(reply);
            foreach (string name in EchoNames)
            {
                string value = Get(from, name);
                if (!string.IsNullOrEmpty(value))
                {
                    Set(to, name, value);
                }
            }
            Set(to, "TS", "1");
            Set(to, "RECTIME", DateTime.Now);
            return reply;
        }

        /// <summary>
        /// Marks a reply as refused with an error code and text.
        /// </summary>
        public static T Fail<T>(T reply, string code, string message)
        {
            object header = Header(reply);
            Set(header, "TS", "0");
            Set(header, "ERRCODE", code);
            Set(header, "ERRMSG", message);
            return reply;
        }

        /// <summary>
        /// A member's value as text, null when the member is missing or empty.
        /// </summary>
        public static string Get(object target, string name)
        {
            MemberInfo member = Members(target.GetType()).FirstOrDefault(m => m.Name == name);
            object value = member == null ? null : GetValue(target, member);
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// Sets a member when the class has it; text members take the value as text, date members
        /// take a DateTime.
        /// </summary>
        public static void Set(object target, string name, object value)
        {
            MemberInfo member = Members(target.GetType()).FirstOrDefault(m => m.Name == name);
            if (member == null)
            {
                return;
            }
            Type type = MemberType(member);
            if (type == typeof(string))
            {
                value = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value);
            }
            else if (!(value is DateTime) || (type != typeof(DateTime) && type != typeof(DateTime?)))
            {
                return;
            }
            SetValue(target, member, value);
        }

        private static IEnumerable<MemberInfo> Members(Type type)
        {
            return type.GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>()
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0));
        }

        private static Type MemberType(MemberInfo member)
        {
            return member is FieldInfo ? ((FieldInfo)member).FieldType : ((PropertyInfo)member).PropertyType;
        }

        private static object GetValue(object target, MemberInfo member)
        {
            return member is FieldInfo ? ((FieldInfo)member).GetValue(target) : ((PropertyInfo)member).GetValue(target);
        }

        private static void SetValue(object target, MemberInfo member, object value)
        {
            if (member is FieldInfo)
            {
                ((FieldInfo)member).SetValue(target, value);
            }
            else
            {
                ((PropertyInfo)member).SetValue(target, value);
            }
        }
    }
}
