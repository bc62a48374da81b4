using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Reference.Shared;


namespace EvvaRex.SalesGear.Domain.Work.Advice
{
    /// <summary>
    /// Option for the rationale
    /// </summary>
    [AllowParent]
    public class RationaleOption : EntityCore
    {
        bool _selected;

       
        /// <summary>
        /// The setter goes through base SetValue rather than assigning the field directly.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set { base.SetValue<bool>(ref _selected, value); }
        }

       /// <summary>
        /// Info describing the rationale option
        /// </summary>
        public RationaleOptionInfo Info
        {
            get;
            set;
        }

        #region Implementation

        /// <summary>
        /// To string value by default the info
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Info is read only when the option is selected. An unselected option returns an empty
            // string even if Info was never set.
            return Selected ? Info.ToString() : string.Empty;
        }

        #endregion
    }
}
