/*
 * Checks that the first upgrade of a new database brings legacy clients, relationships and
 * institutions into the program's Party tables. The Access-named files are written empty, since
 * only their presence is looked for. The legacy tables are created and filled through a connection
 * that attaches UserData2.mdf instead of the user database. Create then runs the upgrade from
 * version 0, and the asserts query the migrated rows. The finally block clears the connection
 * pools before deleting the legacy file, so no pooled connection still has it open.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Data.Upgrade;
using Xunit;

namespace Upgrade.Tests
{
    /// <summary>
    /// The first upgrade of a new database (Version_0) migrates the legacy databases it finds in the data folder
    /// (job 75). The Access files are only looked for; their tables are read from the legacy database as these
    /// tests have it (LegacyDatabase.config: UserData2.mdf beside the upgrade, on the SQL Server stand-in).
    /// </summary>
    public class MigrationTests
    {
        /// <summary>
        /// Lives in the test's base directory, not in the temporary data folder, so
        /// UserDatabase.Dispose never removes it and the finally block must.
        /// </summary>
        private static readonly string LegacyFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserData2.mdf");

        /// <summary>
        /// Runs one legacy statement and returns nothing, so it serves only table creation and
        /// inserts.
        /// </summary>
        private static void Legacy(UserDatabase database, string sql, params SqlParameter[] parameters)
        {
            // Keeps the server, login and timeout of the user database's connection string and
            // swaps only the attached file, so every statement lands in UserData2.mdf.
            var builder = new SqlConnectionStringBuilder(database.ConnectionString) { AttachDBFilename = LegacyFile };
            using (var connection = new SqlConnection(builder.ConnectionString))
            {
                connection.Open();
                var command = new SqlCommand(sql, connection);
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ANewDatabaseMigratesTheLegacyClientsAndTheirRelationships()
        {
            using (var database = new UserDatabase())
            {
                try
                {
                    // Zero bytes are enough, because the upgrade only checks that the file exists
                    // and reads the tables from the attached legacy database.
                    File.WriteAllBytes(Path.Combine(database.DataPath, "F4ApplicationDB.mdb"), new byte[0]);
                    File.WriteAllBytes(Path.Combine(database.DataPath, "UserData2.mdb"), new byte[0]);
                    Legacy(database, "CREATE TABLE MigratePerson (ClientID int PRIMARY KEY, ClientType int, Surname nvarchar(255), FirstNames nvarchar(255), IDNumber nvarchar(255), DateOfBirth datetime, Gender nvarchar(1), Title nvarchar(255), EducationStatus int, OccupationID int, OccupationClass int, IndentedRetAge int, TaxStatus int, Administration decimal(19,5), Physical decimal(19,5), Travel decimal(19,5))");
                    Legacy(database, "CREATE TABLE MigrateInstitution (ClientID int PRIMARY KEY, LegalName nvarchar(255), TaxStatus int, TaxRate decimal(19,5))");
                    Legacy(database, "CREATE TABLE MigrateRelationship (ClientID int, RelatedClientID int, Relationship int)");
                    Legacy(database, "CREATE TABLE MigrateIntermediary (PreparerID int PRIMARY KEY, Code nvarchar(255), Territory int, Channel int, Name nvarchar(255), Password nvarchar(255), Kind int, XML varbinary(max))");
                    Legacy(database, "CREATE TABLE MigrateQuotation (QuoteID int PRIMARY KEY, PreparerID int, QuoteType int, Parameter int, ClientName nvarchar(255), CanLoad bit, SaveDate datetime, Xml varbinary(max))");
                    Legacy(database, "CREATE TABLE MigrateReport (QuoteID int, Description nvarchar(255), Type int, Data varbinary(max))");
                    // The positional values follow MigratePerson's column order: client type 1, an
                    // empty IDNumber, title 'Mr', retirement age 60 and zeros for the remaining
                    // numbers, while the parameters fill the surname, first names, birth date and
                    // gender.
                    const string person = "INSERT INTO MigratePerson VALUES (@id, 1, @surname, @firstNames, '', @dob, @gender, 'Mr', 0, 0, 0, 60, 0, 0, 0, 0)";
                    Legacy(database, person, new SqlParameter("@id", 7), new SqlParameter("@surname", "Amutenya"), new SqlParameter("@firstNames", "Petrus"),
                        new SqlParameter("@dob", new DateTime(1970, 3, 4)), new SqlParameter("@gender", "M"));
                    Legacy(database, person, new SqlParameter("@id", 8), new SqlParameter("@surname", "Amutenya"), new SqlParameter("@firstNames", "Selma"),
                        new SqlParameter("@dob", new DateTime(1972, 5, 6)), new SqlParameter("@gender", "F"));
                    // Links client 7 to client 8 with relationship type 1, which the join at the
                    // third assert expects to come back as one PartyRelationship row between the
                    // two migrated parties.
                    Legacy(database, "INSERT INTO MigrateRelationship VALUES (7, 8, 1)");
                    // Client 9 has no person row, so it has to reach Party through the institution
                    // table, carrying its LegalName.
                    Legacy(database, "INSERT INTO MigrateInstitution VALUES (9, 'Amutenya Holdings', 1, 28)");

                    // Must run only after all legacy rows exist, because the version 0 step is
                    // what performs the migration.
                    database.Create(new UpgradeWrapper());

                    // The legacy gender letter 'M' has to arrive as the Genders.Male id, not as
                    // the letter.
                    Assert.Equal(Genders.Male.Id, database.Scalar("SELECT Gender FROM Party WHERE FirstNames = 'Petrus'"));
                    Assert.Equal(new DateTime(1972, 5, 6), database.Scalar("SELECT DateOfBirth FROM Party WHERE FirstNames = 'Selma'"));
                    Assert.Equal("Selma", database.Scalar("SELECT related.FirstNames FROM PartyRelationship r JOIN Party p ON p.Id = r.PartyId JOIN Party related ON related.Id = r.RelatedPartyId WHERE p.FirstNames = 'Petrus'"));
                    Assert.Equal(1, database.Scalar("SELECT COUNT(*) FROM Party WHERE LegalName = 'Amutenya Holdings'"));
                }
                finally
                {
                    // Pooled connections stay open after their using block, and one may still hold
                    // UserData2.mdf attached, so the pools are cleared before the file is deleted.
                    SqlConnection.ClearAllPools();
                    File.Delete(LegacyFile);
                }
            }
        }
    }
}
