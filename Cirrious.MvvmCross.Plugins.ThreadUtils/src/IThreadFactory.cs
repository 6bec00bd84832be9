/*
 * Declares a factory that creates ThreadWrapper instances and drives them (start, abort, join,
 * interrupt, background mode), and also offers sleep and queued work items.
 */
using System;

namespace Cirrious.MvvmCross.Plugins.ThreadUtils
{
	public interface IThreadFactory
	{
		void Sleep(TimeSpan t);
		
		ThreadWrapper Create(Action action);

		void Start(ThreadWrapper thread);

		void Abort(ThreadWrapper thread);

		void Join(ThreadWrapper thread);

		void Interrupt(ThreadWrapper thread);

		void SetBackgroundMode(ThreadWrapper thread, bool isBackground);

		void IgnoteMultiUserTouches(Action action);

		void QueueUserWorkItem(Action<object> action);
	}
}
