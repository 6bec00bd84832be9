using System;

namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Base class for disposable objects.
	/// </summary>
	public class Disposable : IDisposable {
		/// <summary>
		/// Initializes a new instance of the <see cref="Disposable"/> class.
		/// </summary>
		public Disposable() {
		}

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the
		/// <see cref="Disposable"/> is reclaimed by garbage collection.
		/// </summary>
		~Disposable() {
			// Called from the finalizer with false, so overrides must then touch only unmanaged
			// state; managed objects may already be finalized.
			Dispose(false);
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			// Suppressing finalization after explicit disposal keeps Dispose(bool) from running a
			// second time from the finalizer.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing">
		/// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to
		/// release only unmanaged resources.
		/// </param>
		protected virtual void Dispose(bool disposing) {
		}
	}
}
