// Stands in for the XPlan XML-RPC host: listens on 127.0.0.1 and answers the XPlan plugin's edai.* calls
// posted to /RPC2 from the users and client records of an XML data file (see XmlRpcService).
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Threading;

namespace EvvaRex.XPlanXmlRpcStandin
{
    public static class Program
    {
        /// <summary>
        /// The port comes from the Port setting, or from "port N" / "port=N" on the command line; the
        /// records from the DataFile setting. The service runs until the process is ended.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "14381");
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i].TrimStart('-', '/');
                if (arg.StartsWith("port=", StringComparison.OrdinalIgnoreCase))
                    port = int.Parse(arg.Substring(5));
                else if (arg.Equals("port", StringComparison.OrdinalIgnoreCase) && i + 1 < args.Length)
                    port = int.Parse(args[++i]);
            }
            string dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DataFile"] ?? "xplan.xml");

            Start(port, dataFile);
            Console.WriteLine("XPlan XML-RPC stand-in listening on http://127.0.0.1:" + port + "/RPC2");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>
        /// Starts answering on http://127.0.0.1:port/ on background threads until the listener is
        /// stopped.
        /// </summary>
        public static HttpListener Start(int port, string dataFile)
        {
            var service = new XmlRpcService(File.ReadAllText(dataFile));
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => service.Answer(context));
                    }
                }
                catch (Exception exception) when (exception is HttpListenerException || exception is ObjectDisposedException || exception is InvalidOperationException)
                {
                }
            }) { IsBackground = true }.Start();
            return listener;
        }
    }
}
