/*
 * Wraps a Java write-transponder command object so managed code can read and set its options
 * through JNI. Each property forwards to the matching Java getter or setter on the wrapped
 * instance. Each JNI method ID is looked up on first use and cached in a static field, so all
 * instances share it. Every lookup resolves against class_ref, which finds the Java class once and
 * keeps it. A wrapper is obtained by calling the public constructor, which creates a new Java
 * object, or by calling SynchronousCommand, which wraps the object that the Java static factory
 * returns.
 */
using System;
using Android.Runtime;

using Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Responders;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Commands
{
	/// <summary>
	/// Write transponder command class.
	/// Transponder write commands.
	/// </summary>
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/commands/WriteTransponderCommand", DoNotGenerateAcw=true)]
	public class WriteTransponderCommand : TransponderMemoryCommandBase, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQAlgorithmParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IQueryParameters, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.ISelectControlParameters {

		/// <summary>
		/// Holds the Java class reference that FindClass stores through class_ref. The `new`
		/// modifier gives this type its own handle, separate from any inherited member of the same
		/// name, so lookups here resolve against this Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;

		/// <summary>
		/// The impinj block write mode.
		/// </summary>
		public ImpinjBlockWriteMode ImpinjBlockWriteMode {
			// The name and JNI signature in Register must match the strings passed to GetMethodID
			// below; the signature says the getter takes no arguments and returns the block write
			// mode object.
			[Register ("getImpinjBlockWriteMode", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;", "GetGetImpinjBlockWriteModeHandler")]
			get {
				// A zero ID means the method has not been resolved yet; after the first call the
				// cached ID is reused, so the lookup cost is paid once per process, not once per
				// instance.
				if (id_getImpinjBlockWriteMode == IntPtr.Zero)
					id_getImpinjBlockWriteMode = JNIEnv.GetMethodID (class_ref, "getImpinjBlockWriteMode", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;");
				// CallObjectMethod returns a local JNI reference; TransferLocalRef gives it to
				// GetObject, which wraps it and takes over releasing it. A null Java result comes
				// back as a null managed value.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.ImpinjBlockWriteMode> (JNIEnv.CallObjectMethod (Handle, id_getImpinjBlockWriteMode), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setImpinjBlockWriteMode", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;)V", "GetSetImpinjBlockWriteMode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_ImpinjBlockWriteMode_Handler")]
			set {
				if (id_setImpinjBlockWriteMode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_ImpinjBlockWriteMode_ == IntPtr.Zero)
					id_setImpinjBlockWriteMode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_ImpinjBlockWriteMode_ = JNIEnv.GetMethodID (class_ref, "setImpinjBlockWriteMode", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/ImpinjBlockWriteMode;)V");
				// JValue carries the value's Java handle across the call, so the value must be a
				// Java-backed object, not a plain managed one.
				JNIEnv.CallVoidMethod (Handle, id_setImpinjBlockWriteMode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_ImpinjBlockWriteMode_, new JValue (value));
			}
		}

		/// <summary>
		/// The inventory only.
		/// </summary>
		public TriState InventoryOnly {
			// Same cached-ID pattern as the block write mode property; the value is a TriState
			// object and not a bool, so it can hold more than two states.
			[Register ("getInventoryOnly", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;", "GetGetInventoryOnlyHandler")]
			get {
				if (id_getInventoryOnly == IntPtr.Zero)
					id_getInventoryOnly = JNIEnv.GetMethodID (class_ref, "getInventoryOnly", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TriState> (JNIEnv.CallObjectMethod (Handle, id_getInventoryOnly), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setInventoryOnly", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V", "GetSetInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_Handler")]
			set {
				if (id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ == IntPtr.Zero)
					id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_ = JNIEnv.GetMethodID (class_ref, "setInventoryOnly", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TriState;)V");
				JNIEnv.CallVoidMethod (Handle, id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_, new JValue (value));
			}
		}

		/// <summary>
		/// The query select flag.
		/// </summary>
		public QuerySelect QuerySelect {
			[Register ("getQuerySelect", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;", "GetGetQuerySelectHandler")]
			get {
				if (id_getQuerySelect == IntPtr.Zero)
					id_getQuerySelect = JNIEnv.GetMethodID (class_ref, "getQuerySelect", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySelect> (JNIEnv.CallObjectMethod (Handle, id_getQuerySelect), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setQuerySelect", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;)V", "GetSetQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_Handler")]
			set {
				if (id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_ == IntPtr.Zero)
					id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_ = JNIEnv.GetMethodID (class_ref, "setQuerySelect", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySelect;)V");
				JNIEnv.CallVoidMethod (Handle, id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_, new JValue (value));
			}
		}

		/// <summary>
		/// The query session.
		/// </summary>
		public QuerySession QuerySession {
			[Register ("getQuerySession", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;", "GetGetQuerySessionHandler")]
			get {
				if (id_getQuerySession == IntPtr.Zero)
					id_getQuerySession = JNIEnv.GetMethodID (class_ref, "getQuerySession", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QuerySession> (JNIEnv.CallObjectMethod (Handle, id_getQuerySession), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setQuerySession", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;)V", "GetSetQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_Handler")]
			set {
				if (id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_ == IntPtr.Zero)
					id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_ = JNIEnv.GetMethodID (class_ref, "setQuerySession", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QuerySession;)V");
				JNIEnv.CallVoidMethod (Handle, id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_, new JValue (value));
			}
		}

		/// <summary>
		/// The query target.
		/// </summary>
		public QueryTarget QueryTarget {
			[Register ("getQueryTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;", "GetGetQueryTargetHandler")]
			get {
				if (id_getQueryTarget == IntPtr.Zero)
					id_getQueryTarget = JNIEnv.GetMethodID (class_ref, "getQueryTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.QueryTarget> (JNIEnv.CallObjectMethod (Handle, id_getQueryTarget), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setQueryTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;)V", "GetSetQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_Handler")]
			set {
				if (id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_ == IntPtr.Zero)
					id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_ = JNIEnv.GetMethodID (class_ref, "setQueryTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/QueryTarget;)V");
				JNIEnv.CallVoidMethod (Handle, id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_, new JValue (value));
			}
		}

		/// <summary>
		/// The select action.
		/// </summary>
		public SelectAction SelectAction {
			[Register ("getSelectAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;", "GetGetSelectActionHandler")]
			get {
				if (id_getSelectAction == IntPtr.Zero)
					id_getSelectAction = JNIEnv.GetMethodID (class_ref, "getSelectAction", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectAction> (JNIEnv.CallObjectMethod (Handle, id_getSelectAction), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSelectAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;)V", "GetSetSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_Handler")]
			set {
				if (id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ == IntPtr.Zero)
					id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_ = JNIEnv.GetMethodID (class_ref, "setSelectAction", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectAction;)V");
				JNIEnv.CallVoidMethod (Handle, id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_, new JValue (value));
			}
		}

		/// <summary>
		/// The select target.
		/// </summary>
		public SelectTarget SelectTarget {
			[Register ("getSelectTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;", "GetGetSelectTargetHandler")]
			get {
				if (id_getSelectTarget == IntPtr.Zero)
					id_getSelectTarget = JNIEnv.GetMethodID (class_ref, "getSelectTarget", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SelectTarget> (JNIEnv.CallObjectMethod (Handle, id_getSelectTarget), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSelectTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;)V", "GetSetSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_Handler")]
			set {
				if (id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ == IntPtr.Zero)
					id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_ = JNIEnv.GetMethodID (class_ref, "setSelectTarget", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SelectTarget;)V");
				JNIEnv.CallVoidMethod (Handle, id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_, new JValue (value));
			}
		}

		/// <summary>
		/// The transponder received delegate.
		/// </summary>
		public ITransponderReceivedDelegate TransponderReceivedDelegate {
			// The listener stored here is a Java-side reference; the getter wraps whatever Java
			// object is currently set and returns it as the interface type.
			[Register ("getTransponderReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;", "GetGetTransponderReceivedDelegateHandler")]
			get {
				if (id_getTransponderReceivedDelegate == IntPtr.Zero)
					id_getTransponderReceivedDelegate = JNIEnv.GetMethodID (class_ref, "getTransponderReceivedDelegate", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.ITransponderReceivedDelegate> (JNIEnv.CallObjectMethod (Handle, id_getTransponderReceivedDelegate), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setTransponderReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;)V", "GetSetTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_Handler")]
			set {
				if (id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_ == IntPtr.Zero)
					id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_ = JNIEnv.GetMethodID (class_ref, "setTransponderReceivedDelegate", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/ITransponderReceivedDelegate;)V");
				// Setting the listener replaces the reference held by the Java command; the Java
				// object holds the reference, not this wrapper.
				JNIEnv.CallVoidMethod (Handle, id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_, new JValue (value));
			}
		}

		/// <summary>
		/// The write mode.
		/// </summary>
		public WriteMode WriteMode {
			[Register ("getWriteMode", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;", "GetGetWriteModeHandler")]
			get {
				if (id_getWriteMode == IntPtr.Zero)
					id_getWriteMode = JNIEnv.GetMethodID (class_ref, "getWriteMode", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;");
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.WriteMode> (JNIEnv.CallObjectMethod (Handle, id_getWriteMode), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setWriteMode", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;)V", "GetSetWriteMode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_WriteMode_Handler")]
			set {
				if (id_setWriteMode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_WriteMode_ == IntPtr.Zero)
					id_setWriteMode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_WriteMode_ = JNIEnv.GetMethodID (class_ref, "setWriteMode", "(Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/WriteMode;)V");
				JNIEnv.CallVoidMethod (Handle, id_setWriteMode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_WriteMode_, new JValue (value));
			}
		}

		/// <summary>
		/// Every method ID lookup in this class passes through here. FindClass resolves the class
		/// on the first call, stores it in java_class_handle, and returns the stored handle
		/// afterwards.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/commands/WriteTransponderCommand", ref java_class_handle);
			}
		}

		/// <summary>
		/// The binding runtime compares ThresholdClass and ThresholdType with the object's actual
		/// type. This tells it whether a call can go straight to this Java class or must dispatch
		/// virtually for a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WriteTransponderCommand); }
		}

		/// <summary>
		/// Cached static method ID for the factory below, filled on its first call.
		/// </summary>
		static IntPtr id_synchronousCommand;
		
		[global::Android.Runtime.Register ("synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/WriteTransponderCommand;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.WriteTransponderCommand SynchronousCommand ()
		{
			// GetStaticMethodID is used because synchronousCommand is a static Java method; an
			// instance method ID would not work with CallStaticObjectMethod.
			if (id_synchronousCommand == IntPtr.Zero)
				id_synchronousCommand = JNIEnv.GetStaticMethodID (class_ref, "synchronousCommand", "()Lcom/uk/cynenia/rfid/asciiprotocol/commands/WriteTransponderCommand;");
			// The factory is called on the class, not on an instance. Its local-reference result
			// is wrapped the same way as the property getters, so a null return becomes null.
			return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.WriteTransponderCommand> (JNIEnv.CallStaticObjectMethod  (class_ref, id_synchronousCommand), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer states whether
		/// this wrapper takes ownership of javaReference or leaves it with the caller.
		/// </summary>
		protected WriteTransponderCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		/// <summary>
		/// Base is passed a zero handle, so no Java object exists yet when this body starts; the
		/// steps below create one.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public WriteTransponderCommand () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means the Java object was created first and this managed peer
			// is being attached to it, so creating a second Java object would be wrong.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, StartCreateInstance uses the subclass's own registered Java
			// type so Java can reach its overrides. Taking the id_ctor path instead would build a
			// plain WriteTransponderCommand and lose them.
			if (GetType () != typeof (WriteTransponderCommand)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance runs the Java constructor on the allocated object; it must
				// follow SetHandle, since it uses Handle.
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// Only an exact WriteTransponderCommand reaches this point, so the no-argument Java
			// constructor of this class is resolved and cached once.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Method ID caches for the property accessors, two per property, one for the getter and
		/// one for the setter. Each is zero until its accessor first runs.
		/// </summary>
		static IntPtr id_getImpinjBlockWriteMode;
		static IntPtr id_setImpinjBlockWriteMode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_ImpinjBlockWriteMode_;
		static IntPtr id_getInventoryOnly;
		static IntPtr id_setInventoryOnly_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TriState_;
		static IntPtr id_getQuerySelect;
		static IntPtr id_setQuerySelect_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySelect_;
		static IntPtr id_getQuerySession;
		static IntPtr id_setQuerySession_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QuerySession_;
		static IntPtr id_getQueryTarget;
		static IntPtr id_setQueryTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_QueryTarget_;
		static IntPtr id_getSelectAction;
		static IntPtr id_setSelectAction_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectAction_;
		static IntPtr id_getSelectTarget;
		static IntPtr id_setSelectTarget_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_SelectTarget_;
		static IntPtr id_getTransponderReceivedDelegate;
		static IntPtr id_setTransponderReceivedDelegate_Lcom_uk_cynenia_rfid_asciiprotocol_responders_ITransponderReceivedDelegate_;
		static IntPtr id_getWriteMode;
		static IntPtr id_setWriteMode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_WriteMode_;
	}
}
