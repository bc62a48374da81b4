namespace EvvaRex.SalesGear.Reporting.Galaxy
{
    /// <summary>
    /// The direct sales channels whose intermediaries get an indefinite article before their wording
    /// (GalaxyCommonReport.IntermediaryPrefix compares them with the sales office channel's id). None of
    /// them is in the Channels list, so they are numbered after its ids and every listed channel takes
    /// the default branch.
    /// </summary>
    public enum SalesChannel
    {
        InquirerDirect = 10,
        CallCentreInquirer = 11,
        ScannerDirect = 12,
        ScannerBPO = 13,
        CallCentreScanner = 14
    }
}
