/*
 * An intermediary record shaped for migration, holding legacy columns as plain values on top of
 * the core entity.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    internal class MigrateIntermediary : EntityCore
    {
        #region Properties

        public virtual int PreparerID { get; set; }

        public virtual string Code { get; set; }

        public virtual int Territory { get; set; }

        public virtual int Channel { get; set; }

        public virtual string Name { get; set; }

        public virtual string Password { get; set; }

        public virtual int Kind { get; set; }

        public virtual string XML { get; set; }
        /// <summary>
        /// The getter always returns null; a written buffer is decompressed into XML, and null or
        /// undecompressable input leaves XML empty.
        /// </summary>
        public virtual byte[] XML2
        {
            get { return null; }
            set { XML = MigrateUtils.BufferToString(value); }
        }

        #endregion Properties
    }
}
