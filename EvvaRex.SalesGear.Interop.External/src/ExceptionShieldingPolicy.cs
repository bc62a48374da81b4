namespace EvvaRex.SalesGear.Interop.External
{
    /// <summary>
    /// Justifications for suppressed code-analysis messages about exception handling.
    /// </summary>
    internal static class ExceptionShieldingPolicy
    {
        public const string GlobalPolicy = "Exceptions are shielded by the global exception policy.";
    }
}
