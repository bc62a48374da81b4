/*
 * Describes a security with its sector, JSECode, name and decimal sector split. JSECode can be set
 * only from this type or a subclass.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class SecurityInfo : Entity<int> 
    {

        public virtual SectorType Sector { get; set; }


        public virtual string JSECode { get; protected set; }


        public virtual string Name { get; set; }


        public virtual decimal SectorSplit { get; set; }


        public override string ToString()
        {
            return Name;
        }

    }

}
