namespace EvvaRex.SalesGear.Core
{
    public enum ConfirmResult
    {
        Yes,
        No,
        Cancel
    }
}
