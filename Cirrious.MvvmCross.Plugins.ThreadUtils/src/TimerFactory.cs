/*
 * Builds System.Threading.Timer instances behind an ITimerFactory service and wraps one of them in
 * a disposable TimerWrapper. The wrapper resolves the factory from the service provider in its
 * constructor, so an ITimerFactory must be registered before any wrapper is created.
 */
using System;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Interfaces.Platform.Diagnostics;

namespace Cirrious.MvvmCross.Plugins.ThreadUtils
{
	public interface ITimerFactory
	{
		System.Threading.Timer CreateTimer(Action<object> timerCallback, object state, TimeSpan dueDate, TimeSpan period);
	}

	public class TimerFactory : ITimerFactory
	{
		public System.Threading.Timer CreateTimer(Action<object> timerCallback, object state, TimeSpan dueDate, TimeSpan period)
		{
			// Adapts the Action<object> to the Timer callback; dueDate is the delay before the
			// first call and period is the gap between later calls.
			return new System.Threading.Timer(stateParam => timerCallback(stateParam), state, dueDate, period);
		}
	}

	public class TimerWrapper : IDisposable, IMvxServiceConsumer<ITimerFactory>
	{
		private bool disposed;
		
		private System.Threading.Timer timerLocal;

		public TimerWrapper(Action<object> timerCallback, object state, TimeSpan dueDate, TimeSpan period)
		{
			timerLocal = this.GetService<ITimerFactory>().CreateTimer(timerCallback, state, dueDate, period);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The body only runs once, because later calls stop at the disposed check. Called with
		/// false, it only sets the flag and leaves the timer alone.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if (disposed)
			{
				return;
			}

			// If disposing equals true, dispose all managed 
			// and unmanaged resources.
			if (disposing)
			{
				if (timerLocal != null)
				{
					// Dispose managed resources.
					timerLocal.Dispose();
	
					//Indicate that the instance has been disposed.
					timerLocal = null;
				}
			}

			disposed = true;
		}

		/// <summary>
		/// Once the wrapper is disposed, timerLocal is null, so this call quietly does nothing.
		/// </summary>
		public void Change(TimeSpan dueDate, TimeSpan period)
		{
            if (timerLocal != null) 
                timerLocal.Change(dueDate, period);
		}

		/// <summary>
		/// Same as the TimeSpan overload, but both values are given in milliseconds.
		/// </summary>
		public void Change(int dueDate, int period)
		{
            if (timerLocal != null) 
                timerLocal.Change(dueDate, period);
		}
	}
}
