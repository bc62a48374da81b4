// Stand-in for XML-RPC.NET (namespace CookComputing.XmlRpc): only what this program calls. A proxy made
// by XmlRpcProxyGen.Create<T>() turns each call of an [XmlRpcMethod] into a methodCall, posts it over
// HTTP to the proxy's Url and reads the methodResponse back into the method's return type.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Xml;

namespace CookComputing.XmlRpc
{
    /// <summary>
    /// Names the remote method an interface method calls.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class XmlRpcMethodAttribute : Attribute
    {
        public XmlRpcMethodAttribute(string method)
        {
            Method = method;
        }

        public string Method { get; private set; }
    }

    /// <summary>
    /// An XML-RPC struct: member names to values.
    /// </summary>
    public class XmlRpcStruct : Hashtable
    {
    }

    /// <summary>
    /// A fault answered by the server.
    /// </summary>
    [Serializable]
    public class XmlRpcFaultException : Exception
    {
        public XmlRpcFaultException(int faultCode, string faultString)
            : base("Server returned a fault exception: [" + faultCode + "] " + faultString)
        {
            FaultCode = faultCode;
            FaultString = faultString;
        }

        public int FaultCode { get; private set; }

        public string FaultString { get; private set; }
    }

    /// <summary>
    /// Settings of a proxy; interfaces passed to XmlRpcProxyGen derive from it.
    /// </summary>
    public interface IXmlRpcProxy
    {
        string Url { get; set; }

        int Timeout { get; set; }

        IWebProxy Proxy { get; set; }
    }

    public static class XmlRpcProxyGen
    {
        public static T Create<T>()
        {
            // The result is a remoting transparent proxy of T alone, so a cast to IXmlRpcProxy
            // works only when T derives from it. XML-RPC.NET emits a proxy class that always
            // implements IXmlRpcProxy, whatever T is.
            return (T)new XmlRpcClientProxy(typeof(T)).GetTransparentProxy();
        }
    }

    internal class XmlRpcClientProxy : RealProxy
    {
        private string _url;
        private int _timeout = 100000;
        private IWebProxy _proxy;

        public XmlRpcClientProxy(Type type) : base(type)
        {
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            object result;
            switch (method.Name)
            {
                case "get_Url": result = _url; break;
                case "set_Url": _url = (string)call.Args[0]; result = null; break;
                case "get_Timeout": result = _timeout; break;
                case "set_Timeout": _timeout = (int)call.Args[0]; result = null; break;
                case "get_Proxy": result = _proxy; break;
                case "set_Proxy": _proxy = (IWebProxy)call.Args[0]; result = null; break;
                default:
                    var attribute = (XmlRpcMethodAttribute)Attribute.GetCustomAttribute(method, typeof(XmlRpcMethodAttribute));
                    try
                    {
                        object value = Call(attribute != null ? attribute.Method : method.Name, call.Args);
                        result = method.ReturnType == typeof(void) ? null : ToType(value, method.ReturnType);
                    }
                    catch (Exception e)
                    {
                        // The caller gets the exception itself, not a remoting wrapper of it.
                        return new ReturnMessage(e, call);
                    }
                    break;
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        private object Call(string methodName, object[] args)
        {
            var request = (HttpWebRequest)WebRequest.Create(_url);
            request.Method = "POST";
            request.ContentType = "text/xml";
            request.Timeout = _timeout;
            if (_proxy != null)
            {
                request.Proxy = _proxy;
            }

            var xml = new StringBuilder("<?xml version=\"1.0\"?><methodCall><methodName>");
            xml.Append(SecurityElementEscape(methodName)).Append("</methodName><params>");
            foreach (object arg in args)
            {
                xml.Append("<param>");
                WriteValue(xml, arg);
                xml.Append("</param>");
            }
            xml.Append("</params></methodCall>");
            byte[] body = Encoding.UTF8.GetBytes(xml.ToString());
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }

            var document = new XmlDocument();
            using (var response = (HttpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                document.Load(stream);
            }

            XmlNode fault = document.SelectSingleNode("/methodResponse/fault/value");
            if (fault != null)
            {
                var faultStruct = (XmlRpcStruct)ReadValue(fault);
                throw new XmlRpcFaultException(Convert.ToInt32(faultStruct["faultCode"]), Convert.ToString(faultStruct["faultString"]));
            }
            XmlNode value = document.SelectSingleNode("/methodResponse/params/param/value");
            return value == null ? null : ReadValue(value);
        }

        private static string SecurityElementEscape(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        private static void WriteValue(StringBuilder xml, object value)
        {
            xml.Append("<value>");
            if (value == null)
            {
                xml.Append("<nil/>");
            }
            else if (value is string)
            {
                xml.Append("<string>").Append(SecurityElementEscape((string)value)).Append("</string>");
            }
            else if (value is int || value is short || value is byte)
            {
                xml.Append("<i4>").Append(Convert.ToString(value, CultureInfo.InvariantCulture)).Append("</i4>");
            }
            else if (value is bool)
            {
                xml.Append("<boolean>").Append((bool)value ? "1" : "0").Append("</boolean>");
            }
            else if (value is double || value is float || value is decimal)
            {
                xml.Append("<double>").Append(Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture)).Append("</double>");
            }
            else if (value is DateTime)
            {
                xml.Append("<dateTime.iso8601>").Append(((DateTime)value).ToString("yyyyMMdd'T'HH':'mm':'ss", CultureInfo.InvariantCulture)).Append("</dateTime.iso8601>");
            }
            else if (value is byte[])
            {
                xml.Append("<base64>").Append(Convert.ToBase64String((byte[])value)).Append("</base64>");
            }
            else if (value is IDictionary)
            {
                xml.Append("<struct>");
                foreach (DictionaryEntry member in (IDictionary)value)
                {
                    xml.Append("<member><name>").Append(SecurityElementEscape(member.Key.ToString())).Append("</name>");
                    WriteValue(xml, member.Value);
                    xml.Append("</member>");
                }
                xml.Append("</struct>");
            }
            else if (value is IEnumerable)
            {
                xml.Append("<array><data>");
                foreach (object item in (IEnumerable)value)
                {
                    WriteValue(xml, item);
                }
                xml.Append("</data></array>");
            }
            else
            {
                throw new NotSupportedException("No XML-RPC type for " + value.GetType());
            }
            xml.Append("</value>");
        }

        private static object ReadValue(XmlNode valueNode)
        {
            XmlElement typed = null;
            foreach (XmlNode child in valueNode.ChildNodes)
            {
                if (child is XmlElement)
                {
                    typed = (XmlElement)child;
                    break;
                }
            }
            // A value with no type element is a string.
            if (typed == null)
            {
                return valueNode.InnerText;
            }
            string text = typed.InnerText;
            switch (typed.Name)
            {
                case "string": return text;
                case "i4":
                case "int": return int.Parse(text.Trim(), CultureInfo.InvariantCulture);
                case "i8": return long.Parse(text.Trim(), CultureInfo.InvariantCulture);
                case "boolean": return text.Trim() == "1";
                case "double": return double.Parse(text.Trim(), CultureInfo.InvariantCulture);
                case "dateTime.iso8601":
                    return DateTime.ParseExact(text.Trim(), new[] { "yyyyMMdd'T'HH':'mm':'ss", "yyyy-MM-dd'T'HH':'mm':'ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                case "base64": return Convert.FromBase64String(text.Trim());
                case "nil": return null;
                case "struct":
                    var result = new XmlRpcStruct();
                    foreach (XmlNode member in typed.SelectNodes("member"))
                    {
                        result[member.SelectSingleNode("name").InnerText] = ReadValue(member.SelectSingleNode("value"));
                    }
                    return result;
                case "array":
                    XmlNodeList values = typed.SelectNodes("data/value");
                    var items = new object[values.Count];
                    for (int i = 0; i < items.Length; i++)
                    {
                        items[i] = ReadValue(values[i]);
                    }
                    return items;
                default:
                    throw new XmlException("Unknown XML-RPC type " + typed.Name);
            }
        }

        private static object ToType(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type.IsArray && value is object[])
            {
                var items = (object[])value;
                Array result = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    result.SetValue(ToType(items[i], type.GetElementType()), i);
                }
                return result;
            }
            // Any other mismatch goes through Convert.ChangeType, so an i4 answer read as a
            // string, or a string read as an int, is converted silently or fails with a conversion
            // exception. XML-RPC.NET reports a type mismatch instead.
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
