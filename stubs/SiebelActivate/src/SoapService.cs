// Stands in for the Siebel web service "2IT Belletec": the one operation the Activate plugin calls,
// getAppDetails (document/literal SOAP 1.1), answers with the application record of the given row id
// as XML text, Siebel's element names as they are (spaces written "_spc"). An unknown row id gets a
// SOAP fault.
using System;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace EvvaRex.SiebelActivateStandin
{
    /// <summary>
    /// The records: &lt;Records&gt;&lt;Record RowId="..."&gt; each holding one application
    /// (&lt;Application&gt; with its client, preparer, broker and product).
    /// </summary>
    public class SoapService
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNamespace = "http://siebel.com/CustomUI";
        private readonly XmlDocument _records = new XmlDocument();

        public SoapService(string records)
        {
            _records.LoadXml(records);
        }

        public void Answer(HttpListenerContext context)
        {
            string body;
            int status = 200;
            try
            {
                var request = new XmlDocument();
                request.Load(context.Request.InputStream);
                var names = new XmlNamespaceManager(request.NameTable);
                names.AddNamespace("soap", SoapNamespace);
                names.AddNamespace("s", ServiceNamespace);
                XmlNode call = request.SelectSingleNode("/soap:Envelope/soap:Body/s:getAppDetails_Input", names);
                if (call == null)
                    throw new InvalidOperationException("Unknown operation: only getAppDetails is served.");
                XmlNode rowId = call.SelectSingleNode("s:RowId", names);
                body = "<getAppDetails_Output xmlns=\"" + ServiceNamespace + "\"><AppDetails>"
                    + SecurityElement.Escape(AppDetails(rowId == null ? string.Empty : rowId.InnerText.Trim()))
                    + "</AppDetails></getAppDetails_Output>";
            }
            catch (Exception exception)
            {
                status = 500;
                body = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(exception.Message) + "</faultstring></soap:Fault>";
            }
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// The record of the row id as XML text.
        /// </summary>
        private string AppDetails(string rowId)
        {
            lock (_records)
            {
                foreach (XmlElement record in _records.SelectNodes("/Records/Record"))
                {
                    if (record.GetAttribute("RowId") == rowId)
                        return record.InnerXml;
                }
            }
            throw new ArgumentException("No application with row id '" + rowId + "'.");
        }
    }
}
