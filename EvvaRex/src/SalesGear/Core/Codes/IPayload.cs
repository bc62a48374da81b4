namespace EvvaRex.SalesGear.Core.Codes
{
    /// <summary>
    /// The fields of an encoded code by index; signed fields keep the sign in their first bit.
    /// </summary>
    public interface IPayload
    {
        int this[int index] { get; set; }

        int this[int index, bool signed] { get; set; }
    }
}
