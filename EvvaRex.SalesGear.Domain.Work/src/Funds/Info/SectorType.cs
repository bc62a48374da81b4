using System;
using System.Collections;
using System.Collections.Generic;

using Unity;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
	[CollectionAttribute(typeof(SectorTypes))]
	public class SectorType : XmlReferenceObject<String> 
	{
		private SectorCategory _SectorCategory;
		private IDictionary<string,string>_Name = new Dictionary<string,string>();

		public SectorType(string refId) : base(refId)
		{}
		
		public string Name 
		{ 
			get 
			{ 
				return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name ); 
			} 
		}
		public SectorCategory SectorCategory
		{
			get
			{
				return _SectorCategory;
			}
			set
			{
				_SectorCategory = value;
			}
		}
 
		/// <summary>
		/// For "en-ZA" only the entry under the empty-string key is read, even when an "en-ZA"
		/// entry exists; any other culture falls back to that key when its own entry is missing or
		/// empty, so the result can be null.
		/// </summary>
		public string get_Name(string culture)
		{
			string s;
			if (culture == "en-ZA")
			{
				_Name.TryGetValue("", out s);
				return s;
			}
			_Name.TryGetValue(culture, out s);
			if (string.IsNullOrEmpty(s)) _Name.TryGetValue("", out s);
			return s;
		}
		/// <summary>
		/// Setting a culture that already has a name overwrites it.
		/// </summary>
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
