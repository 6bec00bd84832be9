/*
 * Binds the Java class com/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction for C# through
 * JNI, using the same pattern as SelectTarget. Static properties map one to one onto the Java
 * class's static fields: reading one fetches the field's current object, and assigning one
 * overwrites the field for all Java and C# code in the process. Parse and GetValues forward to
 * static Java methods. Field IDs, method IDs and the class handle are each looked up lazily and
 * cached in statics, and class_ref is the single way every member reaches the class.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;


namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations {
	[global::Android.Runtime.Register ("com/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction", DoNotGenerateAcw=true)]
	public class SwitchAction : global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.EnumerationBase {
		
		/// <summary>
		/// Every read asks JNI for the field's current value; nothing is cached except the field
		/// ID.
		/// </summary>
		[Register ("BARCODE")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction Barcode {
			get {
				// Zero marks an ID that has not been looked up yet; the getter and the setter
				// share this cached ID.
				if (BARCODE_jfieldId == IntPtr.Zero)
					BARCODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BARCODE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BARCODE_jfieldId);
				// The wrapper takes ownership of the local reference returned by
				// GetStaticObjectField, and a null field comes back as null.
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (BARCODE_jfieldId == IntPtr.Zero)
					BARCODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BARCODE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				// A null value becomes a zero handle, so assigning null stores Java null in the
				// field.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, BARCODE_jfieldId, local_value);
				// The Java field now holds its own reference, so the temporary local reference is
				// released.
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// Cached JNI field ID for BARCODE, zero until first used.
		/// </summary>
		internal static IntPtr BARCODE_jfieldId;
		
		/// <summary>
		/// INVENTORY, NO_CHANGE and OFF repeat the BARCODE pattern, each with its own field ID.
		/// </summary>
		[Register ("INVENTORY")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction Inventory {
			get {
				if (INVENTORY_jfieldId == IntPtr.Zero)
					INVENTORY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVENTORY", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INVENTORY_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (INVENTORY_jfieldId == IntPtr.Zero)
					INVENTORY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INVENTORY", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, INVENTORY_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		internal static IntPtr INVENTORY_jfieldId;
		
		[Register ("NO_CHANGE")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction NoChange {
			get {
				if (NO_CHANGE_jfieldId == IntPtr.Zero)
					NO_CHANGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_CHANGE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NO_CHANGE_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (NO_CHANGE_jfieldId == IntPtr.Zero)
					NO_CHANGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NO_CHANGE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, NO_CHANGE_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		internal static IntPtr NO_CHANGE_jfieldId;
		
		[Register ("OFF")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction Off {
			get {
				if (OFF_jfieldId == IntPtr.Zero)
					OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFF", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OFF_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (OFF_jfieldId == IntPtr.Zero)
					OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFF", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, OFF_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		internal static IntPtr OFF_jfieldId;
		
		[Register ("PRIVATE_VALUES")]
		public static global::System.Collections.Generic.IList<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction> PrivateValues {
			// PRIVATE_VALUES has an array descriptor, so it is read and written through JavaArray
			// instead of a single object wrapper.
			get {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PRIVATE_VALUES_jfieldId);
				// Wraps the Java array as a list of SwitchAction wrappers, which takes over the
				// local array reference.
				return JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (PRIVATE_VALUES_jfieldId == IntPtr.Zero)
					PRIVATE_VALUES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PRIVATE_VALUES", "[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				// The list is converted into a local Java array handle, stored, then released.
				IntPtr local_value = JavaArray<global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, PRIVATE_VALUES_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		/// <summary>
		/// Field ID shared by the PrivateValues getter and setter.
		/// </summary>
		internal static IntPtr PRIVATE_VALUES_jfieldId;
		
		/// <summary>
		/// READ, USER and WRITE follow the same pattern; a wrong name or descriptor string only
		/// affects the property that holds it.
		/// </summary>
		[Register ("READ")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction Read {
			get {
				if (READ_jfieldId == IntPtr.Zero)
					READ_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "READ", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, READ_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (READ_jfieldId == IntPtr.Zero)
					READ_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "READ", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, READ_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		internal static IntPtr READ_jfieldId;
		
		[Register ("USER")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction User {
			get {
				if (USER_jfieldId == IntPtr.Zero)
					USER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USER", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USER_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (USER_jfieldId == IntPtr.Zero)
					USER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USER", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, USER_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		internal static IntPtr USER_jfieldId;
		
		[Register ("WRITE")]
		public static global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction Write {
			get {
				if (WRITE_jfieldId == IntPtr.Zero)
					WRITE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WRITE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, WRITE_jfieldId);
				return global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (WRITE_jfieldId == IntPtr.Zero)
					WRITE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WRITE", "Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, WRITE_jfieldId, local_value);
				JNIEnv.DeleteLocalRef (local_value);
			}
		}
		
		internal static IntPtr WRITE_jfieldId;
		/// <summary>
		/// Class handle cached by JNIEnv.FindClass the first time class_ref is read.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// id_Parse_Ljava_lang_String_ holds the Parse method ID; class_ref looks the class up by
		/// name only while java_class_handle is still zero and returns the cached handle after
		/// that.
		/// </summary>
		static IntPtr id_Parse_Ljava_lang_String_;		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// Gives the Java.Lang.Object machinery the Java class handle for SwitchAction.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		/// <summary>
		/// Gives the managed type that matches ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SwitchAction); }
		}
		
		/// <summary>
		/// Wraps an existing Java SwitchAction reference; transfer decides whether the wrapper
		/// takes ownership, and no Java object is created.
		/// </summary>
		protected SwitchAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// Cached method ID for getValues, zero until GetValues first runs.
		/// </summary>
		static IntPtr id_getValues;
		
		[Register ("Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction Parse (string p0)
		{
			// The method ID is looked up once, with a descriptor for one String argument returning
			// SwitchAction.
			if (id_Parse_Ljava_lang_String_ == IntPtr.Zero)
				id_Parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "Parse", "(Ljava/lang/String;)Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
			// Creates a local Java string from p0; null gives a null handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The returned local reference passes to the wrapper, and a null result comes back as
			// null.
			global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction __ret = global::Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction> (JNIEnv.CallStaticObjectMethod  (class_ref, id_Parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The string reference is released only after the Java call has returned.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}
		
		[Register ("getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;", "")]
		public static unsafe global::Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction[] GetValues ()
		{
			if (id_getValues == IntPtr.Zero)
				id_getValues = JNIEnv.GetStaticMethodID (class_ref, "getValues", "()[Lcom/uk/cynenia/rfid/asciiprotocol/enumerations/SwitchAction;");
			// Copies the Java array into a new SwitchAction[] and frees the local array reference,
			// so each call returns a separate array whose changes stay on the C# side.
			return (Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_getValues), JniHandleOwnership.TransferLocalRef, typeof (Com.UK.Cynenia.Rfid.Asciiprotocol.Enumerations.SwitchAction));
		}
	}
}
