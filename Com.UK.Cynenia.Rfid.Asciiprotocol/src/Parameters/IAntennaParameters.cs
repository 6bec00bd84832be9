/*
 * Binds a Java interface with one integer property, OutputPower, so that C# and Java code can each
 * call the other's implementation. IAntennaParameters ties the property's getter and setter to
 * Java getOutputPower and setOutputPower. IAntennaParametersInvoker wraps a Java object that
 * implements the interface. It checks the object's type, keeps a global reference to its concrete
 * class, and resolves method IDs on first use. For calls coming from Java, the handler factories
 * named in the Register attributes return delegates to the n_ methods, which find the managed
 * object and read or write OutputPower.
 */
using System;

using Android.Runtime;

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='IAntennaParameters']"
	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/IAntennaParameters", "", "Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParametersInvoker")]
	public partial interface IAntennaParameters : IJavaObject {
		int OutputPower {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='IAntennaParameters']/method[@name='getOutputPower' and count(parameter)=0]"
			[Register ("getOutputPower", "()I", "GetGetOutputPowerHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParametersInvoker, Asciiprotocol")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.uk.cynenia.rfid.asciiprotocol.parameters']/interface[@name='IAntennaParameters']/method[@name='setOutputPower' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setOutputPower", "(I)V", "GetSetOutputPower_IHandler:Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParametersInvoker, Asciiprotocol")] set;
		}

	} // Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParameters

	[Register ("com/uk/cynenia/rfid/asciiprotocol/parameters/IAntennaParameters", DoNotGenerateAcw=true)]
	internal class IAntennaParametersInvoker : Java.Lang.Object, IAntennaParameters {

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/uk/cynenia/rfid/asciiprotocol/parameters/IAntennaParameters");

		/// <summary>
		/// Global reference to the wrapped object's concrete class. This instance owns it and
		/// releases it in Dispose, and every method ID is resolved against it.
		/// </summary>
		IntPtr class_ref;

		public static IAntennaParameters GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IAntennaParameters> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// This runs as the base constructor's argument, so a handle of the wrong Java type
			// throws InvalidCastException before any wrapper state is built.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.uk.cynenia.rfid.asciiprotocol.parameters.IAntennaParameters"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing the field after deletion makes a second Dispose skip DeleteGlobalRef rather
			// than free the same reference twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAntennaParametersInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global one, and the local copy is freed so the local
			// reference table does not grow.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}


		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (IAntennaParametersInvoker); }
		}


		static Delegate cb_getOutputPower;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is built once and kept in the static field, so later registrations reuse
		/// the same instance.
		/// </summary>
		static Delegate GetGetOutputPowerHandler ()
		{
			if (cb_getOutputPower == null)
				cb_getOutputPower = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOutputPower);
			return cb_getOutputPower;
		}

		static int n_GetOutputPower (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because native__this belongs to the Java caller; the managed
			// implementer is looked up without taking ownership of that reference.
			Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParameters __this = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OutputPower;
		}
#pragma warning restore 0169

		static Delegate cb_setOutputPower_I;
#pragma warning disable 0169
		static Delegate GetSetOutputPower_IHandler ()
		{
			if (cb_setOutputPower_I == null)
				cb_setOutputPower_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOutputPower_I);
			return cb_setOutputPower_I;
		}

		static void n_SetOutputPower_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParameters __this = Java.Lang.Object.GetObject<Com.UK.Cynenia.Rfid.Asciiprotocol.Parameters.IAntennaParameters> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OutputPower = p0;
		}
#pragma warning restore 0169

		IntPtr id_getOutputPower;
		IntPtr id_setOutputPower_I;
		public int OutputPower {
			get {
				// The method ID is fetched from class_ref on first access and kept per instance,
				// because each invoker may wrap a different concrete Java class.
				if (id_getOutputPower == IntPtr.Zero)
					id_getOutputPower = JNIEnv.GetMethodID (class_ref, "getOutputPower", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getOutputPower);
			}
			set {
				if (id_setOutputPower_I == IntPtr.Zero)
					id_setOutputPower_I = JNIEnv.GetMethodID (class_ref, "setOutputPower", "(I)V");
				// The int is wrapped in a JValue so it matches the single int parameter of the
				// (I)V signature.
				JNIEnv.CallVoidMethod (Handle, id_setOutputPower_I, new JValue (value));
			}
		}

	}

}
