using System;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Presentation.Core
{
    /// <summary>
    /// Starts screens in tabs, in modal dialogs or standalone, and exposes the tab and side bar
    /// controllers.
    /// </summary>
    public interface IApplicationController
    {
        IEnumerable<IPresenter> FindPresenters(object subject);
        ITabController TabController { get; }
        ISideBarController SideBarController { get; }
        /// <summary>
        /// The result is passed by ref so the dialog can update it. The bool reports whether the
        /// dialog was accepted. asChild resolves the dialog from a child container; callers that
        /// leave it out get the root one.
        /// </summary>
        bool RunModal<TPresenter, TResult>(ref TResult result, bool asChild = false)
            where TPresenter : IModalPresenter<TResult>;
        bool RunModal<TPresenter>() where TPresenter : IModalPresenter;
        bool RunModal<TPresenter, TSubject>(TSubject subject) where TPresenter : ISubjectPresenter<TSubject>
            where TSubject : class;
        TPresenter Run<TPresenter>() where TPresenter : IPresenter;
        TPresenter Run<TPresenter, TSubject>(TSubject subject) where TPresenter : ISubjectPresenter<TSubject>
            where TSubject : class;

        /// <summary>
        /// unityName selects a named Unity registration of the presenter.
        /// </summary>
        TPresenter Run<TPresenter, TSubject>(string unityName, TSubject subject)
            where TPresenter : ISubjectPresenter<TSubject>
            where TSubject : class;
        TPresenter RunInTab<TPresenter>() where TPresenter : IPresenter;
        TPresenter RunInTab<TPresenter, TSubject>(TSubject subject) 
            where TPresenter : IPresenter, ISubjectPresenter<TSubject>
            where TSubject : class;
        /// <summary>
        /// childContainer chooses whether the presenter is resolved from a child Unity container.
        /// </summary>
        TPresenter RunInTab<TPresenter>(bool childContainer) where TPresenter : IPresenter;
        TPresenter RunInTab<TPresenter, TSubject>(TSubject subject, bool childContainer) 
            where TPresenter : IPresenter, ISubjectPresenter<TSubject>
            where TSubject : class;
        /// <summary>
        /// Overloads without a presenter type find the presenter through the record's mapped type.
        /// </summary>
        ISubjectPresenter RunInTab<TSubject>(TSubject subject, bool childContainer, RibbonMode configureRibbon) where TSubject : class;
        IPresenter Run(Type presenterType);
        TPresenter Run<TPresenter, TSubject>(TSubject subject, RibbonMode configureRibbon) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class;
        TPresenter Run<TPresenter, TSubject>(string unityName, TSubject subject, RibbonMode configureRibbon) where TPresenter : ISubjectPresenter<TSubject> where TSubject : class;
        /// <summary>
        /// Without a ribbon mode the presenter never touches the ribbon (RibbonMode.None), as the
        /// sub-pages of a screen are run.
        /// </summary>
        ISubjectPresenter Run<TSubject>(TSubject subject, bool childContainer, RibbonMode configureRibbon = RibbonMode.None) where TSubject : class;
        /// <summary>
        /// contractName picks a named mapping for the record's type.
        /// </summary>
        ISubjectPresenter Run<TSubject>(TSubject subject, string contractName, bool childContainer, RibbonMode configureRibbon = RibbonMode.None) where TSubject : class;
        bool RunModal<TSubject>(TSubject subject) where TSubject : class;
        bool RunModal<TSubject>(TSubject subject, Action<ISubjectPresenter> action) where TSubject : class;
        void ResetRibbon();
        /// <summary>
        /// Pause flag shared by the controller; its effect is left to implementations.
        /// </summary>
        bool Paused { get; set; }
        IPresenter ActiveTabbedPresenter { get; }
    }
}
