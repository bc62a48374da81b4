/*
 * Ties a rationale to one agreement and derives display values from that agreement's parent
 * product: Name appends the product's info after the base name when the reason asks for it, and
 * ProductName returns that product.
 */
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Domain.Work.Advice
{
    /// <summary>
    /// Simple description of this agreement
    /// </summary>
    public class AgreementRationale : Rationale
    {
        private Agreement _agreement;

        [Extra("Name")]
        public virtual Agreement Agreement
        {
            get { return _agreement; }
            set
            {
                SetValue(ref _agreement, value);
            }
        }

        public override string Name
        {
            get
            {
                // With the flag set and base name "Cover", an assigned agreement gives "Cover: "
                // followed by the product info, while no agreement leaves "Cover".
                return this.Info.Reason.AppendProductNameToRationale 
                        ? string.Concat(base.Name, Agreement != null ? ": " + Agreement.GetParent<Product>().Info : string.Empty) 
                        : base.Name;
            }
        }

        public override Product ProductName
        {
            get
            {
                // Null when Agreement is null.
                return Agreement != null ? Agreement.GetParent<Product>() : null;
            }
        }
    }
}
