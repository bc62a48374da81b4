/*
 * Pairs each string command key in the presentation layer with the command type it names, through
 * the inherited Command and Is calls made in Configure.
 */
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Process.Intermediary;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Main
{
    public class CommandRegistry : CommandRegistryCore
	{
		#region ICommandRegistry Members
		public override void Configure()
		{
			this.Command("Commands.CloseTabPresenter").Is<CloseActiveTabPresenter>();
            // This second key pairs with the same type as the line above, so both keys lead to
            // CloseActiveTabPresenter.
            this.Command("Commands.CloseTabPresenter2").Is<CloseActiveTabPresenter>();
            this.Command("Commands.MyWork").Is<PresentWorkItemsCommand>();
			this.Command("Commands.MySubmissions").Is<PresentSubmissionsCommand>();
			this.Command("Commands.LogOff").Is<LogOffCommand>();
			// One generic command type serves both kinds of party, chosen by its type argument:
			// Person here, Institution on the next line.
			this.Command("Commands.NewPerson").Is<NewPartyCommand<Person>>();
			this.Command("Commands.NewNonNatural").Is<NewPartyCommand<Institution>>();

			this.Command("Commands.NewIntermediary").Is<NewIntermediaryCommand>();
			this.Command("Commands.CreateNewWork").Is<CreateNewWorkCommand>();
			this.Command("Commands.ShowOptionsPresenter").Is<ShowOptionsPresenter>();

            this.Command("Commands.LoadFromDisc").Is<LoadFromDiscCommand>();
		}
		#endregion
	}
}
