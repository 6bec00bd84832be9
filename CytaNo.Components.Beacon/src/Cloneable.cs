using System;

namespace CytaNo.Components.Beacon
{
    /// <summary>
    /// Represents a base class for cloneable types.
    /// </summary>
    public abstract class Cloneable<T> where T : Cloneable<T>
    {
        /// <summary>
        /// Creates a clone of current instance.
        /// </summary>
        /// <returns>Clone of the current instance.</returns>
        protected abstract T CreateInstance();

        /// <summary>
        /// Creates a clone of current instance.
        /// </summary>
        /// <returns>Clone of the current instance.</returns>
        public T Clone()
        {
            // A subclass's CreateInstance must return an object of the concrete type, or AssignTo
            // may miss fields that type adds.
            T clone = this.CreateInstance();
            // Overrides copy their fields here, after the new instance exists.
            this.AssignTo(clone);
            return clone;
        }

        /// <summary>
        /// Copies properties from current instance to the specified instance.
        /// </summary>
        /// <param name="instance">Instance to assign current instance properties to</param>
        public virtual void AssignTo(T instance)
        {
            // Overrides that call base get this null check before they touch the target.
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }
        }
    }
}
