/*
 * Gives C# static access to a Java clipboard helper: reading text, testing for text, and writing
 * text with two different argument orders. Each Java method has a raw overload taking or returning
 * ICharSequence that does the JNI marshaling. The write and read methods also have string
 * overloads that convert to or from a Java string and delegate to the raw one. Text arguments
 * become local JNI references deleted in finally blocks, and a Context is passed by handle, with
 * null sent as a null reference.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Java.Interop;
using Java.Lang;
using Java.Util.Regex;
using J = Java.Lang;

namespace Com.Google.Zxing.Client.Android.Clipboard
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.google.zxing.client.android.clipboard']/class[@name='ClipboardInterface']"
    [global::Android.Runtime.Register("com/google/zxing/client/android/clipboard/ClipboardInterface", DoNotGenerateAcw = true)]
    public sealed class ClipboardInterface : Java.Lang.Object
    {
        /// <summary>
        /// Static cache resolving the Java class and its static methods by "name.signature"
        /// strings.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/google/zxing/client/android/clipboard/ClipboardInterface", typeof(ClipboardInterface));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java reference; every useful member here is static, so instances are
        /// not needed.
        /// </summary>
        internal ClipboardInterface(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }


        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.clipboard']/class[@name='ClipboardInterface']/method[@name='getText' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [global::Android.Runtime.Register("getText", "(Landroid/content/Context;)Ljava/lang/CharSequence;", "")]
        public static unsafe global::Java.Lang.ICharSequence GetTextFormatted(global::Android.Content.Context context)
        {
            // Returns the Java CharSequence as-is, keeping any styling spans; GetText below is the
            // plain-string form.
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
            // Static call: a null Context becomes a null reference, and a null Java result yields
            // null.
            return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence>(_members.StaticMethods.InvokeObjectMethod("getText.(Landroid/content/Context;)Ljava/lang/CharSequence;", __args).Handle, JniHandleOwnership.TransferLocalRef);
        }

        public static string GetText(global::Android.Content.Context context)
        {
            // The ?. returns null when Java gives back no text instead of throwing; otherwise
            // ToString flattens the CharSequence into a plain string without spans.
            return GetTextFormatted(context)?.ToString();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.clipboard']/class[@name='ClipboardInterface']/method[@name='hasText' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [global::Android.Runtime.Register("hasText", "(Landroid/content/Context;)Z", "")]
        public static unsafe bool HasText(global::Android.Content.Context context)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
            // The Java boolean is returned directly; nothing is cached between calls.
            return _members.StaticMethods.InvokeBooleanMethod("hasText.(Landroid/content/Context;)Z", __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.clipboard']/class[@name='ClipboardInterface']/method[@name='putText' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.CharSequence']]"
        [global::Android.Runtime.Register("putText", "(Landroid/content/Context;Ljava/lang/CharSequence;)V", "")]
        public static unsafe void PutText(global::Android.Content.Context context, global::Java.Lang.ICharSequence text)
        {
            // ToLocalJniHandle makes a local reference for the text that this method owns; the
            // finally block deletes it even when the Java call throws.
            IntPtr native_text = CharSequence.ToLocalJniHandle(text);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                // Context comes first, then the text, matching the (Context, CharSequence) order
                // of putText.
                __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                __args[1] = new JniArgumentValue(native_text);
                _members.StaticMethods.InvokeVoidMethod("putText.(Landroid/content/Context;Ljava/lang/CharSequence;)V", __args);
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_text);
            }
        }

        public static void PutText(global::Android.Content.Context context, string text)
        {
            // A null string is passed through as null. Otherwise the text is wrapped in a
            // temporary Java.Lang.String, which is disposed right after the call so its Java
            // reference is released without waiting for collection.
            var value = text == null ? null : new Java.Lang.String(text);
            PutText(context, value);
            value?.Dispose();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.zxing.client.android.clipboard']/class[@name='ClipboardInterface']/method[@name='setText' and count(parameter)=2 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='android.content.Context']]"
        [global::Android.Runtime.Register("setText", "(Ljava/lang/CharSequence;Landroid/content/Context;)V", "")]
        public static unsafe void SetText(global::Java.Lang.ICharSequence text, global::Android.Content.Context context)
        {
            // Same marshaling as PutText but text first, matching the (CharSequence, Context)
            // order of the Java setText.
            IntPtr native_text = CharSequence.ToLocalJniHandle(text);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_text);
                __args[1] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object)context).Handle);
                _members.StaticMethods.InvokeVoidMethod("setText.(Ljava/lang/CharSequence;Landroid/content/Context;)V", __args);
            }
            finally
            {
                // Deleted in finally, so the local reference is freed even if setText throws.
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_text);
            }
        }

        public static void SetText(string text, global::Android.Content.Context context)
        {
            // Same null pass-through and temporary-wrapper disposal as the string PutText
            // overload, with arguments in setText's order.
            var value = text == null ? null : new Java.Lang.String(text);
            SetText(value, context);
            value?.Dispose();
        }
    }
}
