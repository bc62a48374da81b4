/*
 * Work-item service keyed by Guid: creates items by kind, reads and writes them as files, copies
 * them, issues work numbers, and looks them up by intermediary or quote number.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;

namespace EvvaRex.SalesGear.Domain.Work
{
	public interface IWorkService : IService<BaseWorkItem, Guid>
	{
		BaseWorkItem NewWorkItem(WorkKind kind);

		BaseWorkItem LoadFromDisc(string path);

		void SaveToDisc(BaseWorkItem item, string path);

		int NextWorkItemNumber();

		IEntityCollection<BaseWorkItem> GetAllByIntermediary(Intermediary.Intermediary intermediary);

		BaseWorkItem Clone(BaseWorkItem workItem);

		BaseWorkItem GetByQuoteNumber(int quoteNumber);
	}
}
