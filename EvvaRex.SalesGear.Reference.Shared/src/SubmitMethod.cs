/*
 * Submission channels (email, web and audit) stored as short values 0 to 2.
 */
namespace EvvaRex.SalesGear.Reference.Shared
{
    public enum SubmitMethod : short
    {
        Email = 0,
        Web = 1,
        Audit = 2
    }
}
