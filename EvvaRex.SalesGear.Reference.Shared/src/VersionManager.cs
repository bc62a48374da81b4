/*
 * Reads and replaces the version data. GetCurrentVersion and GetVersionInformation query the
 * Version table directly over ADO.NET, take the first row and clear the connection's pool before
 * closing. SetNewVersion works through a repository resolved from the Unity container: it deletes
 * the first existing record, then saves one carrying the new number and the current local time.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using EvvaRex.SalesGear.Core;
using Unity;
using EvvaRex.SalesGear.Core.Data;

namespace EvvaRex.SalesGear.Reference.Shared
{
    public class VersionManager
    {
        private readonly IUnityContainer _iocContainer;

        public VersionManager(IUnityContainer iocContainer)
        {
            _iocContainer = iocContainer;
        }

        public long GetCurrentVersion(string connectionString)
        {
            long versionNo;
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                var cmd = new SqlCommand("SELECT VersionNo from Version", cn);
                using (var dr = cmd.ExecuteReader())
                {
                    // Read is called before HasRows is checked. HasRows is false for an empty
                    // table, which gives 0.
                    dr.Read();
                    if (dr.HasRows)
                        versionNo = (long)dr["VersionNo"];
                    else
                        versionNo = 0L;
                }
                SqlConnection.ClearPool(cn);
            }
            return versionNo;
        }

        public void GetVersionInformation(string connectionString, out long versionNo, out DateTime lastModified)
        {
            versionNo = 0L;
            // lastModified stays today's date when LastModifiedOn comes back null.
            lastModified = DateTime.Today;

            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                var cmd = new SqlCommand("SELECT VersionNo, LastModifiedOn from Version", cn);
                using (var dr = cmd.ExecuteReader())
                {
                    dr.Read();
                    
                    versionNo = (long)dr["VersionNo"];
                    if (dr["LastModifiedOn"] != DBNull.Value)
                        lastModified = (DateTime)dr["LastModifiedOn"];
                }
                SqlConnection.ClearPool(cn);
            }
        }

        public void SetNewVersion(long versionNo)
        {
            var repository = _iocContainer.Resolve<IRepository<Version, long>>();

            IList<Version> version = repository.GetAll();
            // Removes the first existing record, if there is one, before the new record is saved.
            if (version.Count > 0)
                repository.Delete(version[0]);

            Version newVersion = new Version
            {
                Id = versionNo,
                LastModifiedOn = DateTime.Now
            };

            repository.Save(newVersion, false);
        }
    }
}
