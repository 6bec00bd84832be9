using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Utils {
	/// <summary>
	/// Base of the Java library's enumerations kept in its utils package (QuerySession,
	/// QueryTarget). Instances only wrap Java objects.
	/// </summary>
	[global::Android.Runtime.Register ("com/uk/cynenia/utils/EnumerationBase", DoNotGenerateAcw=true)]
	public abstract class EnumerationBase : global::Java.Lang.Object {
		protected EnumerationBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
