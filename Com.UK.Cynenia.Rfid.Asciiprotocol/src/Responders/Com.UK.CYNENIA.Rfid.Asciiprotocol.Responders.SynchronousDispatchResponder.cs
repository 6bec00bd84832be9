/*
 * Lets C# code drive a Java responder object through JNI. Each member looks up its Java method ID
 * once, keeps it in a static field, and then calls that method on the Java object referenced by
 * Handle. All responder state lives in the Java object, and the C# wrapper holds only the
 * reference. ProcessReceivedLine hands a line and a flag to Java and returns Java's boolean
 * result. IsResponseFinished and ClearLastResponse read and reset the Java-side state, and
 * SynchronousCommandResponder gets or replaces the inner IAsciiCommandResponder that the Java
 * object holds.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Responders
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='SynchronousDispatchResponder']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/SynchronousDispatchResponder", DoNotGenerateAcw=true)]
	public class SynchronousDispatchResponder : global::Java.Lang.Object, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder {
		/// <summary>
		/// Zero until first use; it is passed by ref so FindClass can store the class reference it
		/// finds and reuse it on later calls.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/SynchronousDispatchResponder", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper corresponds to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The C# type paired with ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SynchronousDispatchResponder); }
		}

		/// <summary>
		/// Wraps an existing Java reference without creating a new Java object; transfer says
		/// whether this wrapper takes ownership of that reference.
		/// </summary>
		protected SynchronousDispatchResponder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached method ID of the Java no-argument constructor; zero means it has not been looked
		/// up yet.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='SynchronousDispatchResponder']/constructor[@name='SynchronousDispatchResponder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SynchronousDispatchResponder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java object is already attached, so creating another would replace it.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// A C# subclass needs a Java object of its own registered type, so it is created
				// by type and signature instead of with this class's cached constructor ID.
				if (GetType () != typeof (SynchronousDispatchResponder)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The ID is looked up once, and later constructions reuse it.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// StartCreateInstance allocates the Java object and FinishCreateInstance runs its
				// constructor; TransferLocalRef hands the new local reference to this wrapper.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_isResponseFinished;
		public unsafe bool IsResponseFinished {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='SynchronousDispatchResponder']/method[@name='isResponseFinished' and count(parameter)=0]"
			[Register ("isResponseFinished", "()Z", "GetIsResponseFinishedHandler")]
			get {
				// Same lazy lookup as the constructor: a zero ID triggers one GetMethodID call,
				// then the cached ID is used.
				if (id_isResponseFinished == IntPtr.Zero)
					id_isResponseFinished = JNIEnv.GetMethodID (class_ref, "isResponseFinished", "()Z");
				return JNIEnv.CallBooleanMethod  (Handle, id_isResponseFinished);
			}
		}

		/// <summary>
		/// The getter and setter have separate IDs because they are distinct Java methods with
		/// different signatures.
		/// </summary>
		static IntPtr id_getSynchronousCommandResponder;
		static IntPtr id_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_;
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder SynchronousCommandResponder {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='SynchronousDispatchResponder']/method[@name='getSynchronousCommandResponder' and count(parameter)=0]"
			[Register ("getSynchronousCommandResponder", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;", "GetGetSynchronousCommandResponderHandler")]
			get {
				if (id_getSynchronousCommandResponder == IntPtr.Zero)
					id_getSynchronousCommandResponder = JNIEnv.GetMethodID (class_ref, "getSynchronousCommandResponder", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;");
				// GetObject wraps the returned Java reference as an IAsciiCommandResponder and
				// takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder> (JNIEnv.CallObjectMethod  (Handle, id_getSynchronousCommandResponder), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='SynchronousDispatchResponder']/method[@name='setSynchronousCommandResponder' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.responders.IAsciiCommandResponder']]"
			[Register ("setSynchronousCommandResponder", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;)V", "GetSetSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_Handler")]
			set {
				if (id_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_ == IntPtr.Zero)
					id_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_ = JNIEnv.GetMethodID (class_ref, "setSynchronousCommandResponder", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;)V");
				// value is passed to Java as a JValue built from the C# wrapper.
				JNIEnv.CallVoidMethod (Handle, id_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_, new JValue (value));
			}
		}

		static IntPtr id_clearLastResponse;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='SynchronousDispatchResponder']/method[@name='clearLastResponse' and count(parameter)=0]"
		[Register ("clearLastResponse", "()V", "")]
		public unsafe void ClearLastResponse ()
		{
			try {
				// Lazy method-ID lookup, then a void call with no arguments on the Java object.
				if (id_clearLastResponse == IntPtr.Zero)
					id_clearLastResponse = JNIEnv.GetMethodID (class_ref, "clearLastResponse", "()V");
				JNIEnv.CallVoidMethod  (Handle, id_clearLastResponse);
			} finally {
			}
		}

		static IntPtr id_processReceivedLine_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='SynchronousDispatchResponder']/method[@name='processReceivedLine' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("processReceivedLine", "(Ljava/lang/String;Z)Z", "")]
		public unsafe bool ProcessReceivedLine (string p0, bool p1)
		{
			// The ID is cached under a name that spells out the parameter signature (String,
			// boolean) and the boolean return.
			if (id_processReceivedLine_Ljava_lang_String_Z == IntPtr.Zero)
				id_processReceivedLine_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "processReceivedLine", "(Ljava/lang/String;Z)Z");
			// The C# string is copied into a Java string local reference, because JNI calls take
			// Java references, not C# strings.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_processReceivedLine_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1));
			// The Java string is released only after the call has returned, since Java reads it
			// during the call; skipping this would leave local references piling up.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}
}
