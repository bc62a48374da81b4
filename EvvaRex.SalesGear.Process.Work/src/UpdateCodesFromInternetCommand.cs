/*
 * Downloads a code file from the configured codes URL into the application's data directory and
 * passes it to the code helper. Any failure becomes an exception response, and the downloaded file
 * is removed afterwards whatever the outcome.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Process.Work.Properties;
using System.Net;

namespace EvvaRex.SalesGear.Process.Work
{
    public class UpdateCodesFromInternetCommand : ICommand
    {
        const System.Security.Authentication.SslProtocols _Tls12 = (System.Security.Authentication.SslProtocols)0x00000C00;
        const SecurityProtocolType Tls12 = (SecurityProtocolType)_Tls12; 
        private readonly ICodeHelper _helper;

        public UpdateCodesFromInternetCommand(ICodeHelper helper)
        {
            _helper = helper;
        }

        public Response Execute()
        {
            string installedFile = String.Empty;
            string newFile = String.Empty;
            try
            {
                installedFile = System.IO.Path.Combine(AppDomain.CurrentDomain.GetData("DataDirectory").ToString(), "codes.omqc");
                newFile = System.IO.Path.Combine(AppDomain.CurrentDomain.GetData("DataDirectory").ToString(), "new_codes.omqc");

                // Updates are downloaded via TLS 1.2, which older versions of .NET do not enable by default.
                System.Net.ServicePointManager.SecurityProtocol = Tls12;
                var client = new WebClient();
                client.DownloadFile(Settings.Default.CodesUrl, newFile);
                return _helper.Update(newFile);
            }
            catch (Exception ex)
            {
                // Any exception, whether from the download or from the update, is returned as a
                // response instead of being thrown.
                return Response.Exception(ex, "Code update failed.");
            }
            finally
            {
                // The finally block runs after Update has read the file. Because newFile starts
                // empty and File.Exists returns false for an empty path, a failure before the path
                // is built deletes nothing.
                if (System.IO.File.Exists(newFile))
                    System.IO.File.Delete(newFile);
            }
        }
    }
}
