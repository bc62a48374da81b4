namespace EvvaRex.SalesGear.Core.Validation
{
    /// <summary>
    /// Whether a method carries validation rules or state rules.
    /// </summary>
    internal enum MethodType
    {
        Rule,
        State
    }
}
