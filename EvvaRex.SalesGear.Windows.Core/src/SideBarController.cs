using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Windows.Core
{
	/// <summary>
	/// Sidebar controller
	/// </summary>
	public class SideBarController : ISideBarController
	{
		private readonly List<IPresenter> _presenters = new List<IPresenter>();
		private readonly IApplicationController _applicationController;
		/// <summary>
		/// Initializes a new instance of the <see cref="SideBarController"/> class.
		/// </summary>
		/// <param name="appController">The application controller.</param>
		public SideBarController(IApplicationController appController)
		{
			_applicationController = appController;
		}
		/// <summary>
		/// Finds the presenter.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public T FindPresenter<T>() where T : IPresenter
		{
			// Returns the first registered presenter assignable to T, in registration order, or
			// null when none matches.
			foreach (var p in _presenters)
				if (p is T)
					return (T)p;

			return default(T);
		}
		/// <summary>
		/// Registers the presenter.
		/// </summary>
		/// <param name="presenter">The presenter.</param>
		public void RegisterPresenter(IPresenter presenter)
		{
			// Registering the same presenter twice is ignored.
			if (!_presenters.Contains(presenter))
			{
				_presenters.Add(presenter);
			}
		}
	}
}
