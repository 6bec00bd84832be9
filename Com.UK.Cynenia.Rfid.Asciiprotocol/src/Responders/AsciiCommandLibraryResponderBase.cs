using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Commands;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Parser;
using Java.IO;
using Java.Lang;
using Java.Lang.Ref;
using Java.Util;
namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Responders
{
	/// <summary>
	/// <para>Base class for IAsciiCommandResponder instances that receive LibraryResponse responses to commands, such as the AsciiSelfResponderCommandBase</para>
	/// </summary>
	/// <seealso cref="AsciiSelfResponderCommandBase" />
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiCommandLibraryResponderBase", DoNotGenerateAcw=true)]
	public abstract class AsciiCommandLibraryResponderBase : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandResponderBase {

		/// <summary>
		/// <para>Defines the ID for library internal commands</para>
		/// </summary>
		[global::Android.Runtime.Register ("LibraryCommandId")]
		public const string LibraryCommandId = "LCMD";
		/// <summary>
		/// Hides the base class handle so that this type resolves its own Java class rather than
		/// the parent's.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiCommandLibraryResponderBase", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AsciiCommandLibraryResponderBase); }
		}

		/// <summary>
		/// Used when wrapping a Java object that already exists; no Java constructor runs.
		/// </summary>
		protected AsciiCommandLibraryResponderBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiCommandLibraryResponderBase']/constructor[@name='AsciiCommandLibraryResponderBase' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		protected AsciiCommandLibraryResponderBase (string p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a subclass constructor or wrapping has already bound a Java
			// peer.
			if (Handle != IntPtr.Zero)
				return;

			// The Java string is created once and shared by both creation paths; each path deletes
			// the local reference only after FinishCreateInstance, because the constructor call
			// still needs it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Subclasses are created through their own registered Java type, so overrides defined
			// in managed code are reachable from Java.
			if (GetType () != typeof (AsciiCommandLibraryResponderBase)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
				JNIEnv.DeleteLocalRef (native_p0);
				return;
			}

			// The constructor ID for the exact base type is resolved lazily and cached for every
			// later instance.
			if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static IntPtr id_captureNonLibraryResponses;
		/// <summary>
		/// <para>Determines the behaviour when the incoming response is not directed at a library internal command.
		/// Returning false means that such responses will be processed by the next responder in the chain, despite this command being able to correctly respond to it.
		/// If true then such responses will not be processed by the next responder and this command will terminate in failing to recognise the response.</para>
		/// </summary>
		/// <returns>
		/// <para>True if this command will intercept responses that are not addressed to it</para>
		/// <para>False if this command allows such responses to be processed by the next responder in the chain.</para>
		/// </returns>
		/// <java-name>
		/// captureNonLibraryResponses
		/// </java-name>
		[global::Android.Runtime.Register ("captureNonLibraryResponses", "()Z", "")]
		public unsafe bool CaptureNonLibraryResponses ()
		{
			// The method ID is cached after the first call; every call still crosses into Java and
			// reads the current value held there.
			if (id_captureNonLibraryResponses == IntPtr.Zero)
				id_captureNonLibraryResponses = JNIEnv.GetMethodID (class_ref, "captureNonLibraryResponses", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_captureNonLibraryResponses);
		}

		/// <summary>
		/// Sets the value returned by CaptureNonLibraryResponses: true makes this command take
		/// responses meant for other commands, false passes them to the next responder.
		/// </summary>
		static IntPtr id_setCaptureNonLibraryResponses_Z;
		/// <java-name>
		/// setCaptureNonLibraryResponses
		/// </java-name>
		[global::Android.Runtime.Register ("setCaptureNonLibraryResponses", "(Z)V", "")]
		public unsafe void SetCaptureNonLibraryResponses (bool p0)
		{
			// The setter ID is resolved once; the boolean goes to Java as a JValue.
			if (id_setCaptureNonLibraryResponses_Z == IntPtr.Zero)
				id_setCaptureNonLibraryResponses_Z = JNIEnv.GetMethodID (class_ref, "setCaptureNonLibraryResponses", "(Z)V");
			JNIEnv.CallVoidMethod (Handle, id_setCaptureNonLibraryResponses_Z, new JValue (p0));
		}

	}
}
