/*
 * Tree node that links a domain entity to an icon and a presenter: its NodeType picks the image,
 * and ResolvePresenter starts the entity's presenter through the application controller.
 */
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Advice;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public class WorkItemPresentationNode : PresentationNode
    {
        private readonly IApplicationController _applicationController;

        public WorkItemPresentationNode(IApplicationController applicationController, EntityCore entity) : this(applicationController, entity, null)
        {
        }

        public WorkItemPresentationNode(IApplicationController applicationController, EntityCore entity, string text) : base(entity, text)
        {
            Type = NodeType.None;
            _applicationController = applicationController;
        }

        public NodeType Type { get; set; }

        /// <summary>
        /// The image index is the NodeType's numeric value, so reordering NodeType changes every
        /// node's image.
        /// </summary>
        public override int ImageIndex
        {
            get { return (int) Type; }
        }

        protected override IPresenter ResolvePresenter()
        {
            // Advice items get the typed AdviceItemPresenter; every other entity goes through the
            // general Run overload, and both use select-only ribbon mode.
            if (Entity is AdviceItem)
            {
                return _applicationController.Run<Advice.AdviceItemPresenter, AdviceItem>(Entity as AdviceItem, RibbonMode.SelectOnly);
            }

            return _applicationController.Run(Entity, false, RibbonMode.SelectOnly);
        }
    }
}
