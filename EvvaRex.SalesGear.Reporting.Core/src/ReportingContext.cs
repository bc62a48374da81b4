/*
 * Extends the base context with an Entity, which the two-argument constructor or a subclass sets;
 * the one-argument constructor leaves it null.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Reporting.Core
{
    public class ReportingContext : BaseReportingContext
    {
        public virtual object Entity
        {
            get; protected set;
        }     

        public ReportingContext(BaseReportingContext parent):base(parent){}

        public ReportingContext(object entity, BaseReportingContext parent) : base(parent) {

            this.Entity = entity;

        }

    }
}
