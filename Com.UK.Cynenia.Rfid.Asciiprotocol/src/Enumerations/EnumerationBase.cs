/*
 * Abstract base for the Java-backed enumeration wrappers such as AlertDuration and BuzzerTone. It
 * ties a managed object to a Java instance and exposes the Java getArgument and getDescription
 * methods as the virtual Argument and Description properties. The two-string constructor creates
 * the Java object when C# code constructs a subclass, while the handle constructor wraps a Java
 * object that already exists. Each getter chooses a virtual or a nonvirtual Java call by comparing
 * the runtime type with ThresholdType, and the n_ callbacks with their handler factories let Java
 * code reach a managed override.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations {
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/EnumerationBase", DoNotGenerateAcw=true)]
	public abstract class EnumerationBase : global::Java.Lang.Object {
		/// <summary>
		/// Class handle cache for EnumerationBase itself; subclasses hide it with their own, so
		/// each type caches its own Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;

		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/EnumerationBase", ref java_class_handle);
			}
		}

		/// <summary>
		/// Class that the getters use for nonvirtual calls when the instance's runtime type differs
		/// from ThresholdType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each subclass overrides this with its own type, so the getters' type check is made
		/// against the most derived wrapper type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (EnumerationBase); }
		}

		/// <summary>
		/// Used when the Java object already exists and only a managed wrapper is needed.
		/// </summary>
		protected EnumerationBase (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached ID of the Java &lt;init&gt;(String, String) constructor.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='EnumerationBase']/constructor[@name='EnumerationBase' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		protected unsafe EnumerationBase (string p0, string p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this instance, so creating
			// a second Java object must be skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
		
			// Both strings become Java local references held in __args until construction has
			// finished.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue[] __args = new JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// For a managed subclass, the Java object is created from the Java class registered
			// for that subclass's type, with the same constructor signature.
			if (GetType () != typeof (EnumerationBase)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// The constructor runs only after SetHandle has bound the new handle to this
				// object, so calls back into managed code during Java construction can find this
				// wrapper.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Ljava/lang/String;Ljava/lang/String;)V", __args);
				// The argument strings are released only now, after the constructor has used them.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				return;
			}

			if (id_ctor_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Kept in a static so the delegate is made once and stays reachable for as long as Java
		/// may call it.
		/// </summary>
		static Delegate cb_getArgument;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Argument; it supplies the delegate that Java uses for
		/// getArgument when a managed subclass's Java class needs it, creating the delegate on
		/// first request.
		/// </summary>
		static Delegate GetGetArgumentHandler ()
		{
			if (cb_getArgument == null)
				cb_getArgument = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetArgument);
			return cb_getArgument;
		}

		/// <summary>
		/// Runs when Java calls getArgument on an object bound to a managed subclass: it finds the
		/// managed instance and returns its Argument as a new Java string.
		/// </summary>
		static IntPtr n_GetArgument (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because native__this belongs to the Java caller and the wrapper must
			// not release it.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is returned as a local reference, which Java receives as the method
			// result.
			return JNIEnv.NewString (__this.Argument);
		}
#pragma warning restore 0169

		static IntPtr id_getArgument;
		public virtual unsafe string Argument {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='EnumerationBase']/method[@name='getArgument' and count(parameter)=0]"
			[Register ("getArgument", "()Ljava/lang/String;", "GetGetArgumentHandler")]
			get {
				// The method ID is looked up on first access and reused after that.
				if (id_getArgument == IntPtr.Zero)
					id_getArgument = JNIEnv.GetMethodID (class_ref, "getArgument", "()Ljava/lang/String;");
				// For an exact type match, a plain virtual call is used. Otherwise a managed
				// override may exist, and a virtual call on its Java object would route back into
				// that override, so the nonvirtual call on ThresholdClass goes straight to the
				// Java implementation.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getArgument), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getArgument", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Static delegate for getDescription, kept alive and created once, as for getArgument.
		/// </summary>
		static Delegate cb_getDescription;
#pragma warning disable 0169
		/// <summary>
		/// Named in Description's Register attribute and builds the delegate only on the first
		/// request.
		/// </summary>
		static Delegate GetGetDescriptionHandler ()
		{
			if (cb_getDescription == null)
				cb_getDescription = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDescription);
			return cb_getDescription;
		}

		/// <summary>
		/// Java-to-managed entry for getDescription; it returns the managed Description as a new
		/// Java string.
		/// </summary>
		static IntPtr n_GetDescription (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase __this = global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Description);
		}
#pragma warning restore 0169

		static IntPtr id_getDescription;
		public virtual unsafe string Description {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.enumerations']/class[@name='EnumerationBase']/method[@name='getDescription' and count(parameter)=0]"
			[Register ("getDescription", "()Ljava/lang/String;", "GetGetDescriptionHandler")]
			get {
				// Resolved once on the first read of Description.
				if (id_getDescription == IntPtr.Zero)
					id_getDescription = JNIEnv.GetMethodID (class_ref, "getDescription", "()Ljava/lang/String;");
				// Same choice between a virtual and a nonvirtual call as in Argument, so a managed
				// override of Description does not call back into itself.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDescription), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDescription", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
