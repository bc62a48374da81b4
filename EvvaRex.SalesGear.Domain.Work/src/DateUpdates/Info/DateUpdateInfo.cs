namespace EvvaRex.SalesGear.Domain.Work.DateUpdates.Info
{
    using System;
    using EvvaRex.SalesGear.Core;

    /// <summary>
    /// The information about a particular Date Update
    /// </summary>
    public class DateUpdateInfo : ReferenceObject<int>
    {

        #region Public Properties

        /// <summary>
        /// All setters are public, unlike most reference objects here, so these values can be
        /// changed after loading.
        /// </summary>
        virtual public string Description { get; set; }

        virtual public DateTime ExecutionDate { get; set; }

        virtual public Boolean Completed { get; set; }

        /// <summary>
        /// Last error that was encountered when updating the date
        /// </summary>
        virtual public String LastError { get; set; }

        #endregion
    }
}
