/*
 * Models toolkit items, catalogue entries each pairing a file under a local install folder with a
 * copy on an FTP server, and provides a service that lists them from an Access database in that
 * folder. The install folder is read once from the registry and shared by every item. The
 * freshness check asks the server for the file's modification time and stores it on the item.
 * Downloads then stamp that time onto the local copy, so the check should run before a download or
 * the stamp is the default DateTime.
 */
using System;
using System.Net;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;

using Microsoft.Win32;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Data;
using Unity;
using System.Reflection;

namespace EvvaRex.SalesGear.Domain.Toolkit
{
    class IsToolkitItemCurrent : Specification<ToolkitItem>
    {
        /// <summary>
        /// Current means the local file's last-write date equals the server date, compared by
        /// calendar day only. A missing local file reports a 1601 write time, so it never counts as
        /// current.
        /// </summary>
        public override bool IsSatisfiedBy(ToolkitItem obj)
        {
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(obj.FullRemoteUri);
            ftpRequest.Method = "MDTM";
            using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
            {
                // Stored on the item so a later download can copy it onto the local file.
                obj.FtpDateTime = response.LastModified;
                response.Close();
            }

            DateTime fileDateTime = File.GetLastWriteTime(obj.FullLocalPath);
            return fileDateTime.Date == obj.FtpDateTime.Date;
        }
    }

    class DoesToolkitItemExists : Specification<ToolkitItem>
    {
        public override bool IsSatisfiedBy(ToolkitItem obj)
        {
            return File.Exists(obj.FullLocalPath);
        }
    }

    public class ToolkitItem : Entity<int>
    {
        private static string _toolkitPath;

        public static string ToolkitPath
        {
            // The value is cached after the first lookup. If the registry key is absent the cache
            // holds an empty string, so every item's FullLocalPath becomes relative.
            get
            {
                if (_toolkitPath == null)
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\mkttoolkit.exe");
                    _toolkitPath = (key != null ? (string)key.GetValue("Path") : string.Empty);
                }
                return _toolkitPath;
            }
        }

        public virtual string Caption { get; set; }
        public virtual string TopicTitle { get; set; }

        public virtual string FullLocalPath
        {
            get
            {
                // With ToolkitPath "C:\T" and LocalPath "docs\a.pdf" this gives "C:\T\docs\a.pdf".
                if (string.IsNullOrEmpty(LocalPath)) return string.Empty;
                return Path.Combine(ToolkitPath, LocalPath);
            }
        }
        public virtual string LocalPath { get; set; }

        public virtual string RemoteUri { get; set; }
        public virtual string FullRemoteUri
        {
            get
            {
                return RemoteUri.Replace(@"MktToolkit/", string.Empty);
            }
        }

        public virtual string Body { get; set; }
        public virtual int ItemType { get; set; }
        public virtual int ParentId { get; set; }
        public override int GetHashCode()
        {
            // Hashing uses only the identifier, so items with the same Id share a hash.
            return Id;
        }

        public virtual DateTime FtpDateTime { get; set; }

        public virtual bool Exists()
        {
            return File.Exists(FullLocalPath);
        }

        public virtual void Download()
        {
            WebClient webClient = new WebClient();
            Directory.CreateDirectory(Path.GetDirectoryName(FullLocalPath));
            webClient.DownloadFile(FullRemoteUri, FullLocalPath);
            // Makes the local write time match the server so the freshness check later treats the
            // file as current.
            File.SetLastWriteTime(FullLocalPath, FtpDateTime);
        }

        private void DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Stamps only when the download finished, was not cancelled and actually produced the
            // file.
            if (e.Cancelled || e.Error != null || !File.Exists(FullLocalPath)) return;
            File.SetLastWriteTime(FullLocalPath, FtpDateTime);
        }

        public virtual void DownloadAsync(DownloadProgressChangedEventHandler downloadChangedHandler, AsyncCompletedEventHandler downloadCompletedHandler)
        {

            WebClient webClient = new WebClient();
            // Subscribed before the caller's handler, so the file is already stamped when that
            // handler runs.
            webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadCompleted);
            webClient.DownloadProgressChanged += downloadChangedHandler;
            webClient.DownloadFileCompleted += downloadCompletedHandler;

            Directory.CreateDirectory(Path.GetDirectoryName(FullLocalPath));
            webClient.DownloadFileAsync(new Uri(FullRemoteUri), FullLocalPath);
        }
    }

    public class ToolkitService : Service<ToolkitItem, int>
    {
        private Specification<ToolkitItem> _doesItemExist = new DoesToolkitItemExists();
        private Specification<ToolkitItem> _isItemCurrent = new IsToolkitItemCurrent();

        private const string ConnStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Persist Security Info=True;Jet OLEDB:Database Password=<database-password>";

        private static string ConnectionString()
        {
            // The database sits at "database\database.mdb" under the install folder. This method
            // is static because the constructor calls it while building the base-class argument.
            string dbpath = Path.Combine(ToolkitItem.ToolkitPath, "database\\database.mdb");
            return string.Format(ConnStr, dbpath);
        }

        public ToolkitService(IUnityContainer iocContainer)
            : base(new Repository<ToolkitItem, int>(iocContainer, "EvvaRex.SalesGear.Domain.Toolkit.dll.config", ConnectionString(), new Assembly[] { typeof(ToolkitItem).Assembly }))
        {}

        public override IList<ToolkitItem> GetAll()
        {
            // Without an install folder or database, the service returns a single ItemType 1 entry
            // carrying a "not available" message instead of querying.
            if (!string.IsNullOrEmpty(ToolkitItem.ToolkitPath) && File.Exists(Path.Combine(ToolkitItem.ToolkitPath, "database\\database.mdb")))
            {
                return new BindingBag<ToolkitItem>(Repository.GetByNamedQuery("ToolkitItems"));
            }
            else
            {
                ToolkitItem notAvailable = new ToolkitItem() { Caption = "Toolkit not available", Body = "Toolkit not available.", ItemType = 1 };
                return new BindingBag<ToolkitItem>(new ToolkitItem[] { notAvailable });
            }
        }

        public void DowloadItem(ToolkitItem item)
        {
            WebClient webClient = new WebClient();
            Directory.CreateDirectory(Path.GetDirectoryName(item.FullLocalPath));
            webClient.DownloadFile(item.FullRemoteUri, item.FullLocalPath);
            File.SetLastWriteTime(item.FullLocalPath, item.FtpDateTime);
        }
    }
}
