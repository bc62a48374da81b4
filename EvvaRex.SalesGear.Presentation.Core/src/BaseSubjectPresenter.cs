/*
 * Binds a presenter to a subject object and pushes that subject down to the view and to child
 * presenters. Activate stores the subject, may replace the thread's currency symbol, then calls
 * CoreAssignSubject. SubjectPresenter overrides CoreAssignSubject to pass the subject to
 * View.Activate before the base version walks the children that are ISubjectPresenter. The
 * non-generic interface members forward to the typed ones, so callers holding only
 * ISubjectPresenter take the same path. The three-parameter SubjectPresenter lets the view see the
 * subject as the wider type TViewSubject; the two-parameter form uses the subject type for both.
 */
using System.Globalization;
using System.Threading;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public abstract class BaseSubjectPresenter<TView, TSubject> : Presenter<TView>,
                                                                  ISubjectPresenter<TSubject>
        where TView : IView
        where TSubject : class
    {

        protected BaseSubjectPresenter(TView view) : base(view)
        {
        }

        public TSubject Subject { get; protected set; }

        public virtual void Activate(TSubject subject)
        {
            Subject = subject;

            //get data as per country currency
            var currencyProvider = this as ICustomCurrencyProvider;
            if (currencyProvider != null)
            {
                // CultureInfo taken from CurrentCulture can be read-only, so a clone is edited.
                // Assigning it back makes later currency formatting on this thread use the
                // provider's symbol, and nothing here restores the earlier culture.
                var customCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                customCulture.NumberFormat.CurrencySymbol = currencyProvider.GetCurrencyString();
                Thread.CurrentThread.CurrentCulture = customCulture;

            }

            // Runs after the culture switch so that values the view shows from the subject already
            // use the new currency symbol.
            CoreAssignSubject();
        }

        object ISubjectPresenter.Subject
        {
            get { return Subject; }
        }

        void ISubjectPresenter.Activate(object subject)
        {
            // A subject that is not a TSubject becomes null through the as cast, and null is then
            // activated.
            var typedSubject = subject as TSubject;
            Activate(typedSubject);
        }

        void ISubjectPresenter.AssignSubject()
        {
            CoreAssignSubject();
        }

        protected virtual void CoreAssignSubject()
        {
            // Only direct children are visited; each child's AssignSubject carries the subject
            // further down its own tree.
            foreach (var presenter in ChildPresenters)
            {
                var subjectPresenter = presenter as ISubjectPresenter;
                if (subjectPresenter != null)
                {
                    subjectPresenter.AssignSubject();
                }
            }
        }
    }

    public abstract class SubjectPresenter<TView, TSubject, TViewSubject> : BaseSubjectPresenter<TView, TSubject>
        where TView : ISubjectView<TViewSubject>
        where TSubject : class, TViewSubject
        where TViewSubject : class
    {
        protected SubjectPresenter(TView view) : base(view)
        {
        }

        protected override void CoreAssignSubject()
        {
            // The view receives the subject before the child presenters are reassigned.
            View.Activate(Subject);
            base.CoreAssignSubject();
        }
    }

    public abstract class SubjectPresenter<TView, TSubject> : SubjectPresenter<TView, TSubject, TSubject> 
        where TView : ISubjectView<TSubject> 
        where TSubject : class
    {
        protected SubjectPresenter(TView view) : base(view)
        {
        }
    }
}
