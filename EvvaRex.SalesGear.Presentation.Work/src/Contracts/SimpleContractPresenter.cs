/*
 * Shows a SimpleContract's existing-fund text, missing-number flags, brand text, contract note and
 * Reg 28 note on an ISimpleContractView. The contract note appears only when its work item has
 * fewer than two contracts. An Include property change is raised on every contract in that work
 * item. The Reg 28 note is recomputed whenever the subject reports that
 * ExistingContractNumberSelected changed.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Contracts
{
    public class SimpleContractPresenter : ContractPresenter<ISimpleContractView, SimpleContract>
    {
        public SimpleContractPresenter(ISimpleContractView view)
            : base(view)
        {
        }

        public override void Activate()
        {
            base.Activate();
            ContractNoteTextAndInfoButtonVisibility();
        }

        public override void Activate(SimpleContract subject)
        {
            base.Activate(subject);
            View.ExistingFundValueText = subject.Info.ExistingFundValueText;
            // Each flag is true only when its matching state equals State.Fill.
            View.NoExistingContractNumber = subject.Info.StateExistingContractNumber == EvvaRex.SalesGear.Core.State.Fill;
            View.NoProposalNumber = subject.Info.StateProposalNumber == EvvaRex.SalesGear.Core.State.Fill;
            View.ExistingContractBrandText = subject.Info.ExistingContractBrandText;
            ContractNoteTextAndInfoButtonVisibility();
            View.ShowReg28Note = Reg28NoteVisibility();
            ((System.ComponentModel.INotifyPropertyChanged)subject).PropertyChanged += ExistingContractNumberSelectedChanged;
        }
        /// <summary>
        /// With one contract in the work item, the note is shown; with two or more, it is cleared.
        /// In both cases every contract gets an Include notification. With no parent work item, the
        /// note is cleared and no notifications are raised.
        /// </summary>
        private void ContractNoteTextAndInfoButtonVisibility()
        {
            var workItem = Subject.GetParent<WorkItem>();
            if (workItem != null && workItem.Contracts.Count < 2)
            {
                View.ContractNoteText = Subject.Info.ContractNoteText;
                foreach (var contract in workItem.Contracts)
                {
                    contract.OnPropertyChanged("Include");
                }
            }
            else
            {
                if (workItem != null)
                {
                    foreach (var contract in workItem.Contracts)
                    {
                        contract.OnPropertyChanged("Include");
                    }
                }
                View.ContractNoteText = null;
            }
        }

        private bool Reg28NoteVisibility()
        {
            var show = (Subject.Info.Id == 12 && Subject.ExistingContractNumberSelected);
            return show;
        }

        private void ExistingContractNumberSelectedChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other property names are ignored, so unrelated changes on the contract leave the Reg
            // 28 note as it is.
            if (e.PropertyName == "ExistingContractNumberSelected")
                View.ShowReg28Note = Reg28NoteVisibility();
        }
    }
}
