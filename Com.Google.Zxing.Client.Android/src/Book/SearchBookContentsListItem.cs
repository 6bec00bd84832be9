/*
 * Wraps a Java LinearLayout subclass as a C# peer. It can be attached to an existing Java view, or
 * created from C# through the two-argument (Context, AttributeSet) constructor, which is the form
 * Android uses when inflating a view from layout XML.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Java.Interop;

namespace Com.Google.Zxing.Client.Android.Book
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.google.zxing.client.android.book']/class[@name='SearchBookContentsListItem']"
    [global::Android.Runtime.Register("com/google/zxing/client/android/book/SearchBookContentsListItem", DoNotGenerateAcw = true)]
    public sealed class SearchBookContentsListItem : global::Android.Widget.LinearLayout
    {
        /// <summary>
        /// Per-class JNI cache; it resolves the Java class and finds the constructor by its
        /// signature string.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/google/zxing/client/android/book/SearchBookContentsListItem", typeof(SearchBookContentsListItem));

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
        /// Wraps an existing Java view reference; transfer decides whether this peer takes
        /// ownership of it.
        /// </summary>
        internal SearchBookContentsListItem(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.zxing.client.android.book']/class[@name='SearchBookContentsListItem']/constructor[@name='SearchBookContentsListItem' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
        [global::Android.Runtime.Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public unsafe SearchBookContentsListItem(global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Already bound to a Java object, so no new Java view is made.
            if (Handle != IntPtr.Zero)
                return;

            // Both arguments share one stack buffer in constructor-parameter order. A null Context
            // or attribute set becomes a null JNI reference and is not checked on this side.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
            __args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
            // The same __args buffer goes to both StartCreateInstance and FinishCreateInstance,
            // since the constructor arguments are needed to finish building the Java view;
            // SetHandle must come between the two.
            var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;Landroid/util/AttributeSet;)V", GetType(), __args);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
        }

    }
}
