/*
 * Holds a role's reference data: its type, description and optional minimum and maximum next-age
 * bounds, keyed by an int id.
 */
using System;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Roles.Info
{
    public class RoleInfo : ReferenceObject<int>
    {
        public virtual RoleType Type { get; set; }
        public virtual string Description { get; protected set; }
        public virtual int? MinAgeNext { get; protected set; }
        public virtual int? MaxAgeNext { get; protected set; }

        public RoleInfo() { }
    }
}
