// Stand-in for EvvaRex.SalesGear.AutoUpdate.exe, the update program that the front office starts once a day
// and from the options dialog (-application, -processId, -version, -dbVersion, -url). The update site is
// outside the tree: this program only checks the URL it is given (an HTTP GET) and reports what it found
// there on standard output, with the versions it was asked to update from. It installs nothing.
// Exit code 0 means the URL answered.
using System;
using System.Collections.Generic;
using System.Net;

namespace AutoUpdate
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Arguments come as -name="value" (the quotes may already be gone).
            var arguments = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string arg in args)
            {
                int equals = arg.IndexOf('=');
                if (arg.StartsWith("-") && equals > 0)
                {
                    arguments[arg.Substring(1, equals - 1)] = arg.Substring(equals + 1).Trim('"');
                }
            }

            string url;
            if (!arguments.TryGetValue("url", out url) || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                Console.WriteLine("AutoUpdate: no update URL given.");
                return 2;
            }

            string version, dbVersion;
            arguments.TryGetValue("version", out version);
            arguments.TryGetValue("dbVersion", out dbVersion);

            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 30000;
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    Console.WriteLine("AutoUpdate: {0} (version {1}, database {2}): {3} {4}, {5} bytes of {6}.",
                        url, version, dbVersion, (int)response.StatusCode, response.StatusDescription, response.ContentLength, response.ContentType);
                    return 0;
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;
                Console.WriteLine("AutoUpdate: {0} (version {1}, database {2}): {3}.",
                    url, version, dbVersion, response != null ? (int)response.StatusCode + " " + response.StatusDescription : ex.Message);
                return 1;
            }
        }
    }
}
