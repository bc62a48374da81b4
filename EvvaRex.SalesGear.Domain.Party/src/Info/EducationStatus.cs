/*
 * Holds a fixed list of four education levels, each with English default text and an Afrikaans
 * (af-ZA) translation. EducationStatuses builds the records once, on the first read of Items, and
 * keeps that one instance in a static field for every later lookup. The named properties and
 * GetItem all go through Items with an int key. Each EducationStatus resolves its name from the
 * current thread's culture at the moment of the call, so the same record shows different text
 * under different cultures.
 */
using System.Collections.Generic;
using System.Threading;

using Newtonsoft.Json;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Utils;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
	public class EducationStatuses : ReferenceObjectList<EducationStatus, int>
	{
		public const int id_NoGrade12 = 0;
		public const int id_Grade12 = 1;
		public const int id_DiplomaOrDegree = 2;
		public const int id_ProfessionalDegree = 3;

		/// <summary>
		/// Null until Items is first read; after that it holds the only list instance these
		/// accessors use.
		/// </summary>
		private static EducationStatuses _default;

		private EducationStatuses()
		{
			EducationStatus newRecord = new EducationStatus(id_NoGrade12);
			// The empty-string key holds the default text that get_Name falls back to when a
			// culture has no entry of its own.
			newRecord.set_Name("", "No Grade 12");
			newRecord.set_Name("af-ZA", "Nie Graad 12");
			InnerList.Add(newRecord);

			newRecord = new EducationStatus(id_Grade12);
			newRecord.set_Name("", "Grade 12");
			newRecord.set_Name("af-ZA", "Graad 12");
			InnerList.Add(newRecord);

			newRecord = new EducationStatus(id_DiplomaOrDegree);
			newRecord.set_Name("", "3-4 year Diploma / 3 year Degree");
			newRecord.set_Name("af-ZA", "3-4 jaar Diploma / 3 jaar Graad");
			InnerList.Add(newRecord);

			newRecord = new EducationStatus(id_ProfessionalDegree);
			newRecord.set_Name("", "4 year Degree / Professional");
			newRecord.set_Name("af-ZA", "4 jaar Graad / Profesioneel");
			InnerList.Add(newRecord);
		}

		public static EducationStatuses Items
		{
			get
			{
				if (_default == null)
					_default = new EducationStatuses();

				return _default;
			}
		}

		public static EducationStatus NoGrade12
		{
			get { return Items[id_NoGrade12]; }
		}
		public static EducationStatus Grade12
		{
			get { return Items[id_Grade12]; }
		}
		public static EducationStatus DiplomaOrDegree
		{
			get { return Items[id_DiplomaOrDegree]; }
		}
		public static EducationStatus ProfessionalDegree
		{
			get { return Items[id_ProfessionalDegree]; }
		}

		public static EducationStatus GetItem(int key)
		{
			return Items[key];
		}
	}

	[Collection(typeof(EducationStatuses))]
	public class EducationStatus : XmlReferenceObject<int>
	{
		private IDictionary<string, string> _Name = new Dictionary<string, string>();

		public EducationStatus(int refId)
			: base(refId)
		{
		}

		public string Name
		{
			get { return get_Name(Thread.CurrentThread.CurrentCulture.Name); }
		}

		/// <summary>
		/// For en-ZA this reads the default entry directly. Any other culture tries its own key
		/// first and falls back to the default if that leaves val null, so "af-ZA" gives "Nie Graad
		/// 12" and "fr-FR" gives "No Grade 12".
		/// </summary>
		public string get_Name(string culture)
		{
			string val;
			if (culture == "en-ZA")
			{
				_Name.TryGetValue("", out val);
				return val;
			}

			_Name.TryGetValue(culture, out val);

			if (val == null)
				_Name.TryGetValue("", out val);

			return val;
		}

		public void set_Name(string culture, string value)
		{
			_Name[culture] = value;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
