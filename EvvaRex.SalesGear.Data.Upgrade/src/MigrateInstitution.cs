/*
 * Extends the domain Institution with legacy client, tax status and tax rate columns, stored as
 * given with no conversion.
 */
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    public class MigrateInstitution : Institution
    {
        #region Properties

        public virtual int ClientID { get; set; }

        public virtual int TaxStatus { get; set; }

        public virtual decimal TaxRate { get; set; }

        #endregion
    }
}
