/*
 * Exposes the Java Constants class to managed code. The two locale properties read and write
 * static Java fields through JNI, caching each field ID on first use. The barcode escape character
 * is a compile-time constant, so reading it never calls into Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

using Com.UK.Cynenia.Rfid.Asciiprotocol.Commands;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol
{
	/// <summary>
	/// Constants.
	/// </summary>
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/Constants", DoNotGenerateAcw=true)]
	public class Constants : global::Java.Lang.Object {

		/// <summary>
		/// Field IDs for the two static locale fields, zero until the first get or set of each
		/// property.
		/// </summary>
		static IntPtr COMMAND_LOCALE_jfieldId;
		static IntPtr ERROR_LOCALE_jfieldId;
		internal static IntPtr java_class_handle;

		/// <summary>
		/// The command locale.
		/// </summary>
		[Register ("COMMAND_LOCALE")]
		public static global::Java.Util.Locale CommandLocale {
			get {
				if (COMMAND_LOCALE_jfieldId == IntPtr.Zero)
					COMMAND_LOCALE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMMAND_LOCALE", "Ljava/util/Locale;");
				// GetStaticObjectField returns a local reference, which TransferLocalRef hands to
				// the wrapper so it is released; a null field yields null.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, COMMAND_LOCALE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Locale> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (COMMAND_LOCALE_jfieldId == IntPtr.Zero)
					COMMAND_LOCALE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COMMAND_LOCALE", "Ljava/util/Locale;");
				// The value is turned into a temporary local reference (a null value gives a zero
				// handle, which sets the field to null). The Java field keeps its own reference
				// after SetStaticField, so the local one is deleted at once to keep the local
				// reference table from filling up.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, COMMAND_LOCALE_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// The error locale.
		/// </summary>
		[Register ("ERROR_LOCALE")]
		public static global::Java.Util.Locale ErrorLocale {
			get {
				if (ERROR_LOCALE_jfieldId == IntPtr.Zero)
					ERROR_LOCALE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_LOCALE", "Ljava/util/Locale;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_LOCALE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Locale> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ERROR_LOCALE_jfieldId == IntPtr.Zero)
					ERROR_LOCALE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_LOCALE", "Ljava/util/Locale;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, ERROR_LOCALE_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Resolves the Java class once and keeps the handle in java_class_handle for both field
		/// lookups and construction.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/Constants", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Constants); }
		}

		static IntPtr id_ctor;
		/// <summary>
		/// Wraps an existing Java Constants object; transfer decides who releases javaReference.
		/// </summary>
		protected Constants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Constructor.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public Constants () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means Java created the object first, so no new instance
			// is made.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass is created through its own registered Java type so Java calls
			// reach its overrides.
			if (GetType () != typeof (Constants)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// Only an exact Constants instance resolves and caches the no-argument Java
			// constructor here.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");

			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);

			// FinishCreateInstance must come after SetHandle, because it runs the constructor on
			// the object that Handle now refers to.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// The Barcode escape character.
		/// </summary>
		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol']/class[@name='Constants']/field[@name='BARCODE_ESCAPE_CHARACTER']"
		[Register ("BARCODE_ESCAPE_CHARACTER")]
		public const string BarcodeEscapeCharacter = "\u001b";
	}
}
