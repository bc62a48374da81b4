// Stand-in for the ADODB COM interop assembly (Microsoft ActiveX Data Objects), whose COM server
// does not exist off Windows: a connection that keeps its connection string, enough for an ADOX
// catalog to be given it. It reaches no database.
namespace ADODB
{
    public class ConnectionClass
    {
        public string ConnectionString { get; set; }

        public void Open(string ConnectionString, string UserID, string Password, int Options)
        {
            this.ConnectionString = ConnectionString;
        }
    }
}
