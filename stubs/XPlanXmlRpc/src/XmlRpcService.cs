// Stands in for the XPlan XML-RPC interface (edai.*): log-in (also on behalf of another user) and
// log-out by session token, entity searches under /entitymgr (by field, by entity ids; the asked-for
// fields and lists of each hit) and path reads of the tree (GetXML, GetVal, GetVals, ListChildren).
// Everything is answered from the records given at start; a field a record doesn't hold is left out.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace EvvaRex.XPlanXmlRpcStandin
{
    /// <summary>
    /// The records are XPlan's own tree: &lt;Node name="..."&gt; branches and &lt;Val name="..."&gt;
    /// leaves holding one typed value (&lt;s&gt;, &lt;u&gt; text, &lt;i&gt; integer, &lt;f&gt; number,
    /// &lt;b&gt; flag) or a struct of named children. Entities live at entitymgr/client/&lt;id&gt; and
    /// entitymgr/user/&lt;id&gt; (fields under "field", lists such as "contact" beside it); the
    /// planning tools' data at xtools/client &lt;id&gt;/&lt;tool&gt;/&lt;scenario&gt;/...
    /// </summary>
    public class XmlRpcService
    {
        private readonly XmlDocument _records = new XmlDocument();
        private readonly ConcurrentDictionary<string, string> _sessions = new ConcurrentDictionary<string, string>();

        public XmlRpcService(string records)
        {
            _records.LoadXml(records);
        }

        public void Answer(HttpListenerContext context)
        {
            var body = new StringBuilder("<?xml version=\"1.0\"?><methodResponse>");
            try
            {
                var call = new XmlDocument();
                call.Load(context.Request.InputStream);
                object[] args = call.SelectNodes("/methodCall/params/param/value").Cast<XmlNode>().Select(ReadValue).ToArray();
                object result;
                lock (_records)
                {
                    result = Invoke(call.SelectSingleNode("/methodCall/methodName").InnerText.Trim(), args);
                }
                body.Append("<params><param>");
                WriteValue(body, result);
                body.Append("</param></params>");
            }
            catch (Exception exception)
            {
                var fault = new Hashtable { { "faultCode", 1 }, { "faultString", exception.Message } };
                body.Append("<fault>");
                WriteValue(body, fault);
                body.Append("</fault>");
            }
            body.Append("</methodResponse>");
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString());
            context.Response.ContentType = "text/xml";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private object Invoke(string method, object[] args)
        {
            if (method == "edai.Login")
                return LogIn((string)args[0], (string)args[1], (string)args[0]);
            if (method == "edai.LoginAs")
                return LogIn((string)args[0], (string)args[1], (string)args[2]);

            string user;
            if (args.Length == 0 || !(args[0] is string) || !_sessions.TryGetValue((string)args[0], out user))
                throw new InvalidOperationException("Invalid session token.");
            switch (method)
            {
                case "edai.Logout":
                    _sessions.TryRemove((string)args[0], out user);
                    return null;
                case "edai.Search":
                    return Search((string)args[1], (string)args[2]);
                case "edai.GetXML":
                    return Required((string)args[1]).OuterXml;
                case "edai.GetVal":
                    return Value(Required((string)args[1]));
                case "edai.GetVals":
                    // Several paths joined by commas: one value each, in order, nil where nothing is held.
                    return ((string)args[1]).Split(',').Select(path => Find(path) == null ? null : Value(Find(path))).ToArray();
                case "edai.ListChildren":
                    return Required((string)args[1]).ChildNodes.OfType<XmlElement>().Select(child => child.GetAttribute("name")).ToArray();
            }
            throw new InvalidOperationException("Unknown method " + method + ".");
        }

        /// <summary>
        /// Checks the user's password and opens a session for the user to act as.
        /// </summary>
        private string LogIn(string userName, string password, string actAs)
        {
            XmlElement user = Users().FirstOrDefault(u => Text(u, "user_id") == userName);
            if (user == null || string.IsNullOrEmpty(password) || Text(user, "password") != password)
                throw new UnauthorizedAccessException("Invalid user name or password.");
            if (!Users().Any(u => Text(u, "user_id") == actAs))
                throw new UnauthorizedAccessException("Unknown user " + actAs + ".");

            string token = Guid.NewGuid().ToString("N");
            _sessions[token] = actAs;
            return token;
        }

        private XmlElement[] Users()
        {
            return Children(Find("entitymgr/user")).ToArray();
        }

        /// <summary>
        /// The entities under the base path that meet every SearchByField (op "equal") and
        /// SearchByEntityIds, each with the fields and lists its SearchResults ask for.
        /// </summary>
        private string Search(string basePath, string queryXml)
        {
            XmlElement branch = Required(basePath);
            var query = new XmlDocument();
            query.LoadXml(queryXml);

            var result = new XmlDocument();
            XmlElement root = NewNode(result, branch.GetAttribute("name"));
            result.AppendChild(root);
            foreach (XmlElement entity in Children(branch))
            {
                bool matches = true;
                foreach (XmlElement condition in query.DocumentElement.SelectNodes("SearchByField"))
                {
                    if (condition.GetAttribute("op") != "equal")
                        throw new NotSupportedException("Unknown search operator " + condition.GetAttribute("op") + ".");
                    matches &= Text(entity, condition.GetAttribute("field")) == condition.InnerText.Trim();
                }
                foreach (XmlElement condition in query.DocumentElement.SelectNodes("SearchByEntityIds"))
                {
                    matches &= condition.GetAttribute("ids").Split(',').Select(id => id.Trim()).Contains(entity.GetAttribute("name"));
                }
                if (!matches)
                    continue;

                XmlElement hit = NewNode(result, entity.GetAttribute("name"));
                XmlElement fields = NewNode(result, "field");
                hit.AppendChild(fields);
                foreach (XmlElement wanted in query.DocumentElement.SelectNodes("SearchResult"))
                {
                    XmlElement found = wanted.HasAttribute("list")
                        ? Child(entity, wanted.GetAttribute("list"))
                        : Child(Child(entity, "field"), wanted.GetAttribute("field"));
                    if (found != null)
                        (wanted.HasAttribute("list") ? hit : fields).AppendChild(result.ImportNode(found, true));
                }
                root.AppendChild(hit);
            }
            return result.OuterXml;
        }

        private static XmlElement NewNode(XmlDocument document, string name)
        {
            XmlElement node = document.CreateElement("Node");
            node.SetAttribute("name", name);
            return node;
        }

        private XmlElement Required(string path)
        {
            XmlElement found = Find(path);
            if (found == null)
                throw new ArgumentException("Nothing is held at " + path + ".");
            return found;
        }

        /// <summary>
        /// Walks the tree by the names of the path's parts; "redirect/..." reaches the same tool data
        /// as "xtools/...".
        /// </summary>
        private XmlElement Find(string path)
        {
            string[] parts = path.Trim().Trim('/').Split('/');
            if (parts[0] == "redirect")
                parts[0] = "xtools";
            XmlElement current = _records.DocumentElement;
            foreach (string part in parts)
            {
                current = Child(current, part);
                if (current == null)
                    return null;
            }
            return current;
        }

        private static XmlElement Child(XmlElement parent, string name)
        {
            return parent == null ? null : Children(parent).FirstOrDefault(child => child.GetAttribute("name") == name);
        }

        private static System.Collections.Generic.IEnumerable<XmlElement> Children(XmlElement parent)
        {
            return parent == null ? Enumerable.Empty<XmlElement>() : parent.ChildNodes.OfType<XmlElement>();
        }

        /// <summary>
        /// The text of an entity's field, or null when the entity doesn't hold it.
        /// </summary>
        private static string Text(XmlElement entity, string field)
        {
            XmlElement value = Child(Child(entity, "field"), field);
            return value == null ? null : value.InnerText.Trim();
        }

        /// <summary>
        /// A Val's one typed value; a Val or struct with named children gives a struct of them.
        /// </summary>
        private static object Value(XmlElement element)
        {
            XmlElement[] children = element.ChildNodes.OfType<XmlElement>().ToArray();
            if (children.Length == 0)
            {
                string text = element.InnerText.Trim();
                switch (element.Name)
                {
                    case "i": return int.Parse(text, CultureInfo.InvariantCulture);
                    case "f": return double.Parse(text, CultureInfo.InvariantCulture);
                    case "b": return text == "1" || text == "true";
                    default: return element.InnerText;
                }
            }
            if (children.Length == 1 && !children[0].HasAttribute("name") && !children[0].ChildNodes.OfType<XmlElement>().Any())
                return Value(children[0]);
            var result = new Hashtable();
            foreach (XmlElement child in children)
            {
                result[child.HasAttribute("name") ? child.GetAttribute("name") : child.Name] = Value(child);
            }
            return result;
        }

        private static object ReadValue(XmlNode valueNode)
        {
            XmlElement typed = valueNode.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            if (typed == null)
                return valueNode.InnerText;
            switch (typed.Name)
            {
                case "i4":
                case "int": return int.Parse(typed.InnerText.Trim(), CultureInfo.InvariantCulture);
                case "boolean": return typed.InnerText.Trim() == "1";
                case "double": return double.Parse(typed.InnerText.Trim(), CultureInfo.InvariantCulture);
                case "nil": return null;
                case "string": return typed.InnerText;
                // Struct, array, base64 and dateTime.iso8601 parameters are defined by XML-RPC and
                // accepted by a server that follows it, but here they end the call in a fault:
                // only i4, int, boolean, double, string, the nil extension and untyped values are
                // read.
                default: throw new NotSupportedException("Unknown XML-RPC parameter type " + typed.Name + ".");
            }
        }

        private static void WriteValue(StringBuilder xml, object value)
        {
            xml.Append("<value>");
            if (value == null)
                xml.Append("<nil/>");
            else if (value is string)
                xml.Append("<string>").Append(SecurityElement.Escape((string)value)).Append("</string>");
            else if (value is int)
                xml.Append("<i4>").Append(((int)value).ToString(CultureInfo.InvariantCulture)).Append("</i4>");
            else if (value is double)
                xml.Append("<double>").Append(((double)value).ToString("R", CultureInfo.InvariantCulture)).Append("</double>");
            else if (value is bool)
                xml.Append("<boolean>").Append((bool)value ? "1" : "0").Append("</boolean>");
            else if (value is Hashtable)
            {
                xml.Append("<struct>");
                foreach (DictionaryEntry member in (Hashtable)value)
                {
                    xml.Append("<member><name>").Append(SecurityElement.Escape((string)member.Key)).Append("</name>");
                    WriteValue(xml, member.Value);
                    xml.Append("</member>");
                }
                xml.Append("</struct>");
            }
            else
            {
                xml.Append("<array><data>");
                foreach (object item in (IEnumerable)value)
                {
                    WriteValue(xml, item);
                }
                xml.Append("</data></array>");
            }
            xml.Append("</value>");
        }
    }
}
