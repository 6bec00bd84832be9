/*
 * Binds a Java interface to C# so that C# and Java can call each other. The interface has three
 * TriState settings (ReadParameters, ResetParameters and TakeNoAction) and three boolean queries
 * (ImplementsReadParameters, ImplementsResetParameters and ImplementsTakeNoAction).
 * ICommandParameters ties each member to its Java method by name and JNI signature.
 * ICommandParametersInvoker wraps a Java object: its constructor validates the type and pins the
 * concrete class globally, and each accessor or method resolves its method ID on first use and
 * calls through JNI. For Java callers, the handler factories named in Register return cached
 * delegates to n_ methods, which look up the managed implementer and forward the call, converting
 * TriState references in both directions.
 */
using System;

using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ICommandParameters']"
	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/ICommandParameters", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker")]
	public partial interface ICommandParameters : IJavaObject {
		/// <summary>
		/// The value is a Java TriState object, not a primitive, so it crosses JNI as an object
		/// reference; both the getter and setter signatures name that class explicitly.
		/// </summary>
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ReadParameters {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ICommandParameters']/method[@name='getReadParameters' and count(parameter)=0]"
			[Register ("getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetReadParametersHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ICommandParameters']/method[@name='setReadParameters' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")] set;
		}

		/// <summary>
		/// This is bound in the same way as ReadParameters. Each TriState property needs its own
		/// getter and setter Register entries and its own pair of handler factories in the invoker,
		/// so adding a setting means adding all of these.
		/// </summary>
		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ResetParameters {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ICommandParameters']/method[@name='getResetParameters' and count(parameter)=0]"
			[Register ("getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetResetParametersHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ICommandParameters']/method[@name='setResetParameters' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")] set;
		}

		Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState TakeNoAction {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ICommandParameters']/method[@name='getTakeNoAction' and count(parameter)=0]"
			[Register ("getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetTakeNoActionHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ICommandParameters']/method[@name='setTakeNoAction' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TriState']]"
			[Register ("setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")] set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ICommandParameters']/method[@name='implementsReadParameters' and count(parameter)=0]"
		[Register ("implementsReadParameters", "()Z", "GetImplementsReadParametersHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")]
		bool ImplementsReadParameters ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ICommandParameters']/method[@name='implementsResetParameters' and count(parameter)=0]"
		[Register ("implementsResetParameters", "()Z", "GetImplementsResetParametersHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")]
		bool ImplementsResetParameters ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='ICommandParameters']/method[@name='implementsTakeNoAction' and count(parameter)=0]"
		[Register ("implementsTakeNoAction", "()Z", "GetImplementsTakeNoActionHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParametersInvoker, Asciiprotocol")]
		bool ImplementsTakeNoAction ();

	} // Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters

	/// <summary>
	/// DoNotGenerateAcw=true means no Java wrapper class is produced for the invoker. It only
	/// adapts Java objects that already implement the interface and that reach C# as raw handles.
	/// </summary>
	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/ICommandParameters", DoNotGenerateAcw=true)]
	internal class ICommandParametersInvoker : Java.Lang.Object, ICommandParameters {

		/// <summary>
		/// Looked up once per process when the class is first initialized. Validate tests every
		/// constructor handle against it, so the check does not repeat the lookup.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/ICommandParameters");

		/// <summary>
		/// Global reference to the concrete class of the wrapped object. Method IDs are resolved
		/// here rather than on the interface, and Dispose frees it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for the handle. The transfer argument decides whether that peer
		/// takes ownership of the JNI reference passed in.
		/// </summary>
		public static ICommandParameters GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<ICommandParameters> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle whose object does not implement the interface throws InvalidCastException
			// naming its real class, and the base constructor never runs.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.parameters.ICommandParameters"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The guard and the zeroing together keep a repeated Dispose from deleting the same
			// global reference twice. The base class is then left to release the object handle
			// itself.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ICommandParametersInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is valid only in this JNI frame. It is promoted to a
			// global reference that lives as long as the invoker, and then freed so local
			// references do not pile up.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}


		/// <summary>
		/// Gives the base class the wrapped object's actual class instead of the interface class,
		/// alongside the invoker type below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (ICommandParametersInvoker); }
		}


		static Delegate cb_getReadParameters;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is created once and cached in the static field.
		/// JNINativeWrapper.CreateDelegate wraps n_GetReadParameters so that a managed exception is
		/// handled at the JNI boundary rather than passing into Java frames.
		/// </summary>
		static Delegate GetGetReadParametersHandler ()
		{
			if (cb_getReadParameters == null)
				cb_getReadParameters = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetReadParameters);
			return cb_getReadParameters;
		}

		static IntPtr n_GetReadParameters (IntPtr jnienv, IntPtr native__this)
		{
			// native__this is owned by the Java caller, so DoNotTransfer finds or creates the
			// managed implementer without releasing that reference.
			Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters __this = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the TriState value, which the
			// JVM owns after return, while the managed peer keeps its own handle.
			return JNIEnv.ToLocalJniHandle (__this.ReadParameters);
		}
#pragma warning restore 0169

		static Delegate cb_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
#pragma warning disable 0169
		static Delegate GetSetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler ()
		{
			if (cb_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == null)
				cb_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_);
			return cb_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		}

		static void n_SetReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters __this = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming TriState reference belongs to the caller's JNI frame, so it is wrapped
			// without taking ownership before it is assigned to the managed property.
			Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState p0 = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReadParameters = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs are per instance and start at zero. A zero value marks an ID that has not
		/// been looked up yet against this object's class_ref.
		/// </summary>
		IntPtr id_getReadParameters;
		IntPtr id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ReadParameters {
			get {
				if (id_getReadParameters == IntPtr.Zero)
					id_getReadParameters = JNIEnv.GetMethodID (class_ref, "getReadParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// CallObjectMethod returns a local reference. TransferLocalRef makes GetObject
				// take ownership and release it, so repeated reads do not leave one local
				// reference behind per call.
				return Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getReadParameters), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setReadParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// The TriState value is packed into a JValue as an object reference, matching the
				// one object parameter of the setter signature.
				JNIEnv.CallVoidMethod (Handle, id_setReadParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		static Delegate cb_getResetParameters;
#pragma warning disable 0169
		static Delegate GetGetResetParametersHandler ()
		{
			if (cb_getResetParameters == null)
				cb_getResetParameters = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResetParameters);
			return cb_getResetParameters;
		}

		static IntPtr n_GetResetParameters (IntPtr jnienv, IntPtr native__this)
		{
			Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters __this = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This returns a fresh local reference to the ResetParameters value for the JVM to
			// own, leaving the managed object's handle untouched.
			return JNIEnv.ToLocalJniHandle (__this.ResetParameters);
		}
#pragma warning restore 0169

		static Delegate cb_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
#pragma warning disable 0169
		static Delegate GetSetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler ()
		{
			if (cb_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == null)
				cb_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_);
			return cb_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		}

		static void n_SetResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters __this = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The TriState argument is converted with DoNotTransfer because Java still owns
			// native_p0 for the rest of the call.
			Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState p0 = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ResetParameters = p0;
		}
#pragma warning restore 0169

		IntPtr id_getResetParameters;
		IntPtr id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState ResetParameters {
			get {
				// This lookup happens only on the first read through this instance; later reads
				// reuse id_getResetParameters.
				if (id_getResetParameters == IntPtr.Zero)
					id_getResetParameters = JNIEnv.GetMethodID (class_ref, "getResetParameters", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// Ownership of the returned local reference passes to GetObject, which releases it
				// after producing the managed TriState.
				return Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getResetParameters), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setResetParameters", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// The setter ID is cached separately from the getter ID, so the first write pays
				// its own lookup even if the property was read before.
				JNIEnv.CallVoidMethod (Handle, id_setResetParameters_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		static Delegate cb_getTakeNoAction;
#pragma warning disable 0169
		static Delegate GetGetTakeNoActionHandler ()
		{
			if (cb_getTakeNoAction == null)
				cb_getTakeNoAction = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTakeNoAction);
			return cb_getTakeNoAction;
		}

		static IntPtr n_GetTakeNoAction (IntPtr jnienv, IntPtr native__this)
		{
			Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters __this = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A new local reference to TakeNoAction is handed back, and the JVM releases it when
			// the native method returns.
			return JNIEnv.ToLocalJniHandle (__this.TakeNoAction);
		}
#pragma warning restore 0169

		static Delegate cb_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
#pragma warning disable 0169
		static Delegate GetSetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler ()
		{
			if (cb_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == null)
				cb_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_);
			return cb_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		}

		static void n_SetTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters __this = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java keeps ownership of the argument reference; only a managed view of it is made
			// before the assignment.
			Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState p0 = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.TakeNoAction = p0;
		}
#pragma warning restore 0169

		IntPtr id_getTakeNoAction;
		IntPtr id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		public Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState TakeNoAction {
			get {
				if (id_getTakeNoAction == IntPtr.Zero)
					id_getTakeNoAction = JNIEnv.GetMethodID (class_ref, "getTakeNoAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				// TransferLocalRef stops the getter from leaking the local reference that
				// CallObjectMethod produces.
				return Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getTakeNoAction), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setTakeNoAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				// The TriState's Java handle is passed to setTakeNoAction through JValue.
				JNIEnv.CallVoidMethod (Handle, id_setTakeNoAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		static Delegate cb_implementsReadParameters;
#pragma warning disable 0169
		static Delegate GetImplementsReadParametersHandler ()
		{
			// The Func returns bool, matching the Java boolean result of implementsReadParameters
			// with signature ()Z.
			if (cb_implementsReadParameters == null)
				cb_implementsReadParameters = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ImplementsReadParameters);
			return cb_implementsReadParameters;
		}

		static bool n_ImplementsReadParameters (IntPtr jnienv, IntPtr native__this)
		{
			Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters __this = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed implementer's answer is returned directly, because a boolean needs no
			// reference conversion.
			return __this.ImplementsReadParameters ();
		}
#pragma warning restore 0169

		IntPtr id_implementsReadParameters;
		public bool ImplementsReadParameters ()
		{
			// As with the properties, the method ID is resolved against this instance's class_ref
			// on the first call only.
			if (id_implementsReadParameters == IntPtr.Zero)
				id_implementsReadParameters = JNIEnv.GetMethodID (class_ref, "implementsReadParameters", "()Z");
			// CallBooleanMethod calls the Java method on the wrapped object and returns its result
			// as a C# bool.
			return JNIEnv.CallBooleanMethod (Handle, id_implementsReadParameters);
		}

		static Delegate cb_implementsResetParameters;
#pragma warning disable 0169
		static Delegate GetImplementsResetParametersHandler ()
		{
			if (cb_implementsResetParameters == null)
				cb_implementsResetParameters = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ImplementsResetParameters);
			return cb_implementsResetParameters;
		}

		static bool n_ImplementsResetParameters (IntPtr jnienv, IntPtr native__this)
		{
			Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters __this = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This forwards to the managed implementer's ImplementsResetParameters and returns its
			// value unchanged to the Java caller.
			return __this.ImplementsResetParameters ();
		}
#pragma warning restore 0169

		IntPtr id_implementsResetParameters;
		public bool ImplementsResetParameters ()
		{
			if (id_implementsResetParameters == IntPtr.Zero)
				id_implementsResetParameters = JNIEnv.GetMethodID (class_ref, "implementsResetParameters", "()Z");
			// The ()Z signature must match the Java declaration; otherwise GetMethodID fails on
			// the first call.
			return JNIEnv.CallBooleanMethod (Handle, id_implementsResetParameters);
		}

		static Delegate cb_implementsTakeNoAction;
#pragma warning disable 0169
		static Delegate GetImplementsTakeNoActionHandler ()
		{
			if (cb_implementsTakeNoAction == null)
				cb_implementsTakeNoAction = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ImplementsTakeNoAction);
			return cb_implementsTakeNoAction;
		}

		static bool n_ImplementsTakeNoAction (IntPtr jnienv, IntPtr native__this)
		{
			Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters __this = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ICommandParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This forwards the Java call to ImplementsTakeNoAction on the managed object found
			// for native__this.
			return __this.ImplementsTakeNoAction ();
		}
#pragma warning restore 0169

		IntPtr id_implementsTakeNoAction;
		public bool ImplementsTakeNoAction ()
		{
			if (id_implementsTakeNoAction == IntPtr.Zero)
				id_implementsTakeNoAction = JNIEnv.GetMethodID (class_ref, "implementsTakeNoAction", "()Z");
			// The cached ID from id_implementsTakeNoAction is reused on every call after the
			// first.
			return JNIEnv.CallBooleanMethod (Handle, id_implementsTakeNoAction);
		}

	}

}
