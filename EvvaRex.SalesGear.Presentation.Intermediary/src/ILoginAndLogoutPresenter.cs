/*
 * Contract for a presenter that logs in and logs off, with settable header texts and a way to
 * refresh intermediaries.
 */
namespace EvvaRex.SalesGear.Presentation.Intermediary
{
	using EvvaRex.SalesGear.Presentation.Core;
	using EvvaRex.SalesGear.Domain.Intermediary;

	public interface ILoginAndLogoutPresenter : IPresenter
	{
		bool Logoff();
		bool Login(bool allowUserMode);
		bool Login(Intermediary intermediary);
		void RefreshIntermediaries();
		
		string Header1 { set; }
		string Header2 { set; }
	}
}
