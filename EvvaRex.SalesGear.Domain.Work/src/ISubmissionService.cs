/*
 * Service for submissions keyed by Guid: lists an intermediary's submissions and queues a work
 * item for submission.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;

namespace EvvaRex.SalesGear.Domain.Work
{
	public interface ISubmissionService : IService<Submission, Guid>
	{
		IEntityCollection<Submission> GetAllByIntermediary(Intermediary.Intermediary intermediary);

		void QueueSubmission(BaseWorkItem workItem);
	}
}
