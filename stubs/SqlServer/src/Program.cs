// Stands in for SQL Server: listens on 127.0.0.1 and serves each client connection as a TDS session
// whose statements run against SQLite (see TdsSession).
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace EvvaRex.SqlServerStandin
{
    public static class Program
    {
        /// <summary>
        /// The port comes from the Port setting, or from "--port N" / "port=N" on the command line.
        /// The server runs until the process is ended.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "14330");
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i].TrimStart('-', '/');
                if (arg.StartsWith("port=", StringComparison.OrdinalIgnoreCase))
                    port = int.Parse(arg.Substring(5));
                else if (arg.Equals("port", StringComparison.OrdinalIgnoreCase) && i + 1 < args.Length)
                    port = int.Parse(args[++i]);
            }

            Start(port);
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>
        /// Starts listening (port 0 picks a free one, see LocalEndpoint) and serves clients on
        /// background threads until the listener is stopped.
        /// </summary>
        public static TcpListener Start(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        client.NoDelay = true;
                        new Thread(() => new TdsSession(client).Run()) { IsBackground = true }.Start();
                    }
                }
                catch (Exception exception) when (exception is SocketException || exception is ObjectDisposedException || exception is InvalidOperationException)
                {
                }
            }) { IsBackground = true }.Start();
            return listener;
        }
    }
}
