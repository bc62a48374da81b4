/*
 * Serializable entry that pairs a Guid with a description and a pinned flag.
 */
using System;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work
{
    [Serializable]
    public class MruWorkItem : IMruItem
    {
        public string Description { get; set; }

        public Guid Id { get; set; }

        public bool Pinned { get; set; }

        public MruWorkItem(Guid id, string description)
        {
            Id = id;
            Description = description;
        }

        /// <summary>
        /// Equality and hashing use only Id, so two entries with the same Id match whatever their
        /// description or pinned state; the exact type check keeps subclasses from matching.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof (MruWorkItem)) return false;
            return ((MruWorkItem) obj).Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

    }
}
