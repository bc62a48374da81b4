namespace EvvaRex.SalesGear.Domain.FundsUtility
{
    /// <summary>
    /// One chart point per asset class, carrying the one-, three- and five-year figures side by
    /// side.
    /// </summary>
    public class MultipleChartPoint
    {
        /// <summary>
        /// Values are stored as given; nothing here checks that HighLow or the name is set.
        /// </summary>
        public MultipleChartPoint(string assetclassname, decimal value1, decimal value3, decimal value5, string highlow)
        {
            AssetClassName = assetclassname;
            Value1 = value1;
            Value3 = value3;
            Value5 = value5;
            HighLow = highlow;
        }

        /// <summary>
        /// Gets or sets the name of the asset class.
        /// </summary>
        /// <value>The name of the asset class.</value>
        public string AssetClassName
        { get; set; }

        /// <summary>
        /// Gets or sets the value1.
        /// </summary>
        /// <value>The value1.</value>
        public decimal Value1
        { get; set; }

        /// <summary>
        /// Gets or sets the value3.
        /// </summary>
        /// <value>The value3.</value>
        public decimal Value3
        { get; set; }

        /// <summary>
        /// Gets or sets the value5.
        /// </summary>
        /// <value>The value5.</value>
        public decimal Value5
        { get; set; }

        /// <summary>
        /// Gets or sets the high low.
        /// </summary>
        /// <value>The high low.</value>
        public string HighLow
        { get; set; }
    }
}
