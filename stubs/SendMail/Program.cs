// Stand-in for SendMail.exe, the helper program that EvvaRex.SalesGear.Core.Email.Send starts for each
// e-mail. It reads the same lines on standard input (A= attachment, T= to, C= cc, S= subject, B= body
// line, U=false no user interface) and, instead of handing the message to a mail client, leaves it in a
// folder of its own under the MailFolder setting: message.txt with the headers and body, and a copy of
// each attachment. Exit code 0 means the message was left there.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;

namespace SendMail
{
    internal static class Program
    {
        private static int Main()
        {
            try
            {
                var attachments = new List<string>();
                var to = new List<string>();
                var cc = new List<string>();
                var body = new List<string>();
                string subject = string.Empty;
                bool showUi = true;

                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    if (line.Length < 2 || line[1] != '=')
                    {
                        continue;
                    }
                    string value = line.Substring(2);
                    switch (line[0])
                    {
                        case 'A': attachments.Add(value); break;
                        case 'T': to.Add(value); break;
                        case 'C': cc.Add(value); break;
                        case 'S': subject = value; break;
                        case 'B': body.Add(value); break;
                        case 'U': showUi = !string.Equals(value, "false", StringComparison.OrdinalIgnoreCase); break;
                    }
                }

                string root = ConfigurationManager.AppSettings["MailFolder"] ?? "Mail";
                root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, root);
                string folder = Path.Combine(root, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
                Directory.CreateDirectory(folder);

                var message = new StringBuilder();
                message.AppendLine("To: " + string.Join("; ", to));
                message.AppendLine("Cc: " + string.Join("; ", cc));
                message.AppendLine("Subject: " + subject);
                message.AppendLine("ShowUi: " + showUi);
                foreach (string attachment in attachments)
                {
                    File.Copy(attachment, Path.Combine(folder, Path.GetFileName(attachment)), true);
                    message.AppendLine("Attachment: " + Path.GetFileName(attachment));
                }
                message.AppendLine();
                // The sender split the body at each "\n"; joining on it gives the body back.
                message.Append(string.Join("\n", body));
                File.WriteAllText(Path.Combine(folder, "message.txt"), message.ToString());

                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
