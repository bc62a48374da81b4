/*
 * Saves a work item as a new copy. WorkService.Clone produces the copy, the category work list is
 * refreshed if one is shown, and the copy is then loaded through LoadWorkCommand.
 */
namespace EvvaRex.SalesGear.Presentation.Work
{
    using System;
    using Core;
    using EvvaRex.SalesGear.Core;
    using Domain.Work.WorkItems;
    using Process.Work;
    using Properties;
    using Unity;

    public class SaveNewWorkCommand : WorkCommand
    {
        protected BaseWorkItem WorkItem;

        public SaveNewWorkCommand(BaseWorkItem workItem)
        {
            this.WorkItem = workItem;
        }

        public override Response Execute()
        {
            BaseWorkItem newItem;
            var response = new Response();
            try
            {
                newItem = WorkService.Clone(WorkItem);
            }
            catch (Exception e)
            {
                // A failed clone is rethrown with the SaveFailed resource text and the original
                // exception as its inner exception. Nothing is refreshed or loaded in that case.
                throw new Exception(Resources.SaveFailed, e);
            }
            response.State = Status.Success;
            response.Messages.Append(Resources.SaveSuccessful);

            var viewPresenter = IocContainer.Resolve<CategoryWorkPresenter>();
            if (viewPresenter.WorkListPresenter != null)
                viewPresenter.WorkListPresenter.RefreshList();

            ExecuteHelper(() => new LoadWorkCommand(newItem), IocContainer);

            return response;
        }
    }
}
