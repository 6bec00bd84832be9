/*
 * Exposes a Java record of one transponder result to C#: an EPC string, Integer values for index,
 * PC, CRC and RSSI, a timestamp, access and backscatter error codes, read and TID byte arrays,
 * kill and lock flags, and a count of words written. One constructor builds a fresh Java object
 * from thirteen values. The other builds an empty one. Every property or method reads its value
 * back by calling a Java getter through a method ID that is looked up once and cached in a static
 * field. The C# object stores none of these values itself, only the Handle of the Java object.
 * WordsWritten is a plain int, paired with the NoWordsWritten constant of -1.
 */
using System;
using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Responders
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']"
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/responders/TransponderData", DoNotGenerateAcw=true)]
	public class TransponderData : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class reference, filled by FindClass on first use through the ref parameter.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/responders/TransponderData", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class this wrapper binds to the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The C# type matched with ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TransponderData); }
		}

		/// <summary>
		/// Wraps an already existing Java reference, with transfer deciding whether this wrapper
		/// owns it.
		/// </summary>
		protected TransponderData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the thirteen-argument Java constructor; the field name spells out its JNI
		/// signature, and zero means not yet looked up.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_Integer_Ljava_lang_String_Ljava_lang_Integer_ZZLjava_lang_Integer_arrayBLjava_lang_Integer_Ljava_util_Date_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TransponderAccessErrorCode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TransponderBackscatterErrorCode_arrayBI;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/constructor[@name='TransponderData' and count(parameter)=13 and parameter[1][@type='java.lang.Integer'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Integer'] and parameter[4][@type='boolean'] and parameter[5][@type='boolean'] and parameter[6][@type='java.lang.Integer'] and parameter[7][@type='byte[]'] and parameter[8][@type='java.lang.Integer'] and parameter[9][@type='java.util.Date'] and parameter[10][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TransponderAccessErrorCode'] and parameter[11][@type='com.uk.cynenia.rfid.asciiprotocol.enumerations.TransponderBackscatterErrorCode'] and parameter[12][@type='byte[]'] and parameter[13][@type='int']]"
		[Register (".ctor", "(Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/Integer;ZZLjava/lang/Integer;[BLjava/lang/Integer;Ljava/util/Date;Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;[BI)V", "")]
		public unsafe TransponderData (global::Java.Lang.Integer p0, string p1, global::Java.Lang.Integer p2, bool p3, bool p4, global::Java.Lang.Integer p5, byte[] p6, global::Java.Lang.Integer p7, global::Java.Util.Date p8, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode p9, global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode p10, byte[] p11, int p12) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java object is already attached, so no new one is built.
			if (Handle != IntPtr.Zero)
				return;

			// Only the string and the two byte arrays need converting into Java local references.
			// The Integer, Date and enum arguments are already Java objects, and the bools and int
			// are primitives that JValue carries directly.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p6 = JNIEnv.NewArray (p6);
			IntPtr native_p11 = JNIEnv.NewArray (p11);
			// The conversions happen before the branch, so both creation paths share the same
			// three local references.
			try {
				// A C# subclass must get a Java object of its own registered type, so creation
				// goes by GetType() and the signature string rather than by this class's cached
				// ID.
				if (GetType () != typeof (TransponderData)) {
					// The same thirteen JValues, in the same order, must go to both
					// StartCreateInstance and FinishCreateInstance; the order must match the
					// signature string exactly, or Java will read the arguments as the wrong
					// types.
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/Integer;ZZLjava/lang/Integer;[BLjava/lang/Integer;Ljava/util/Date;Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;[BI)V", new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (native_p6), new JValue (p7), new JValue (p8), new JValue (p9), new JValue (p10), new JValue (native_p11), new JValue (p12)), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/Integer;ZZLjava/lang/Integer;[BLjava/lang/Integer;Ljava/util/Date;Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;[BI)V", new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (native_p6), new JValue (p7), new JValue (p8), new JValue (p9), new JValue (p10), new JValue (native_p11), new JValue (p12));
					// The Java string is no longer needed once the constructor has run, so its
					// local reference is released.
					JNIEnv.DeleteLocalRef (native_p1);
					// When p6 is non-null, the Java array's contents are copied back into the
					// caller's C# array, so it reflects whatever the Java constructor left in it,
					// and the local reference is then freed.
					if (p6 != null) {
						JNIEnv.CopyArray (native_p6, p6);
						JNIEnv.DeleteLocalRef (native_p6);
					}
					// Same copy-back and release for the second byte array, p11.
					if (p11 != null) {
						JNIEnv.CopyArray (native_p11, p11);
						JNIEnv.DeleteLocalRef (native_p11);
					}
					// Returning here skips the base-class path below, which would otherwise build
					// a second Java object.
					return;
				}

				// First construction of this exact type looks up the thirteen-argument constructor
				// ID once, and later constructions reuse it.
				if (id_ctor_Ljava_lang_Integer_Ljava_lang_String_Ljava_lang_Integer_ZZLjava_lang_Integer_arrayBLjava_lang_Integer_Ljava_util_Date_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TransponderAccessErrorCode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TransponderBackscatterErrorCode_arrayBI == IntPtr.Zero)
					id_ctor_Ljava_lang_Integer_Ljava_lang_String_Ljava_lang_Integer_ZZLjava_lang_Integer_arrayBLjava_lang_Integer_Ljava_util_Date_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TransponderAccessErrorCode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TransponderBackscatterErrorCode_arrayBI = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/Integer;Ljava/lang/String;Ljava/lang/Integer;ZZLjava/lang/Integer;[BLjava/lang/Integer;Ljava/util/Date;Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;[BI)V");
				// Allocation and the constructor run are split into Start and Finish calls, with
				// TransferLocalRef giving the new reference to this wrapper.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_Integer_Ljava_lang_String_Ljava_lang_Integer_ZZLjava_lang_Integer_arrayBLjava_lang_Integer_Ljava_util_Date_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TransponderAccessErrorCode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TransponderBackscatterErrorCode_arrayBI, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (native_p6), new JValue (p7), new JValue (p8), new JValue (p9), new JValue (p10), new JValue (native_p11), new JValue (p12)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_Integer_Ljava_lang_String_Ljava_lang_Integer_ZZLjava_lang_Integer_arrayBLjava_lang_Integer_Ljava_util_Date_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TransponderAccessErrorCode_Lcom_uk_cynenia_rfid_asciiprotocol_enumerations_TransponderBackscatterErrorCode_arrayBI, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (native_p6), new JValue (p7), new JValue (p8), new JValue (p9), new JValue (p10), new JValue (native_p11), new JValue (p12));
				// Cleanup mirrors the subclass path: the string is released and each non-null
				// array is copied back and freed.
				JNIEnv.DeleteLocalRef (native_p1);
				if (p6 != null) {
					JNIEnv.CopyArray (native_p6, p6);
					JNIEnv.DeleteLocalRef (native_p6);
				}
				if (p11 != null) {
					JNIEnv.CopyArray (native_p11, p11);
					JNIEnv.DeleteLocalRef (native_p11);
				}
			} finally {
			}
		}

		/// <summary>
		/// Cached ID of the no-argument Java constructor, separate from the thirteen-argument one
		/// because the signatures differ.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/constructor[@name='TransponderData' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe TransponderData () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skip creation when a Java object is already attached.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// The subclass path creates a Java object of the subclass's registered type.
				if (GetType () != typeof (TransponderData)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Lazy lookup of the empty constructor's ID, then allocation and construction in
				// two steps, as above.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Each getter below follows one pattern: look up the ID on first use, call the Java
		/// getter, and convert the returned reference.
		/// </summary>
		static IntPtr id_getAccessErrorCode;
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode AccessErrorCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/method[@name='getAccessErrorCode' and count(parameter)=0]"
			[Register ("getAccessErrorCode", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;", "GetGetAccessErrorCodeHandler")]
			get {
				if (id_getAccessErrorCode == IntPtr.Zero)
					id_getAccessErrorCode = JNIEnv.GetMethodID (class_ref, "getAccessErrorCode", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderAccessErrorCode;");
				// GetObject wraps the Java enum object in its C# binding type and takes ownership
				// of the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderAccessErrorCode> (JNIEnv.CallObjectMethod  (Handle, id_getAccessErrorCode), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getBackscatterErrorCode;
		public unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode BackscatterErrorCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/method[@name='getBackscatterErrorCode' and count(parameter)=0]"
			[Register ("getBackscatterErrorCode", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;", "GetGetBackscatterErrorCodeHandler")]
			get {
				if (id_getBackscatterErrorCode == IntPtr.Zero)
					id_getBackscatterErrorCode = JNIEnv.GetMethodID (class_ref, "getBackscatterErrorCode", "()Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/TransponderBackscatterErrorCode;");
				// Same conversion for the backscatter error code enum object.
				return global::Java.Lang.Object.GetObject<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.TransponderBackscatterErrorCode> (JNIEnv.CallObjectMethod  (Handle, id_getBackscatterErrorCode), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getCrc;
		/// <summary>
		/// Typed as Java Integer rather than int, so the Java side can return a null reference
		/// instead of a number; Index, Pc and Rssi are the same.
		/// </summary>
		public unsafe global::Java.Lang.Integer Crc {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/method[@name='getCrc' and count(parameter)=0]"
			[Register ("getCrc", "()Ljava/lang/Integer;", "GetGetCrcHandler")]
			get {
				if (id_getCrc == IntPtr.Zero)
					id_getCrc = JNIEnv.GetMethodID (class_ref, "getCrc", "()Ljava/lang/Integer;");
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod  (Handle, id_getCrc), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getEpc;
		public unsafe string Epc {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/method[@name='getEpc' and count(parameter)=0]"
			[Register ("getEpc", "()Ljava/lang/String;", "GetGetEpcHandler")]
			get {
				if (id_getEpc == IntPtr.Zero)
					id_getEpc = JNIEnv.GetMethodID (class_ref, "getEpc", "()Ljava/lang/String;");
				// GetString turns the returned Java string into a C# string, and TransferLocalRef
				// lets it release the local reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getEpc), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getIndex;
		public unsafe global::Java.Lang.Integer Index {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/method[@name='getIndex' and count(parameter)=0]"
			[Register ("getIndex", "()Ljava/lang/Integer;", "GetGetIndexHandler")]
			get {
				if (id_getIndex == IntPtr.Zero)
					id_getIndex = JNIEnv.GetMethodID (class_ref, "getIndex", "()Ljava/lang/Integer;");
				// Returns the Java Integer wrapper object, not a C# int; callers must unwrap it
				// themselves.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod  (Handle, id_getIndex), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getPc;
		public unsafe global::Java.Lang.Integer Pc {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/method[@name='getPc' and count(parameter)=0]"
			[Register ("getPc", "()Ljava/lang/Integer;", "GetGetPcHandler")]
			get {
				if (id_getPc == IntPtr.Zero)
					id_getPc = JNIEnv.GetMethodID (class_ref, "getPc", "()Ljava/lang/Integer;");
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod  (Handle, id_getPc), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getRssi;
		public unsafe global::Java.Lang.Integer Rssi {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/method[@name='getRssi' and count(parameter)=0]"
			[Register ("getRssi", "()Ljava/lang/Integer;", "GetGetRssiHandler")]
			get {
				if (id_getRssi == IntPtr.Zero)
					id_getRssi = JNIEnv.GetMethodID (class_ref, "getRssi", "()Ljava/lang/Integer;");
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod  (Handle, id_getRssi), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getTimestamp;
		public unsafe global::Java.Util.Date Timestamp {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/method[@name='getTimestamp' and count(parameter)=0]"
			[Register ("getTimestamp", "()Ljava/util/Date;", "GetGetTimestampHandler")]
			get {
				if (id_getTimestamp == IntPtr.Zero)
					id_getTimestamp = JNIEnv.GetMethodID (class_ref, "getTimestamp", "()Ljava/util/Date;");
				// The timestamp comes back as a Java Date wrapper, not a C# DateTime.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_getTimestamp), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getWordsWritten;
		/// <summary>
		/// A primitive int with no null case; the NoWordsWritten constant of -1 exists as the value
		/// for that situation.
		/// </summary>
		public unsafe int WordsWritten {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/method[@name='getWordsWritten' and count(parameter)=0]"
			[Register ("getWordsWritten", "()I", "GetGetWordsWrittenHandler")]
			get {
				if (id_getWordsWritten == IntPtr.Zero)
					id_getWordsWritten = JNIEnv.GetMethodID (class_ref, "getWordsWritten", "()I");
				// CallIntMethod returns the Java int directly, with no reference to manage.
				return JNIEnv.CallIntMethod  (Handle, id_getWordsWritten);
			}
		}

		static IntPtr id_didKill;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/method[@name='didKill' and count(parameter)=0]"
		[Register ("didKill", "()Z", "")]
		public unsafe bool DidKill ()
		{
			// Returns the Java method's boolean as is; DidLock below works the same way.
			if (id_didKill == IntPtr.Zero)
				id_didKill = JNIEnv.GetMethodID (class_ref, "didKill", "()Z");
			return JNIEnv.CallBooleanMethod  (Handle, id_didKill);
		}

		static IntPtr id_didLock;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/method[@name='didLock' and count(parameter)=0]"
		[Register ("didLock", "()Z", "")]
		public unsafe bool DidLock ()
		{
			if (id_didLock == IntPtr.Zero)
				id_didLock = JNIEnv.GetMethodID (class_ref, "didLock", "()Z");
			return JNIEnv.CallBooleanMethod  (Handle, id_didLock);
		}

		static IntPtr id_getReadData;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/method[@name='getReadData' and count(parameter)=0]"
		[Register ("getReadData", "()[B", "")]
		public unsafe byte[] GetReadData ()
		{
			// The byte-array getters also cache their IDs lazily.
			if (id_getReadData == IntPtr.Zero)
				id_getReadData = JNIEnv.GetMethodID (class_ref, "getReadData", "()[B");
			// GetArray copies the Java byte array into a new C# byte[] and releases the local
			// reference, so changing the returned array does not touch the Java object's data.
			return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getReadData), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		static IntPtr id_getTidData;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/method[@name='getTidData' and count(parameter)=0]"
		[Register ("getTidData", "()[B", "")]
		public unsafe byte[] GetTidData ()
		{
			if (id_getTidData == IntPtr.Zero)
				id_getTidData = JNIEnv.GetMethodID (class_ref, "getTidData", "()[B");
			// Same copy-out as GetReadData, for the TID bytes.
			return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getTidData), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.responders']/class[@name='TransponderData']/field[@name='NO_WORDS_WRITTEN']"
		[Register ("NO_WORDS_WRITTEN")]
		public const int NoWordsWritten = (int) -1;
	}
}
