/*
 * Drives multi-step back navigation toward a target view model. NavigateToViewModel records the
 * target and a handler, then goes back. Each ViewOpened goes back again until the target type
 * opens, then runs the handler on the UI thread. A dirty view model parks the request through
 * StopNavigation until RestoreNavigation brings it back. A separate stack records the types of
 * created view models.
 */
using System;
using System.Collections.Generic;
using DrabeLix.Core.ViewModels;


namespace DrabeLix.Core.Utils
{
	public sealed class ViewModelNavigator
	{
		public static readonly ViewModelNavigator Instance = new ViewModelNavigator();
		private Action<BaseViewModel> actionHandler;
		private Type destinationViewModel;
		private Type storedDestinationViewModel;
		private Action<BaseViewModel> storedActionHandler;

		private readonly Stack<Type> viewModelsStack = new Stack<Type>();

		private ViewModelNavigator()
		{
		}

		public bool IsNavigationInProgress
		{
			get { return destinationViewModel != null; }
		}

		/// <summary>
		/// Only the destination is cleared; ViewOpened then sees it as null and discards the
		/// handler as well.
		/// </summary>
		public void CancelNavigation()
		{
			destinationViewModel = null;
		}

		public void ViewOpened(IActivity activity)
		{
			if (actionHandler == null || destinationViewModel == null)
			{
				actionHandler = null;
				destinationViewModel = null;
				return;
			}

			// If the destination is TermsAndConditionsViewModel, the handler runs on whichever
			// view opens next.
			if (activity.ViewModelType != destinationViewModel && destinationViewModel != typeof (TermsAndConditionsViewModel))
			{
				activity.DoBack(false);
				return;
			}

			// The handler is copied before the fields are cleared, because the UI-thread lambda
			// runs later.
			var handler = actionHandler;

			destinationViewModel = null;
			actionHandler = null;

			activity.RunOnUIThread(() =>
				{
					if (handler != null)
					{
						handler(activity.GetViewModel());
					}
				});
		}


		public bool NavigationActive
		{
			get { return storedDestinationViewModel != null && storedActionHandler != null; }
		}

		public void RestoreNavigation()
		{
			if (storedDestinationViewModel != null && storedActionHandler != null)
			{
				destinationViewModel = storedDestinationViewModel;
				actionHandler = storedActionHandler;

				storedDestinationViewModel = null;
				storedActionHandler = null;
			}
		}

		public void StopNavigation()
		{
			storedDestinationViewModel = destinationViewModel;
			storedActionHandler = actionHandler;
			destinationViewModel = null;
			actionHandler = null;
		}

		public void ViewModelCreated(BaseViewModel viewModel)
		{
			if (viewModel != null)
			{
				viewModelsStack.Push(viewModel.GetType());
			}
		}

		/// <summary>
		/// Pops the top entry whatever view model is passed, so calls must mirror ViewModelCreated
		/// in order.
		/// </summary>
		public void ViewModelClosed(BaseViewModel viewModel)
		{
			if (viewModelsStack.Count > 0)
			{
				viewModelsStack.Pop();
			}
		}

		public bool ContainsViewModel(Type viewModelType)
		{
			var ret = false;
			if (viewModelType != null)
			{
				ret = viewModelsStack.Contains(viewModelType);
			}
			return ret;
		}

		public void NavigateToViewModel(IActivity activity, Type viewModel, Action<BaseViewModel> vm)
		{
			// Nothing happens when already on the target type, so the handler is not run in that
			// case.
			if (activity.ViewModelType == viewModel)
			{
				return;
			}

			destinationViewModel = viewModel;
			actionHandler = vm;
			var viewModelInstance = activity.GetViewModel();
			if (viewModelInstance != null && viewModelInstance.IsDirty())
			{
				// A dirty view model parks the request, so the back step below leaves nothing
				// pending until RestoreNavigation runs.
				StopNavigation();
			}
			activity.DoBack(false);
		}
	}
}
