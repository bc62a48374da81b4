// Stands in for the Spotlight CRM's client database behind its COM components: the users, the
// client selected in Spotlight, the lookup lists, postal codes and clients with their addresses,
// phones, bank accounts, proposals and relationships, read from spotlight.xml beside this assembly.
// Also holds the sessions that slFuncSecure.SecurityServices opens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace EvvaRex.SpotlightStandin
{
    internal static class Records
    {
        private static readonly XmlDocument _data = Load();
        private static readonly Dictionary<string, XmlElement> _sessions = new Dictionary<string, XmlElement>();

        private static XmlDocument Load()
        {
            var data = new XmlDocument();
            data.Load(Path.Combine(Path.GetDirectoryName(typeof(Records).Assembly.Location), "spotlight.xml"));
            return data;
        }

        public static IEnumerable<XmlElement> All(string name)
        {
            return _data.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.Name == name);
        }

        public static IEnumerable<XmlElement> All(XmlElement parent, string name)
        {
            return parent.ChildNodes.OfType<XmlElement>().Where(e => e.Name == name);
        }

        /// <summary>
        /// Opens a session for the user and gives its token.
        /// </summary>
        public static string Open(string userName, string password)
        {
            XmlElement user = All("User").FirstOrDefault(u => u.GetAttribute("UserName") == userName);
            if (user == null || string.IsNullOrEmpty(password) || user.GetAttribute("Password") != password)
                throw new COMException("Invalid user name or password.", unchecked((int)0x80040E4D));
            lock (_sessions)
            {
                string token = Guid.NewGuid().ToString("B");
                _sessions[token] = user;
                return token;
            }
        }

        /// <summary>
        /// The user of the session the token names.
        /// </summary>
        public static XmlElement User(string token)
        {
            lock (_sessions)
            {
                XmlElement user;
                if (token == null || !_sessions.TryGetValue(token, out user))
                    throw new COMException("Invalid or expired token.", unchecked((int)0x80040E4D));
                return user;
            }
        }

        /// <summary>
        /// The client with the id, if the token's user may see it (same user group).
        /// </summary>
        public static XmlElement Client(string token, string clientId)
        {
            XmlElement user = User(token);
            return All("Client").FirstOrDefault(c => Same(c.GetAttribute("Clid"), clientId) && c.GetAttribute("Parent_CLID") == user.GetAttribute("Parent_CLID"));
        }

        public static bool Same(string id, string other)
        {
            Guid a, b;
            return Guid.TryParse(id, out a) && Guid.TryParse(other, out b) && a == b;
        }

        /// <summary>
        /// The attribute's value as the type a COM property of that name has: absent text is empty, an
        /// absent number 0 and an absent date the COM zero date (30 Dec 1899).
        /// </summary>
        public static T Get<T>(XmlElement record, string name)
        {
            string text = record == null ? string.Empty : record.GetAttribute(name);
            object value;
            if (typeof(T) == typeof(string))
                value = text;
            else if (typeof(T) == typeof(DateTime))
                value = text.Length == 0 ? new DateTime(1899, 12, 30) : DateTime.Parse(text, CultureInfo.InvariantCulture);
            else if (typeof(T) == typeof(Guid))
                value = text.Length == 0 ? Guid.Empty : Guid.Parse(text);
            else if (typeof(T) == typeof(bool))
                value = text == "1" || text == "true";
            else
                value = Convert.ChangeType(text.Length == 0 ? "0" : text, typeof(T), CultureInfo.InvariantCulture);
            return (T)value;
        }
    }
}
