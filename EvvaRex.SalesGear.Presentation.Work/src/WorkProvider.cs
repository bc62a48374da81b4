/*
 * Creates work-item builders and opens work items in the editor, resolving collaborators from the
 * Unity container. Advice categories get an AdviceWorkItemBuilder. Any other category gets a
 * WorkItemBuilder whose brand is looked up by the category's InfoId. Load gives the item to a
 * newly resolved editor controller and opens it in a tab.
 */
using Unity;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Process.Work;

namespace EvvaRex.SalesGear.Presentation.Work
{
    using Intermediary = EvvaRex.SalesGear.Domain.Intermediary.Intermediary;
    public class WorkProvider : IWorkProvider
    {
        private readonly IUnityContainer _container;

        public WorkProvider(IUnityContainer container)
        {
            _container = container;
        }

        #region IWorkProvider Members

        public IWorkItemBuilder Create(CategoryInfo category, Intermediary intermediary, bool template)
        {
            if (category.SubType == CategorySubType.Advice)
            {
                return new AdviceWorkItemBuilder(category, intermediary, _container);
            }

            var repository = _container.Resolve<IRepository<BrandInfo, int>>();
            var brand = repository.GetById(category.InfoId);

            return new WorkItemBuilder(category, brand, intermediary, _container);
        }

        #endregion

        #region IWorkProvider Members

        public bool Load(BaseWorkItem work)
        {
            var appController = _container.Resolve<IApplicationController>();
            var controller = _container.Resolve<EditorController>();
            // work must be a WorkItem; any other BaseWorkItem fails this cast, and Load returns
            // true in every other case.
            controller.WorkItem = (WorkItem)work;
            appController.RunInTab<EditorPresenter, IEditorController>(controller);
            return true;
        }

        #endregion
    }
}
