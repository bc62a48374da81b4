/*
 * Sends mail by starting an external SendMail.exe and writing its instructions to standard input,
 * one prefixed line per item: A= for attachments, T= and C= for recipients, S= for the subject, B=
 * for body lines and U=false to hide its interface. Returns false if the process did not start;
 * otherwise returns whether it exited with code 0.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace EvvaRex.SalesGear.Core
{
  public static class Email
  {
    public static bool Send(string[] attachments, string[] addresses, string[] ccAddresses, string subject, string body, bool showUi)
    {
      var startInfo = new ProcessStartInfo("SendMail.exe") {
        CreateNoWindow = true,
        RedirectStandardInput = true,
        UseShellExecute = false
      };

      using (var p = Process.Start(startInfo)) {
        if (p == null)
          return false;

        StreamWriter output = p.StandardInput;
        if (attachments != null)
          foreach (var attachment in attachments)
            output.WriteLine("A=" + attachment);

        if (addresses != null)
          foreach (var to in addresses)
            output.WriteLine("T=" + to);

        if (ccAddresses != null)
          foreach (var cc in ccAddresses)
            output.WriteLine("C=" + cc);

        if (!string.IsNullOrEmpty(subject))
          output.WriteLine("S=" + subject);

        if (!string.IsNullOrEmpty(body))
        {
          // Each body line gets its own B= entry; splitting only on \n leaves any \r at the end of
          // a line.
          if (body.Contains("\n"))
          {
            // Just split it by \n.
            var lines = body.Split(new []{"\n"}, StringSplitOptions.None);
            foreach(var bodyLine in lines)
              output.WriteLine("B=" + bodyLine);
          }
          else
            output.WriteLine("B=" + body);
        }

        if (!showUi)
          output.WriteLine("U=false");

        // Closing standard input ends the instructions before the method waits for the process to
        // finish.
        output.Close();
        p.WaitForExit();

        return p.ExitCode == 0;
      }
    }
  }
}
