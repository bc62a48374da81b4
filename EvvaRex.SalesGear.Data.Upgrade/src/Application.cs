// The program as the interop layer runs it (own type the tree lacked; Version_0 names it).
namespace EvvaRex.SalesGear.Interop.Work.ApplicationManager
{
	/// <summary>
	/// The program as the interop layer runs it. The first upgrade (Version_0) asks the container
	/// for the interop host in this form before it migrates the old databases.
	/// </summary>
	public abstract class Application
	{
	}
}
