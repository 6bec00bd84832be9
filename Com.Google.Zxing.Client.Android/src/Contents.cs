/*
 * Holds key and type names as string constants and reads four Java string arrays on demand.
 * NoteKey, UrlKey and the nested Type constants are compile-time constants, while EmailKeys,
 * EmailTypeKeys, PhoneKeys and PhoneTypeKeys each fetch a Java static field and convert it into a
 * managed list at the moment of access. Neither Contents nor Type has a public constructor, so
 * both serve only as holders of static values.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Google.Zxing.Client.Android
{
	[global::Android.Runtime.Register ("com/google/zxing/client/android/Contents", DoNotGenerateAcw=true)]
	public sealed class Contents : global::Java.Lang.Object {

		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/Contents", typeof (Contents));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used only by the runtime to wrap an existing Java object.
		/// </summary>
		internal Contents (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Both key constants hold their own names as their values.
		/// </summary>
		[global::Android.Runtime.Register ("NOTE_KEY")]
		public const string NoteKey = (string) "NOTE_KEY";
		[global::Android.Runtime.Register ("URL_KEY")]
		public const string UrlKey = (string) "URL_KEY";

		/// <summary>
		/// Each access reads the Java static String[] field and converts it through
		/// JavaArray&lt;string&gt;.FromJniHandle, which takes over the local reference; keep the
		/// returned list if it is needed repeatedly, since every read costs a JNI call.
		/// </summary>
		[global::Android.Runtime.Register ("EMAIL_KEYS")]
		public static IList<string> EmailKeys {
			get {
				return global::Android.Runtime.JavaArray<string>.FromJniHandle (_members.StaticFields.GetObjectValue ("EMAIL_KEYS.[Ljava/lang/String;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Read on demand in the same way as EmailKeys, from the EMAIL_TYPE_KEYS field.
		/// </summary>
		[global::Android.Runtime.Register ("EMAIL_TYPE_KEYS")]
		public static IList<string> EmailTypeKeys {
			get {
				return global::Android.Runtime.JavaArray<string>.FromJniHandle (_members.StaticFields.GetObjectValue ("EMAIL_TYPE_KEYS.[Ljava/lang/String;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Read on demand in the same way as EmailKeys, from the PHONE_KEYS field.
		/// </summary>
		[global::Android.Runtime.Register ("PHONE_KEYS")]
		public static IList<string> PhoneKeys {
			get {
				return global::Android.Runtime.JavaArray<string>.FromJniHandle (_members.StaticFields.GetObjectValue ("PHONE_KEYS.[Ljava/lang/String;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Read on demand in the same way as EmailKeys, from the PHONE_TYPE_KEYS field.
		/// </summary>
		[global::Android.Runtime.Register ("PHONE_TYPE_KEYS")]
		public static IList<string> PhoneTypeKeys {
			get {
				return global::Android.Runtime.JavaArray<string>.FromJniHandle (_members.StaticFields.GetObjectValue ("PHONE_TYPE_KEYS.[Ljava/lang/String;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("com/google/zxing/client/android/Contents$Type", DoNotGenerateAcw=true)]
		public sealed class Type : global::Java.Lang.Object {

			/// <summary>
			/// Has its own table because the nested Java class is a separate class from the outer
			/// one.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/zxing/client/android/Contents$Type", typeof (Type));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal Type (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Registered name and value differ here: the Java field is CONTACT but its value is
			/// CONTACT_TYPE, and every constant below follows the same pattern, so anything
			/// matching received data must compare against the value, not the field name.
			/// </summary>
			[global::Android.Runtime.Register ("CONTACT")]
			public const string Contact = (string) "CONTACT_TYPE";
			[global::Android.Runtime.Register ("EMAIL")]
			public const string Email = (string) "EMAIL_TYPE";
			[global::Android.Runtime.Register ("LOCATION")]
			public const string Location = (string) "LOCATION_TYPE";
			[global::Android.Runtime.Register ("PHONE")]
			public const string Phone = (string) "PHONE_TYPE";
			[global::Android.Runtime.Register ("SMS")]
			public const string Sms = (string) "SMS_TYPE";
			[global::Android.Runtime.Register ("TEXT")]
			public const string Text = (string) "TEXT_TYPE";
		}
	}
}
