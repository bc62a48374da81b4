namespace EvvaRex.SalesGear.Core.Validation
{
    /// <summary>
    /// State and message text gathered for a property; starts empty (State.None, no message).
    /// </summary>
    public class PropertyStateInfo
    {
        public string Message { get; set; }

        public State State { get; set; }
    }
}
