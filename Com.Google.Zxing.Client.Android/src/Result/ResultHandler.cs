namespace Com.Google.Zxing.Client.Android.Result
{
	/// <summary>
	/// Base of the handlers for one kind of decoded barcode content (address book, calendar,
	/// e-mail, geo, ISBN, product): a title, a number of buttons, their texts and what a press
	/// does. Each subclass answers these from its own Java class.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/zxing/client/android/result/ResultHandler", DoNotGenerateAcw=true)]
	public abstract class ResultHandler : global::Java.Lang.Object {
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/result/ResultHandler", typeof (ResultHandler));

		internal static global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected ResultHandler (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public abstract int ButtonCount { get; }

		public abstract int DisplayTitle { get; }

		public abstract int GetButtonText (int p0);

		public abstract void HandleButtonPress (int p0);
	}
}
