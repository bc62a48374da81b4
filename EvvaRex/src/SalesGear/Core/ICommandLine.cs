namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// Handles the program's command line, once before and once after logon.
    /// </summary>
    public interface ICommandLine
    {
        Processed Process(bool beforeLogon, string[] arguments);
    }
}
