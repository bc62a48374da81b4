/*
 * Defines a fixed list of four individual ratings, each a reference object carrying display names
 * per culture. The list is built once on first access to Items, which adds one entry per id
 * constant, and the four static shortcuts then look entries up by those ids. Each rating stores
 * its names in a dictionary keyed by culture name, and the empty-string key holds the fallback
 * name that GetName and Name read when no culture-specific name is stored.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Reference.Work.Common;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Work.Roles.Info
{
	public class IndividualRatings : ReferenceObjectList<IndividualRating, string>
	{
		public const string id_Rating1 = "Rating1";
		public const string id_Rating2 = "Rating2";
		public const string id_Rating3 = "Rating3";
		public const string id_Rating4 = "Rating4";

		private static IndividualRatings _default;
		/// <summary>
		/// Private, so the only instance comes from Items. Every entry gets a default name under
		/// the empty key and a name under af-ZA.
		/// </summary>
		private IndividualRatings()
		{
			IndividualRating newIndividualRating = new IndividualRating(id_Rating1);
			newIndividualRating.SetName("", "Rating 1");
            newIndividualRating.SetName("af-ZA", "Rating 1");
            this.InnerList.Add(newIndividualRating);

			newIndividualRating = new IndividualRating(id_Rating2);
			newIndividualRating.SetName("", "Rating 2");
            newIndividualRating.SetName("af-ZA", "Rating 2");
            this.InnerList.Add(newIndividualRating);

			newIndividualRating = new IndividualRating(id_Rating3);
			newIndividualRating.SetName("", "Rating 3");
            newIndividualRating.SetName("af-ZA", "Rating 3");
            this.InnerList.Add(newIndividualRating);

			newIndividualRating = new IndividualRating(id_Rating4);
			newIndividualRating.SetName("", "Rating 4");
            newIndividualRating.SetName("af-ZA", "Rating 4");
            this.InnerList.Add(newIndividualRating);
		}

		/// <summary>
		/// Hides the base Items member. It builds the list on the first call and returns that same
		/// instance on every later call.
		/// </summary>
		public new static IndividualRatings Items
		{
			get
			{
				if (_default == null)
				{
					_default = new IndividualRatings();
				}

				return _default;
			}
		}

        public static IndividualRating Rating1
        {
            get { return Items[id_Rating1]; }
        }
        public static IndividualRating Rating2
        {
            get { return Items[id_Rating2]; }
        }
        public static IndividualRating Rating3
        {
            get { return Items[id_Rating3]; }
        }
        public static IndividualRating Rating4
        {
            get { return Items[id_Rating4]; }
        }
	}
	[CollectionAttribute(typeof(IndividualRatings))]
	public class IndividualRating : XmlReferenceObject<string>
	{

		private IDictionary<string, string> _Name = new Dictionary<string, string>();

		public IndividualRating(string refId)
			: base(refId)
		{ }



		public string Name
		{
			get { return GetName(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
		}
		/// <summary>
		/// Example: fr-FR has no entry, so the lookup leaves value null and the default "Rating 1"
		/// is returned. en-ZA skips its own lookup and reads the default entry directly, returning
		/// null if no default was ever set.
		/// </summary>
		public string GetName(string culture)
		{

			string value;
			if (culture == "en-ZA")
			{
				_Name.TryGetValue("", out value);
				return value;
			}

			_Name.TryGetValue(culture, out value);
			if (value == null)
				_Name.TryGetValue("", out value);

			return value;
		}
		public void SetName(string culture, string value)
		{
			_Name[culture] = value;
		}


		public override string ToString()
		{
			return Name;
		}
	}
}
