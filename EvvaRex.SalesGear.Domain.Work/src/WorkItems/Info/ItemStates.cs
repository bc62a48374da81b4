/*
 * Defines the seven states a work item can be in, as a fixed list built once on first access to
 * Items. Each state has an id constant and a description; several reuse the id as their
 * description, while others carry a longer text. The named static properties and GetItem all read
 * the same shared list by id, so every caller receives the same ItemState instances.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;

namespace EvvaRex.SalesGear.Domain.Work.WorkItems.Info
{
    public class ItemStates : ReferenceObjectList<ItemState, string>
    {
        public const string id_Quotation = "Quotation";
        public const string id_Quotation_Advice = "Quotation_Advice";
        public const string id_Wip = "Wip";
        public const string id_Complete = "Complete";
        public const string id_CheckNForward = "CheckNForward";
        public const string id_Submitted = "Submitted";
        public const string id_ReadOnly = "ReadOnly";

        private static ItemStates _default;

        /// <summary>
        /// Private, so the list can only come from Items. Entries are keyed by the id constants
        /// declared above.
        /// </summary>
        private ItemStates()
        {
            ItemState quote = new ItemState(id_Quotation);
            quote.Description = id_Quotation;
            this.InnerList.Add(quote);

            ItemState quote2 = new ItemState(id_Quotation_Advice);
            quote2.Description = "Quotation / Advice "; //Trailing space has a meaning here.
            this.InnerList.Add(quote2);

            ItemState wip = new ItemState(id_Wip);
            wip.Description = "Work in Progress";
            this.InnerList.Add(wip);

            ItemState complete = new ItemState(id_Complete);
            complete.Description = id_Complete;
            this.InnerList.Add(complete);

            ItemState checkNForward = new ItemState(id_CheckNForward);
            checkNForward.Description = "Check and Forward";
            this.InnerList.Add(checkNForward);

            ItemState submitted = new ItemState(id_Submitted);
            submitted.Description = id_Submitted;
            this.InnerList.Add(submitted);

            ItemState readOnly = new ItemState(id_ReadOnly);
            readOnly.Description = id_ReadOnly;
            this.InnerList.Add(readOnly);
        }

        /// <summary>
        /// Creates the list on the first read and returns that same instance on every later read.
        /// </summary>
        public new static ItemStates Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new ItemStates();
                }

                return _default;
            }
        }

        public static ItemState Quotation
        {
            get { return Items[id_Quotation]; }
        }
        public static ItemState Quotation_Advice
        {
            get { return Items[id_Quotation_Advice]; }
        }

        public static ItemState Wip
        {
            get { return Items[id_Wip]; }
        }
        public static ItemState Complete
        {
            get { return Items[id_Complete]; }
        }
        public static ItemState CheckNForward
        {
            get { return Items[id_CheckNForward]; }
        }
        public static ItemState Submitted
        {
            get { return Items[id_Submitted]; }
        }
        public static ItemState ReadOnly
        {
            get { return Items[id_ReadOnly]; }
        }


        /// <summary>
        /// Looks up a state by a stored id string, such as one of the id constants.
        /// </summary>
        public static ItemState GetItem(string key)
        {
            return Items[key];
        }
    }
    [CollectionAttribute(typeof(ItemStates))]
    public class ItemState : XmlReferenceObject<string>
    {

        /// <summary>
        /// Only the id is passed on, so Description stays null until it is set.
        /// </summary>
        public ItemState(string refId)
            : base(refId)
        { }


        private string _Description;

        /// <summary>
        /// Public setter on shared instances, so changing a Description here changes it for every
        /// caller. ToString returns the value directly, so a null Description makes ToString return
        /// null.
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
