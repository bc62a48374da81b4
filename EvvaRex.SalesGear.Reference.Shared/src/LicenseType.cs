namespace EvvaRex.SalesGear.Reference.Shared
{
    /// <summary>
    /// Explicit numbers keep stored or serialized values stable.
    /// </summary>
    public enum LicenseType
    {
        LIFE = 0,
        LISP = 1,

        // Other names the callers give the same kinds.
        Lisp = LISP
    }
}
