/*
 * Wraps an abstract Java base class for commands that handle their own responses. It exposes the
 * maximum synchronous wait time and the responder used for synchronous operation as properties.
 * Each accessor looks up its Java method ID once, caches it in a static field, and then calls the
 * matching Java getter or setter on the object in Handle. Both values therefore live in the Java
 * object, not in managed fields. AbortCommand derives from this class, and the string constructor
 * creates a new Java peer when none exists.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.UK.Cynenia.Rfid.Asciiprotocol;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Commands;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Device;
using Com.UK.Cynenia.Rfid.Asciiprotocol.Responders;
using Java.IO;
using Java.Lang;
using Java.Util;
namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Responders
{
	/// <summary>
	/// <para>Base class for IAsciiCommand instances that handle their own response data and are optionally capable of synchronous operation.</para>
	/// </summary>
	/// <remarks>
	/// <para>Instances of this class provide responses in the form of an IAsciiCommandResponder.</para>
	/// </remarks>
	/// <seealso cref="IAsciiCommandResponder" />
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiSelfResponderCommandBase", DoNotGenerateAcw=true)]
	public abstract class AsciiSelfResponderCommandBase : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.AsciiCommandLibraryResponderBase, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Commands.IAsciiCommand {

		/// <summary>
		/// This is a separate cache from the one in the base classes; the new modifier hides
		/// theirs, so lookups made here use this class's own Java name.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/AsciiSelfResponderCommandBase", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports this class's Java class and managed type to the binding runtime for this level
		/// of the hierarchy.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AsciiSelfResponderCommandBase); }
		}

		/// <summary>
		/// Used when a Java object already exists and only needs a managed wrapper; no new Java
		/// instance is made.
		/// </summary>
		protected AsciiSelfResponderCommandBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiSelfResponderCommandBase']/constructor[@name='AsciiSelfResponderCommandBase' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		protected AsciiSelfResponderCommandBase (string p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Handle already set means the peer exists, so nothing is created and no string is
			// allocated.
			if (Handle != IntPtr.Zero)
				return;

			// Copies the managed string into a new Java string held by a local reference, which is
			// deleted on both paths below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// For managed subclasses, the instance is created from the subclass's runtime type, so
			// that type's Java class is constructed instead of this abstract one.
			if (GetType () != typeof (AsciiSelfResponderCommandBase)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
				// Deletes the local string reference only after FinishCreateInstance has passed it
				// to the Java constructor.
				JNIEnv.DeleteLocalRef (native_p0);
				return;
			}

			// Looks up the (String) constructor ID once and shares it across all instances of this
			// exact type.
			if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)),
					JniHandleOwnership.TransferLocalRef);
			// The Java constructor receives the same string reference that was used to allocate
			// the object.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
			// Frees the temporary Java string; the constructed object does not depend on this
			// local reference.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// One cached method ID per Java accessor, each filled on its first use.
		/// </summary>
		static IntPtr id_getMaxSynchronousWaitTime;
		static IntPtr id_setMaxSynchronousWaitTime_D;
		static IntPtr id_getSynchronousCommandResponder;
		static IntPtr id_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_;
		/// <summary>
		/// Reads and writes a double held by the Java object; the wrapper stores no copy, so every
		/// read crosses into Java.
		/// </summary>
		public double MaxSynchronousWaitTime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiSelfResponderCommandBase']/method[@name='getMaxSynchronousWaitTime' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getMaxSynchronousWaitTime", "()D", "GetGetMaxSynchronousWaitTimeHandler")]
			get {
				// The getter's method ID is resolved from this class's Java class on the first
				// read.
				if (id_getMaxSynchronousWaitTime == IntPtr.Zero)
					id_getMaxSynchronousWaitTime = JNIEnv.GetMethodID (class_ref, "getMaxSynchronousWaitTime", "()D");
				// Calls the Java getter and returns its double result unchanged.
				return JNIEnv.CallDoubleMethod (Handle, id_getMaxSynchronousWaitTime);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiSelfResponderCommandBase']/method[@name='setMaxSynchronousWaitTime' and count(parameter)=1 and parameter[1][@type='double']]"
			[global::Android.Runtime.Register ("setMaxSynchronousWaitTime", "(D)V", "GetSetMaxSynchronousWaitTime_DHandler")]
			set {
				if (id_setMaxSynchronousWaitTime_D == IntPtr.Zero)
					id_setMaxSynchronousWaitTime_D = JNIEnv.GetMethodID (class_ref, "setMaxSynchronousWaitTime", "(D)V");
				// JValue carries the double into the Java setter unchanged.
				JNIEnv.CallVoidMethod (Handle, id_setMaxSynchronousWaitTime_D, new JValue (value));
			}
		}

		/// <summary>
		/// Gets or sets the responder used for synchronous operation, typed as the
		/// IAsciiCommandResponder interface.
		/// </summary>
		public global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder SynchronousCommandResponder {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiSelfResponderCommandBase']/method[@name='getSynchronousCommandResponder' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSynchronousCommandResponder", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;", "GetGetSynchronousCommandResponderHandler")]
			get {
				if (id_getSynchronousCommandResponder == IntPtr.Zero)
					id_getSynchronousCommandResponder = JNIEnv.GetMethodID (class_ref, "getSynchronousCommandResponder", "()Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;");
				// The Java result is wrapped as an IAsciiCommandResponder, and the wrapper takes
				// over the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Responders.IAsciiCommandResponder> (JNIEnv.CallObjectMethod (Handle, id_getSynchronousCommandResponder), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='AsciiSelfResponderCommandBase']/method[@name='setSynchronousCommandResponder' and count(parameter)=1 and parameter[1][@type='com.uk.cynenia.rfid.asciiprotocol.responders.IAsciiCommandResponder']]"
			[global::Android.Runtime.Register ("setSynchronousCommandResponder", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;)V", "GetSetSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_Handler")]
			set {
				if (id_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_ == IntPtr.Zero)
					id_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_ = JNIEnv.GetMethodID (class_ref, "setSynchronousCommandResponder", "(Lcom/uk/cynenia/rfid/asciiprotocol/responders/IAsciiCommandResponder;)V");
				// The managed responder is passed to Java through JValue, which gives the Java
				// setter the object behind it.
				JNIEnv.CallVoidMethod (Handle, id_setSynchronousCommandResponder_Lcom_uk_cynenia_rfid_asciiprotocol_responders_IAsciiCommandResponder_, new JValue (value));
			}
		}

	}
}
