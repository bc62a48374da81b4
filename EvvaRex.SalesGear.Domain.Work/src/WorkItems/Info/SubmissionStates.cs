/*
 * Defines two submission states, Queued and Sent, as a fixed list built on first access to Items,
 * each using its id as its description. The Queued and Sent properties and GetItem read that
 * shared list by id.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Work.Common;

namespace EvvaRex.SalesGear.Domain.Work.WorkItems.Info
{
	public class SubmissionStates : ReferenceObjectList<SubmissionState, string>
	{
        public const string id_Queued = "Queued";
        public const string id_Sent = "Sent";

		private static SubmissionStates _default;

		private SubmissionStates()
		{
			SubmissionState queued = new SubmissionState(id_Queued);
			queued.Description = id_Queued;
			this.InnerList.Add(queued);

            SubmissionState sent = new SubmissionState(id_Sent);
            sent.Description = id_Sent;
			this.InnerList.Add(sent);
		}

		public new static SubmissionStates Items
		{
			get
			{
				if (_default == null)
				{
					_default = new SubmissionStates();
				}

				return _default;
			}
		}

        public static SubmissionState Queued
        {
            get { return Items[id_Queued]; }
        }
        public static SubmissionState Sent
        {
            get { return Items[id_Sent]; }
        }

		
        /// <summary>
        /// Reads a state from the shared list by its id string.
        /// </summary>
        public static SubmissionState GetItem(string key)
		{
			return Items[key];
		}
	}
	[CollectionAttribute(typeof(SubmissionStates))]
	public class SubmissionState : XmlReferenceObject<string>
	{
		
		public SubmissionState(string refId)
			:base(refId)
		{ }


		private string _Description;

		/// <summary>
		/// Settable on the shared instances, so every reader sees a change. ToString returns this
		/// value as is.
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
