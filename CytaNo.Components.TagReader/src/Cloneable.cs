using System;

namespace CytaNo.Components.TagReader {
	/// <summary>
	/// Base class for objects with <see cref="Clone"/> method.
	/// </summary>
	/// <typeparam name="T">The type of the cloneable.</typeparam>
	public abstract class Cloneable<T> where T : Cloneable<T> {

		//---------------------------------------------------------------------
		// API
		//

		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		protected abstract T CreateInstance();

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns>A copy of this instance.</returns>
		public T Clone() {
			// CreateInstance must return a new object; AssignTo then copies state into it, so each
			// subclass has to override both.
			var instance = CreateInstance();
			AssignTo(instance);
			return instance;
		}

		/// <summary>
		/// Assigns this instance to other instanse.
		/// </summary>
		/// <param name="instance">The target.</param>
		/// <exception cref="ArgumentNullException">instance</exception>
		public virtual void AssignTo(T instance) {
			// Overrides call this base first so a null target fails before any field is written.
			if(instance == null) {
				throw new ArgumentNullException("instance");
			}
		}
	}
}
