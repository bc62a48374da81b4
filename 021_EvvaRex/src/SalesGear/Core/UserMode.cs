using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Core
{
	[Collection(typeof(UserModes))]
	public class UserMode: XmlReferenceObject<int>
	{
		public UserMode() {}
		
		public UserMode(int refId) : base(refId) {}
        
		string _Description;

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
