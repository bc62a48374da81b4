/*
 * Drives the modal options dialog. The view's about, codes and auto-update sections are wired to
 * delegates on this presenter. The dialog loads its options, runs, and saves the options and the
 * application settings only when the user accepts. For the about section it scans the program
 * directory for three file-name patterns, works out each file's kind by reading its PE headers,
 * reads its version details, and adds a record with the database version number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Main.Properties;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Main
{
    internal class OptionsPresenter : Presenter<IOptionsView>, IModalPresenter
    {
        readonly IMessagingService _messagingService;

        /// <summary>
        /// Combines the AppDomain's DataDirectory value with the configured database name. It
        /// throws rather than return a path to a file that does not exist.
        /// </summary>
        string DatabasePathAndFile
        {
            get
            {
                string dbPathAndFile = Path.Combine(AppDomain.CurrentDomain.GetData("DataDirectory").ToString(), Settings.Default.DatabaseName);
                if (File.Exists(dbPathAndFile))
                {
                    return dbPathAndFile;
                }
                throw new Exception(string.Format("Cannot find database: {0}", dbPathAndFile));
            }
        }

        public OptionsPresenter(IOptionsView view, IMessagingService messagingService)
            :base(view)
        {
            _messagingService = messagingService;
            // The options view also implements these section interfaces. Each section's delegates
            // are wired only when the view is not null.
            IAboutView aboutView = view;
            if (aboutView != null)
            {
                aboutView.GetFrontOfficeFileDetails = GetFrontOfficeFileDetails;
                aboutView.CategoriseExecutableType = CategoriseExecutableType;
            }

            ICodesView codeView = view;
            if (codeView != null)
            {
                codeView.DownloadCodesFromInternet = DownloadCodesFromInternet;
                codeView.ImportCodesFromFile = ImportCodesFromFile;
            }

            IAutoUpdateView updateView = view;
            if (updateView != null)
            {
                updateView.CheckForUpdates = CheckForUpdates;
            }
        }
        #region IModalPresenter Members
        /// <summary>
        /// The parameters are ignored. Options and settings are saved only when the view's Execute
        /// returns true.
        /// </summary>
        public bool Execute(params object[] parameters)
        {
            View.LoadOptions();
            bool response = View.Execute();
            if (response)
            {
                View.SaveOptions();
                Settings.Default.Save();
            }
            return response;
        }
        #endregion

        /// <summary>
        /// Also returns true when the registry turns auto-update off, because the command reports
        /// Success without starting the updater.
        /// </summary>
        public bool CheckForUpdates()
        {
            var command = new LaunchAutoUpdateCommand();
            Response response = command.Execute();
            return response.State == EvvaRex.SalesGear.Core.Status.Success;
        }

        public void DownloadCodesFromInternet()
        {
            var command = IocContainer.Resolve<UpdateCodesFromInternetCommand>();
            _messagingService.ProcessMessage(command.Execute());
        }

        public void ImportCodesFromFile()
        {
            var command = IocContainer.Resolve<UpdateCodesFromFileCommand>();
            _messagingService.ProcessMessage(command.Execute());
        }

        /// <summary>
        /// Error and any value not listed both show as "Other Files".
        /// </summary>
        public string CategoriseExecutableType(ExecutableType exeType)
        {
            switch (exeType)
            {
                case ExecutableType.Win32:
                    return "Native Libraries (32 bit)";
                case ExecutableType.Win64:
                    return "Native Libraries (64 bit)";
                case ExecutableType.Clr32:
                    return "Managed .NET Assemblies (32 bit)";
                case ExecutableType.Clr64:
                    return "Managed .NET Assemblies (64 bit)";
                case ExecutableType.Error:
                    return "Other Files";
                case ExecutableType.DBFile:
                    return "DB File";
                default:
                    return "Other Files";
            }
        }

        /// <summary>
        /// Makes four steps on busyWaiting: one for each file pattern and one for the database. A
        /// missing database throws out of this method from DatabasePathAndFile.
        /// </summary>
        public List<ComponentInformation> GetFrontOfficeFileDetails(IBusyWaiting busyWaiting)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            var informations = new List<ComponentInformation>();
            string[] files;

            files = Directory.GetFiles(path, "EvvaRex*.dll");
            ProcessFiles(informations, files);
            busyWaiting.Step();

            files = Directory.GetFiles(path, "Om*.*");
            ProcessFiles(informations, files);
            busyWaiting.Step();

            files = Directory.GetFiles(path, "F4*.*");
            ProcessFiles(informations, files);
            busyWaiting.Step();

            GetDBVersionNumber(informations);
            busyWaiting.Step();

            return informations;
        }
        #region helper methods

        void ProcessFiles(List<ComponentInformation> informations, string[] files)
        {
            // Each group gets its own nested progress, with one step per file.
            using (IBusyWaiting waiting = WaitingService.Start(files.Length))
            {
                foreach (string file in files)
                {
                    var information = new ComponentInformation();
                    information.FileName = Path.GetFileName(file);
                    FileStream stream;
                    // The stream is closed before the version details and last-write time are read
                    // from the same file.
                    using (stream = File.OpenRead(file))
                        information.Type = GetExecutableType(stream);

                    FileVersionInfo version = FileVersionInfo.GetVersionInfo(file);
                    information.Version = version.FileVersion;
                    information.Description = version.FileDescription;
                    information.LastModified = File.GetLastWriteTime(file);

                    informations.Add(information);

                    waiting.Step();
                }
            }
        }

        /// <summary>
        /// Reads the PE headers. It checks the MZ signature, follows the PE header offset stored at
        /// 0x3C, checks "PE", reads the optional-header magic to choose 32 or 64 bit, then reads
        /// the data-directory count and the CLR header entry. Every failed check returns Error.
        /// </summary>
        ExecutableType GetExecutableType(Stream input)
        {
            input.Position = 0;
            if (input.ReadByte() != 'M'
                || input.ReadByte() != 'Z')
            {
                return ExecutableType.Error;
            }
            // Seek returns the new position, so anything other than 0x3C means the stream could
            // not be positioned there.
            if (input.Seek(0x3c, SeekOrigin.Begin) != 0x3c)
            {
                return ExecutableType.Error;
            }
            byte[] bytes = new byte[4];
            if (input.Read(bytes, 0, 4) != 4)
            {
                return ExecutableType.Error;
            }
            int peOffset = BitConverter.ToInt32(bytes, 0);
            // Seeking past the end succeeds, but ReadByte then returns -1, so the "PE" check below
            // fails and the result is Error.
            if (input.Seek(peOffset, SeekOrigin.Begin) != peOffset)
            {
                return ExecutableType.Error;
            }
            if (input.ReadByte() != 'P'
                || input.ReadByte() != 'E')
                return ExecutableType.Error;

            // Skips the rest of the 4-byte PE signature and the 20-byte file header, landing on
            // the optional header's magic.
            input.Seek(22L, SeekOrigin.Current);
            input.Read(bytes, 0, 2);
            var magic = BitConverter.ToInt16(bytes, 0);

            bool is64Bit;
            switch (magic)
            {
                case 0x010B:
                    is64Bit = false;
                    break;
                case 0x020B:
                    is64Bit = true;
                    break;
                default:
                    return ExecutableType.Error;
            }
            // Moves to NumberOfRvaAndSizes, which is 92 bytes into the optional header for PE32
            // and 108 bytes into it for PE32+. Two bytes of the magic have already been read.
            if (is64Bit)
            {
                input.Seek(106, SeekOrigin.Current);
            }
            else
            {
                input.Seek(90, SeekOrigin.Current);
            }

            if (input.Read(bytes, 0, 4) != 4)
            {
                return ExecutableType.Error;
            }

            peOffset = BitConverter.ToInt32(bytes, 0);

            // "This structure puts the CLR header in the Data Directory entry #15."
            ExecutableType ret = is64Bit ? ExecutableType.Win64 : ExecutableType.Win32;

            // A count other than 16 data directories means the CLR entry is not looked for, and
            // the file counts as native.
            if (peOffset != 0x10)
            {
                return ret;
            }

            {
                // 6.2.2.3 CLI Header metadata in PE format
                input.Seek(112, SeekOrigin.Current);

                if (input.Read(bytes, 0, 4) != 4)
                {
                    return ret;
                }
                peOffset = BitConverter.ToInt32(bytes, 0);
            }
            if (peOffset == 0)
                return ret;
            return is64Bit ? ExecutableType.Clr64 : ExecutableType.Clr32;
        }

        /// <summary>
        /// The configured connection string is a format string. The database path fills its
        /// placeholder, and the version manager reads the version number and last-modified time
        /// through that connection.
        /// </summary>
        void GetDBVersionNumber(List<ComponentInformation> informations)
        {
            var versionManager = IocContainer.Resolve<VersionManager>();
            var connectionString = string.Format(Settings.Default.ConnectionString, DatabasePathAndFile);

            long version;
            DateTime lastModified;

            versionManager.GetVersionInformation(connectionString, out version, out lastModified);
            var information = new ComponentInformation();
            information.FileName = Settings.Default.DatabaseName;
            information.Description = Settings.Default.DatabaseDescription;
            information.Version = version.ToString();
            information.LastModified = lastModified;
            information.Type = ExecutableType.DBFile;

            informations.Add(information);
        }
        #endregion
    }
}
