/*
 * Queues work on the IThreadFactory resolved from the current MvvmCross container at each call.
 */
using System;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Plugins.ThreadUtils;

namespace DrabeLix.Core.Utils
{
	public static class ThreadPool
	{
		public static void QueueUserWorkItem(Action<object> action)
		{
			var threadFactory = MvxSimpleIoCContainer.Current.Resolve<IThreadFactory>();
			threadFactory.QueueUserWorkItem(action);
		}
	}
}
