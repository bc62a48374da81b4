/*
 * A version record whose long Id carries the version number, with an optional last-modified time.
 * IIdObject.IdObject returns that Id as an object.
 */
using System;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Reference.Shared
{
    public class Version : IIdObject<long>, IIdObject
    {
        public virtual DateTime? LastModifiedOn { get; set; }

        object IIdObject.IdObject
        {
            get
            {
                return this.Id;
            }
        }

        public virtual long Id { get; set; }
    }
}
