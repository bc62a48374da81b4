namespace EvvaRex.SalesGear.Reference.Work.Contracts
{
    /// <summary>
    /// Sales channels by the Id of their Channel (Reference.Shared.Channels): brokers are BD, OMPF is PFA, mandated
    /// agents are AFD, OMLife is PF Direct.
    /// </summary>
    public enum ChannelTypes
    {
        Brokers = 0,
        OMPF = 1,
        PWM = 2,
        MandatedAgents = 5,
        OMLife = 9
    }
}
