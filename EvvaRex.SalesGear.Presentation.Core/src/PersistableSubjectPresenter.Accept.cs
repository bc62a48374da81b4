using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core.Properties;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public abstract partial class PersistableSubjectPresenter<TView, TService, TServiceSubject, TSubject, TId>
    {
        private IMessagingService _service;

        /// <summary>
        /// The message presenter sets this while the screen is the current one (MessagePresenter.CurrentPresenter);
        /// as with the other message providers, the subject's rules report (and ask) through it too.
        /// </summary>
        public IMessagingService Service
        {
            get { return _service; }
            set
            {
                _service = value;
                if (Subject != null) RealSubject.Rules.MessagingService = value;
            }
        }

        /// <summary>
        /// Saves the edits: the value being typed is posted first, an invalid subject is refused with
        /// a message, a valid one is saved through the domain service and the presenter is clean again.
        /// </summary>
        public virtual bool Accept()
        {
            View.PostCurrentEditor();

            if (!RealSubject.IsValid())
            {
                Service.Show(Resources.NotValid, MessageType.Warning);
                return false;
            }

            DomainService.SaveChanges(RealSubject);
            Dirty = false;
            return true;
        }
    }
}
