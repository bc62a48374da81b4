namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// The answer to a Yes/No/Cancel question; the values are those of the dialog result it is cast from.
    /// </summary>
    public enum ConfirmResult
    {
        Yes = 6,
        No = 7,
        Cancel = 2
    }
}
