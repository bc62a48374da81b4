/*
 * Starts the external auto-update program, passing the current process id, the configured
 * application and database versions and the update URL. It does nothing and reports success when
 * the machine-wide registry setting turns auto-update off. A failure to start the program comes
 * back as an exception response and is not thrown.
 */
using System;
using System.Text;
using System.Diagnostics;
using Microsoft.Win32;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Main.Properties;

namespace EvvaRex.SalesGear.Presentation.Main
{
    public class LaunchAutoUpdateCommand : ICommand
    {
        public Response Execute()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\EvvaRex\\Front Office"))
            {
                // A stored value of 1 for AutoUpdateDisabled skips the launch but still returns
                // Success. Callers therefore cannot tell a skipped update from a started one.
                if (key != null && key.GetValue("AutoUpdateDisabled") != null && (int)key.GetValue("AutoUpdateDisabled") == 1)
                {
                    return Response.Success;
                }
            }

            {
                var arguments = new StringBuilder();
                // Each argument has the form -name="value" followed by a space, for example
                // -processId="1234" . The last argument has no trailing space.
                arguments.AppendFormat("-{0}=\"{1}\" ", "application", "FrontOffice");
                arguments.AppendFormat("-{0}=\"{1}\" ", "processId", System.Diagnostics.Process.GetCurrentProcess().Id);
                arguments.AppendFormat("-{0}=\"{1}\" ", "version", Settings.Default.Version);
                arguments.AppendFormat("-{0}=\"{1}\" ", "dbVersion", Settings.Default.DatabaseVersion);
                arguments.AppendFormat("-{0}=\"{1}\"", "url", Settings.Default.UpdateUrl);

                try
                {
                    System.Diagnostics.Process.Start("EvvaRex.SalesGear.AutoUpdate.exe", arguments.ToString());
                    return Response.Success;
                }
                catch (Exception ex)
                {
                    return Response.Exception(ex, null);
                }
            }
        }
    }
}
