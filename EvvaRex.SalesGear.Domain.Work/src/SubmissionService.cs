/*
 * Manages Submission records through the base service's repository, fetching the submissions whose
 * work item belongs to a given intermediary and creating new queued submissions for work items.
 */
using System;
using Unity;
using NHibernate;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Domain.Work
{
    public class SubmissionService : Service<Submission, Guid>, ISubmissionService
    {
        private readonly IUnityContainer _iocContainer;

        public SubmissionService(IRepository<Submission, Guid> repository, IUnityContainer iocContainer)
            : base(repository)
        {
            _iocContainer = iocContainer;
        }

        public IEntityCollection<Submission> GetAllByIntermediary(Domain.Intermediary.Intermediary intermediary)
        {
            var criteria = Repository.CreateCriteria();
            // Filters through the submission's WorkItem association, keeping only rows whose work
            // item has this intermediary as its PrimaryIntermediary.
            criteria.CreateCriteria("WorkItem").Add(Restrictions.Eq("PrimaryIntermediary", intermediary));
            // Results come back wrapped in a BindingBag rather than as the raw repository result.
            return new BindingBag<Submission>(Repository.GetByCriteria(criteria));
        }

        public void QueueSubmission(BaseWorkItem workItem)
        {
            var submission = new Submission();
            submission.State = SubmissionStates.Queued;
            // The queue time is local machine time, not UTC.
            submission.QueuedDate = DateTime.Now;
            submission.WorkItem = workItem;
            Repository.Save(submission, true);
        }
    }
}
