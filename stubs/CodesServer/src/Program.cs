// Stands in for the web server the program downloads its codes file from (015 UpdateCodesFromInternetCommand
// fetches Settings.CodesUrl): listens on 127.0.0.1 and answers GET /name with the file of that name in its folder.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Threading;

namespace EvvaRex.CodesServerStandin
{
    public static class Program
    {
        /// <summary>
        /// The port comes from the Port setting, or from "--port N" / "port=N" on the command line; the folder
        /// from the Folder setting, or "--folder PATH" / "folder=PATH". It serves until the process is ended.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "14381");
            string folder = ConfigurationManager.AppSettings["Folder"] ?? "codes";
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i].TrimStart('-', '/');
                if (arg.StartsWith("port=", StringComparison.OrdinalIgnoreCase))
                    port = int.Parse(arg.Substring(5));
                else if (arg.Equals("port", StringComparison.OrdinalIgnoreCase) && i + 1 < args.Length)
                    port = int.Parse(args[++i]);
                else if (arg.StartsWith("folder=", StringComparison.OrdinalIgnoreCase))
                    folder = arg.Substring(7);
                else if (arg.Equals("folder", StringComparison.OrdinalIgnoreCase) && i + 1 < args.Length)
                    folder = args[++i];
            }
            folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);

            Start(port, folder);
            Console.WriteLine("Codes server stand-in serving " + folder + " on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>
        /// Starts answering on http://127.0.0.1:port/ on a background thread until the listener is stopped.
        /// </summary>
        public static HttpListener Start(int port, string folder)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                        Answer(listener.GetContext(), folder);
                }
                catch (Exception exception) when (exception is HttpListenerException || exception is ObjectDisposedException || exception is InvalidOperationException)
                {
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>
        /// Only a plain file name directly in the folder is served; anything else is not found.
        /// </summary>
        private static void Answer(HttpListenerContext context, string folder)
        {
            var response = context.Response;
            string name = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.TrimStart('/'));
            string path = Path.Combine(folder, name);
            if (context.Request.HttpMethod != "GET" || name.Length == 0 || name != Path.GetFileName(name) || !File.Exists(path))
            {
                response.StatusCode = 404;
                response.Close();
                return;
            }

            byte[] content = File.ReadAllBytes(path);
            response.ContentType = "application/octet-stream";
            response.Close(content, false);
        }
    }
}
