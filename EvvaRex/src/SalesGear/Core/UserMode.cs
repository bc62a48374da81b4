/*
 * User mode reference value with an int Id and a settable description; ToString returns that
 * description, so a mode created without one yields null as its text.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Core
{
	[Collection(typeof(UserModes))]
	public class UserMode: XmlReferenceObject<int>
	{
		public UserMode() {}
		
		public UserMode(int refId) : base(refId) {}

		/// <summary>
		/// Id of the mode in which a branch or support person submits for several intermediaries
		/// and so may switch between them.
		/// </summary>
		public const int Wficc = UserModes.id__2;
        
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
