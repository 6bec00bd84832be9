/*
 * Exposes a set of static Java methods to managed code. Each method takes an
 * android.content.Context and returns an int, and the methods are grouped into nested peer classes
 * that mirror the Java class R2 and its nested classes, such as R2$array, R2$color and R2$string.
 * Each peer class holds one static JniPeerMembers in _members, bound to its own Java class name,
 * and all of its properties, constructors and static methods go through it. A static call packs
 * the Context's JNI handle, or a JNI null, into a one-slot argument buffer. It then finds the Java
 * method by a name-plus-signature key and returns the Java int unchanged.
 */
using Android.Runtime;

namespace Com.Google.Zxing.Client.Android
{
    /// <summary>
    /// Register binds R2 to its JNI class name. DoNotGenerateAcw = true tells the Android build not
    /// to emit a Java callable wrapper for this type, so the Java class has to exist already in the
    /// app's Java code; if it does not, lookups through _members fail at run time. The class is
    /// sealed, so no managed subclass can exist, and the threshold properties below rely on that.
    /// </summary>
    [global::Android.Runtime.Register("com/google/zxing/client/android/R2", DoNotGenerateAcw = true)]
    public sealed class R2 : global::Java.Lang.Object
    {
        /// <summary>
        /// The new modifier hides the class_ref inherited from Java.Lang.Object, so code in this
        /// type gets R2's own JNI class handle. The handle is read from _members' JniPeerType and
        /// belongs to _members, so callers must not delete it.
        /// </summary>
        internal static new global::System.IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Points the Java.Lang.Object base at R2's _members, so member lookups made through the
        /// base resolve against R2 rather than against java.lang.Object.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType are what binding code compares the runtime type with
        /// when it chooses between virtual and non-virtual Java dispatch. R2 is sealed, so
        /// GetType() always equals ThresholdType and the two never diverge.
        /// </summary>
        protected override global::System.IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returns the managed type that _members was built with, typeof(R2), which is the value
        /// the threshold comparison expects.
        /// </summary>
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps a Java reference that already exists instead of creating a new Java object. The
        /// transfer value says whether this peer takes over the reference (for example
        /// TransferLocalRef) or leaves the caller owning it (DoNotTransfer). The runtime uses this
        /// form when a Java R2 reference crosses into managed code and needs a peer.
        /// </summary>
        internal R2(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java R2 instance through its no-argument constructor, whose JNI signature
        /// is "()V". The base call passes IntPtr.Zero with DoNotTransfer, so no handle is attached
        /// yet and the body decides how to get one.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe R2() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle here means this managed object was already bound to a Java
            // instance while it was being constructed, for example when Java created the object
            // and activated this peer. In that case a second Java object must not be created, or
            // the peer would point at an object the Java side never sees.
            if (Handle != global::System.IntPtr.Zero)
                return;

            // StartCreateInstance yields a new Java object for GetType(), and SetHandle adopts it
            // with TransferLocalRef, replacing the short-lived JNI local reference with one this
            // peer owns. The handle is set before FinishCreateInstance so that the Java
            // constructor runs on an object already tied to this peer.
            var __ret = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null); SetHandle(__ret.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            // Completes construction of the object obtained above, using the same "()V" signature
            // that was given to StartCreateInstance.
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }
        /// <summary>
        /// The single JniPeerMembers shared by every R2 instance and member. It carries the JNI
        /// class name and typeof(R2), so constructor and method lookups resolve against R2. Being
        /// static readonly, it is set before first use and never replaced. It can sit after the
        /// members that read it because C# declaration order does not matter for reads made from
        /// methods and properties.
        /// </summary>
        internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/google/zxing/client/android/R2", typeof(R2));

        /// <summary>
        /// Mirrors the Java nested class R2$array, where $ is the JNI separator for a nested class.
        /// Like the other nested peers here it has no instance fields; its useful surface is static
        /// methods that forward a Context to Java and return an int. Its name hides System.Array
        /// for code inside R2, so that code has to qualify the system type.
        /// </summary>
        [global::Android.Runtime.Register("com/google/zxing/client/android/R2$array", DoNotGenerateAcw = true)]
        public sealed class Array : global::Java.Lang.Object
        {
            /// <summary>
            /// Same pattern as R2.class_ref, but it returns the handle of R2$array taken from this
            /// class's own _members.
            /// </summary>
            internal static new global::System.IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns Array._members, not R2._members. Mixing them up would send every lookup to
            /// the wrong Java class.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            /// <summary>
            /// The JNI handle of R2$array, used as the threshold class in dispatch decisions.
            /// </summary>
            protected override global::System.IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns typeof(Array) as recorded in _members. Because Array is sealed, GetType()
            /// never differs from it.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Activation constructor for an existing R2$array reference. Who owns javaReference
            /// afterwards follows transfer.
            /// </summary>
            internal Array(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Uses the same creation sequence as R2(): it returns early if already bound,
            /// otherwise it allocates the Java object, adopts the local reference, and then
            /// finishes construction with "()V".
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe Array() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != global::System.IntPtr.Zero)
                    return;

                var __ret = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null); SetHandle(__ret.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Calls the Java static method country_codes(Context) on R2$array and returns its int.
            /// The managed name capitalises the first letter of the Java name, while Register keeps
            /// the exact Java spelling that the JNI lookup uses.
            /// </summary>
            [global::Android.Runtime.Register("country_codes", "(Landroid/content/Context;)I", "")]
            public static unsafe int Country_codes(global::Android.Content.Context p0)
            {
                // The key joins the Java method name and its JNI signature with a dot.
                // "(Landroid/content/Context;)" means a single android.content.Context parameter
                // and the trailing "I" means a Java int return. The type is written
                // global::System.String because the nested class R2.String would otherwise be
                // found first, and a const cannot have that type.
                const global::System.String __id = "country_codes.(Landroid/content/Context;)I";
                unsafe
                {
                    // There is one JniArgumentValue slot per Java parameter, so the count of 1
                    // matches the single Context in the signature. stackalloc keeps the buffer on
                    // the stack until the method returns, which covers the synchronous call.
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    // A null Context becomes IntPtr.Zero, which JNI reads as a null reference, and
                    // what country_codes does with null is decided on the Java side. Otherwise the
                    // Context's existing JNI handle is passed without creating a new reference.
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    // Looks up country_codes by __id among R2$array's static methods and calls it.
                    // Because the key is a string, a mismatch shows up only here, at run time. An
                    // exception thrown in Java comes back as a managed exception from this call.
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    // A Java int maps one to one onto a C# int, so the value needs no conversion
                    // or range check.
                    return __rm;
                }
            }

            /// <summary>
            /// Forwards to the Java static method preferences_front_light_options(Context) on
            /// R2$array. The argument packing and int return are the same as in Country_codes.
            /// </summary>
            [global::Android.Runtime.Register("preferences_front_light_options", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_front_light_options(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_front_light_options.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    // The cast to Java.Lang.Object only reaches the Handle property; it does not
                    // copy or convert the Context.
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Forwards to preferences_front_light_values(Context) on R2$array. Each call crosses
            /// JNI again, because nothing here caches the returned int.
            /// </summary>
            [global::Android.Runtime.Register("preferences_front_light_values", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_front_light_values(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_front_light_values.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }
            /// <summary>
            /// Binds this peer to R2$array. The class name must match the Java nested class
            /// exactly, including the $ separator, or every static call above fails to resolve.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/google/zxing/client/android/R2$array", typeof(Array));
        }

        /// <summary>
        /// Mirrors the Java nested class R2$attr. Unlike its siblings it declares no static
        /// methods, so it offers only the peer plumbing and construction.
        /// </summary>
        [global::Android.Runtime.Register("com/google/zxing/client/android/R2$attr", DoNotGenerateAcw = true)]
        public sealed class Attr : global::Java.Lang.Object
        {
            /// <summary>
            /// Returns the JNI handle of R2$attr from Attr._members.
            /// </summary>
            internal static new global::System.IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Exposes Attr's own _members so that lookups made through the base target R2$attr.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            /// <summary>
            /// The R2$attr class handle used as the threshold class.
            /// </summary>
            protected override global::System.IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns typeof(Attr); since Attr is sealed, the runtime type always matches.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Wraps an existing R2$attr reference, taking or leaving ownership as transfer
            /// specifies.
            /// </summary>
            internal Attr(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a Java R2$attr through "()V", using the same three-step sequence as R2().
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe Attr() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
            {
                // Skips creation when a handle is already attached, which avoids binding this peer
                // to a second Java object.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                // Adopts the new object's local reference before the constructor step runs, so the
                // Java object is already linked to this peer.
                var __ret = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null); SetHandle(__ret.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                // Finishes construction on the object adopted above.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            /// <summary>
            /// The only JniPeerMembers for R2$attr. No static method uses it here, but the
            /// properties and constructor do.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/google/zxing/client/android/R2$attr", typeof(Attr));
        }

        /// <summary>
        /// Mirrors the Java nested class R2$color. Each static method calls a same-named Java
        /// static method (Context) returning int. Contents_text and Result_text also exist in the
        /// String peer; the calls do not collide because each class resolves names through its own
        /// _members.
        /// </summary>
        [global::Android.Runtime.Register("com/google/zxing/client/android/R2$color", DoNotGenerateAcw = true)]
        public sealed class Color : global::Java.Lang.Object
        {
            /// <summary>
            /// Returns the JNI handle of R2$color from Color._members.
            /// </summary>
            internal static new global::System.IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns Color._members, so lookups made through the base go to R2$color.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            /// <summary>
            /// Uses the R2$color class handle as the dispatch threshold.
            /// </summary>
            protected override global::System.IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns typeof(Color); the class is sealed, so no subtype can differ from it.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Activation constructor for an existing R2$color reference; ownership follows
            /// transfer.
            /// </summary>
            internal Color(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Builds a new Java R2$color using the same early-return, adopt-handle and finish
            /// sequence as the other peers.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe Color() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
            {
                // A handle that is already set means Java-side activation has bound this object,
                // so nothing more is created.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                // SetHandle with TransferLocalRef makes the peer own the reference that
                // StartCreateInstance returned.
                var __ret = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null); SetHandle(__ret.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                // Runs the "()V" constructor step last, after the handle is in place.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Calls contents_text(Context) on R2$color. The same key in String.Contents_text
            /// reaches a different Java method, because __id is resolved against the class bound in
            /// the calling peer's _members. For example, Color.Contents_text resolves
            /// "contents_text.(Landroid/content/Context;)I" on R2$color and String.Contents_text
            /// resolves it on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("contents_text", "(Landroid/content/Context;)I", "")]
            public static unsafe int Contents_text(global::Android.Content.Context p0)
            {
                const global::System.String __id = "contents_text.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Forwards to encode_view(Context) on R2$color and returns the Java int as is.
            /// </summary>
            [global::Android.Runtime.Register("encode_view", "(Landroid/content/Context;)I", "")]
            public static unsafe int Encode_view(global::Android.Content.Context p0)
            {
                const global::System.String __id = "encode_view.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Forwards to possible_result_points(Context) on R2$color. A null Context is sent to
            /// Java as a null reference rather than rejected here.
            /// </summary>
            [global::Android.Runtime.Register("possible_result_points", "(Landroid/content/Context;)I", "")]
            public static unsafe int Possible_result_points(global::Android.Content.Context p0)
            {
                const global::System.String __id = "possible_result_points.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Forwards to result_minor_text(Context) on R2$color. The key must match the Java
            /// method's name and signature character for character.
            /// </summary>
            [global::Android.Runtime.Register("result_minor_text", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_minor_text(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_minor_text.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Forwards to result_points(Context) on R2$color. The buffer holds exactly one
            /// argument, matching the one-parameter signature.
            /// </summary>
            [global::Android.Runtime.Register("result_points", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_points(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_points.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls result_text(Context) on R2$color. String.Result_text uses an identical key but
            /// is bound to R2$string, so the two are separate Java methods.
            /// </summary>
            [global::Android.Runtime.Register("result_text", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_text(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_text.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Forwards to result_view(Context) on R2$color. A Java exception raised by the callee
            /// surfaces from InvokeInt32Method.
            /// </summary>
            [global::Android.Runtime.Register("result_view", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_view(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_view.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Forwards to status_text(Context) on R2$color and passes the Java int straight back.
            /// </summary>
            [global::Android.Runtime.Register("status_text", "(Landroid/content/Context;)I", "")]
            public static unsafe int Status_text(global::Android.Content.Context p0)
            {
                const global::System.String __id = "status_text.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Forwards to transparent(Context) on R2$color. Only the first letter differs between
            /// the managed name and the Java name in Register.
            /// </summary>
            [global::Android.Runtime.Register("transparent", "(Landroid/content/Context;)I", "")]
            public static unsafe int Transparent(global::Android.Content.Context p0)
            {
                const global::System.String __id = "transparent.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Forwards to viewfinder_laser(Context) on R2$color. Nothing is cached, so each call
            /// is a fresh JNI invocation.
            /// </summary>
            [global::Android.Runtime.Register("viewfinder_laser", "(Landroid/content/Context;)I", "")]
            public static unsafe int Viewfinder_laser(global::Android.Content.Context p0)
            {
                const global::System.String __id = "viewfinder_laser.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Forwards to viewfinder_mask(Context) on R2$color, the last static method in this
            /// peer.
            /// </summary>
            [global::Android.Runtime.Register("viewfinder_mask", "(Landroid/content/Context;)I", "")]
            public static unsafe int Viewfinder_mask(global::Android.Content.Context p0)
            {
                const global::System.String __id = "viewfinder_mask.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }
            /// <summary>
            /// Binds Color's lookups to R2$color. Changing this name would redirect all eleven
            /// static calls above.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/google/zxing/client/android/R2$color", typeof(Color));
        }

        /// <summary>
        /// Mirrors the Java nested class R2$dimen, with two static methods that forward a Context
        /// and return the Java int.
        /// </summary>
        [global::Android.Runtime.Register("com/google/zxing/client/android/R2$dimen", DoNotGenerateAcw = true)]
        public sealed class Dimen : global::Java.Lang.Object
        {
            /// <summary>
            /// Returns the JNI handle of R2$dimen held by Dimen._members.
            /// </summary>
            internal static new global::System.IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns Dimen._members so that base lookups target R2$dimen.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            /// <summary>
            /// The threshold class is R2$dimen itself.
            /// </summary>
            protected override global::System.IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns typeof(Dimen), which GetType() always equals because the class is sealed.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Wraps an existing R2$dimen reference; transfer decides ownership.
            /// </summary>
            internal Dimen(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a Java R2$dimen through its no-argument constructor.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe Dimen() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
            {
                // Returns early when the peer is already bound, so no duplicate Java object is
                // made.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                // The new object is allocated for GetType() and its local reference is adopted
                // right away.
                var __ret = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null); SetHandle(__ret.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                // Completes construction once the handle is attached.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Calls half_padding(Context) on R2$dimen. The result is an int exactly as Java
            /// returned it; any unit it carries is defined on the Java side.
            /// </summary>
            [global::Android.Runtime.Register("half_padding", "(Landroid/content/Context;)I", "")]
            public static unsafe int Half_padding(global::Android.Content.Context p0)
            {
                const global::System.String __id = "half_padding.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls standard_padding(Context) on R2$dimen and returns the Java int unchanged.
            /// </summary>
            [global::Android.Runtime.Register("standard_padding", "(Landroid/content/Context;)I", "")]
            public static unsafe int Standard_padding(global::Android.Content.Context p0)
            {
                const global::System.String __id = "standard_padding.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }
            /// <summary>
            /// Binds Dimen to R2$dimen for both static calls and instance construction.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/google/zxing/client/android/R2$dimen", typeof(Dimen));
        }

        /// <summary>
        /// Mirrors the Java nested class R2$drawable and exposes two static int-returning methods
        /// taking a Context.
        /// </summary>
        [global::Android.Runtime.Register("com/google/zxing/client/android/R2$drawable", DoNotGenerateAcw = true)]
        public sealed class Drawable : global::Java.Lang.Object
        {
            /// <summary>
            /// Returns the JNI handle of R2$drawable from Drawable._members.
            /// </summary>
            internal static new global::System.IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns Drawable._members so base-class lookups target R2$drawable.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            /// <summary>
            /// The R2$drawable handle, used as the threshold class.
            /// </summary>
            protected override global::System.IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns typeof(Drawable); the class is sealed, so the threshold check never sees a
            /// subtype.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Activation constructor used when an R2$drawable reference enters managed code.
            /// </summary>
            internal Drawable(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a new Java R2$drawable with the shared three-step construction.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe Drawable() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
            {
                // Leaves an already-bound peer alone.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                // Adopts the freshly created object's local reference as this peer's handle.
                var __ret = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null); SetHandle(__ret.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                // Finishes the "()V" construction on that object.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Calls launcher_icon(Context) on R2$drawable. A null Context is sent to Java as
            /// IntPtr.Zero.
            /// </summary>
            [global::Android.Runtime.Register("launcher_icon", "(Landroid/content/Context;)I", "")]
            public static unsafe int Launcher_icon(global::Android.Content.Context p0)
            {
                const global::System.String __id = "launcher_icon.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls share_via_barcode(Context) on R2$drawable. The key is built from the Java name
            /// in Register, not from the managed method name.
            /// </summary>
            [global::Android.Runtime.Register("share_via_barcode", "(Landroid/content/Context;)I", "")]
            public static unsafe int Share_via_barcode(global::Android.Content.Context p0)
            {
                const global::System.String __id = "share_via_barcode.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }
            /// <summary>
            /// Binds Drawable to R2$drawable.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/google/zxing/client/android/R2$drawable", typeof(Drawable));
        }

        /// <summary>
        /// Mirrors the Java nested class R2$layout, with ten static Context-to-int methods. Capture
        /// and Encode have twins in the Menu peer; each pair resolves against a different Java
        /// class.
        /// </summary>
        [global::Android.Runtime.Register("com/google/zxing/client/android/R2$layout", DoNotGenerateAcw = true)]
        public sealed class Layout : global::Java.Lang.Object
        {
            /// <summary>
            /// Returns the JNI handle of R2$layout from Layout._members.
            /// </summary>
            internal static new global::System.IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns Layout._members so that base lookups target R2$layout.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            /// <summary>
            /// The R2$layout class handle, used as the threshold class.
            /// </summary>
            protected override global::System.IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns typeof(Layout), which matches GetType() because Layout is sealed.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Wraps an existing R2$layout reference, owning it or not according to transfer.
            /// </summary>
            internal Layout(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a Java R2$layout through "()V".
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe Layout() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
            {
                // An attached handle means the peer is already bound, so creation stops here.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                // Allocates the Java object and takes ownership of its local reference before the
                // constructor step.
                var __ret = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null); SetHandle(__ret.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor on the adopted object.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Calls app_picker_list_item(Context) on R2$layout and returns the Java int.
            /// </summary>
            [global::Android.Runtime.Register("app_picker_list_item", "(Landroid/content/Context;)I", "")]
            public static unsafe int App_picker_list_item(global::Android.Content.Context p0)
            {
                const global::System.String __id = "app_picker_list_item.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls bookmark_picker_list_item(Context) on R2$layout. It has the same shape as
            /// every method here: one argument slot, one int result.
            /// </summary>
            [global::Android.Runtime.Register("bookmark_picker_list_item", "(Landroid/content/Context;)I", "")]
            public static unsafe int Bookmark_picker_list_item(global::Android.Content.Context p0)
            {
                const global::System.String __id = "bookmark_picker_list_item.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls capture(Context) on R2$layout. Menu.Capture sends the identical key
            /// "capture.(Landroid/content/Context;)I" to R2$menu instead, so the two can return
            /// different values.
            /// </summary>
            [global::Android.Runtime.Register("capture", "(Landroid/content/Context;)I", "")]
            public static unsafe int Capture(global::Android.Content.Context p0)
            {
                const global::System.String __id = "capture.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls encode(Context) on R2$layout. It is distinct from Menu.Encode, which uses the
            /// same key but is bound to R2$menu.
            /// </summary>
            [global::Android.Runtime.Register("encode", "(Landroid/content/Context;)I", "")]
            public static unsafe int Encode(global::Android.Content.Context p0)
            {
                const global::System.String __id = "encode.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls help(Context) on R2$layout and returns the Java int unchanged.
            /// </summary>
            [global::Android.Runtime.Register("help", "(Landroid/content/Context;)I", "")]
            public static unsafe int Help(global::Android.Content.Context p0)
            {
                const global::System.String __id = "help.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls history_list_item(Context) on R2$layout. It is unrelated to Menu.History
            /// despite the shared word.
            /// </summary>
            [global::Android.Runtime.Register("history_list_item", "(Landroid/content/Context;)I", "")]
            public static unsafe int History_list_item(global::Android.Content.Context p0)
            {
                const global::System.String __id = "history_list_item.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls search_book_contents(Context) on R2$layout.
            /// </summary>
            [global::Android.Runtime.Register("search_book_contents", "(Landroid/content/Context;)I", "")]
            public static unsafe int Search_book_contents(global::Android.Content.Context p0)
            {
                const global::System.String __id = "search_book_contents.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls search_book_contents_header(Context) on R2$layout. The key differs from the
            /// previous method only by its suffix, so both strings must stay exact.
            /// </summary>
            [global::Android.Runtime.Register("search_book_contents_header", "(Landroid/content/Context;)I", "")]
            public static unsafe int Search_book_contents_header(global::Android.Content.Context p0)
            {
                const global::System.String __id = "search_book_contents_header.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls search_book_contents_list_item(Context) on R2$layout.
            /// </summary>
            [global::Android.Runtime.Register("search_book_contents_list_item", "(Landroid/content/Context;)I", "")]
            public static unsafe int Search_book_contents_list_item(global::Android.Content.Context p0)
            {
                const global::System.String __id = "search_book_contents_list_item.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls share(Context) on R2$layout, the last method bound to this class.
            /// </summary>
            [global::Android.Runtime.Register("share", "(Landroid/content/Context;)I", "")]
            public static unsafe int Share(global::Android.Content.Context p0)
            {
                const global::System.String __id = "share.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }
            /// <summary>
            /// Binds Layout to R2$layout for all ten static calls.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/google/zxing/client/android/R2$layout", typeof(Layout));
        }

        /// <summary>
        /// Mirrors the Java nested class R2$menu. Its three methods share Java names with methods
        /// elsewhere (capture, encode) or resemble them (history), but they resolve only against
        /// R2$menu. The name Menu also hides nothing in String: the String peer's Menu_* methods
        /// are separate members.
        /// </summary>
        [global::Android.Runtime.Register("com/google/zxing/client/android/R2$menu", DoNotGenerateAcw = true)]
        public sealed class Menu : global::Java.Lang.Object
        {
            /// <summary>
            /// Returns the JNI handle of R2$menu from Menu._members.
            /// </summary>
            internal static new global::System.IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns Menu._members so base lookups target R2$menu.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            /// <summary>
            /// The R2$menu handle used as the threshold class.
            /// </summary>
            protected override global::System.IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns typeof(Menu); the class is sealed, so no subtype can reach the threshold
            /// check.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Activation constructor for an existing R2$menu reference.
            /// </summary>
            internal Menu(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a Java R2$menu with the shared construction sequence.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe Menu() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
            {
                // Returns early if the peer already holds a Java object.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                // Takes ownership of the new object's local reference.
                var __ret = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null); SetHandle(__ret.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                // Runs the "()V" constructor step on the adopted object.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Calls capture(Context) on R2$menu. It has the same key as Layout.Capture but a
            /// different target class.
            /// </summary>
            [global::Android.Runtime.Register("capture", "(Landroid/content/Context;)I", "")]
            public static unsafe int Capture(global::Android.Content.Context p0)
            {
                const global::System.String __id = "capture.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls encode(Context) on R2$menu. The pairing with Layout.Encode works only because
            /// each peer owns a separate _members.
            /// </summary>
            [global::Android.Runtime.Register("encode", "(Landroid/content/Context;)I", "")]
            public static unsafe int Encode(global::Android.Content.Context p0)
            {
                const global::System.String __id = "encode.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls history(Context) on R2$menu and returns the Java int.
            /// </summary>
            [global::Android.Runtime.Register("history", "(Landroid/content/Context;)I", "")]
            public static unsafe int History(global::Android.Content.Context p0)
            {
                const global::System.String __id = "history.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }
            /// <summary>
            /// Binds Menu to R2$menu.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/google/zxing/client/android/R2$menu", typeof(Menu));
        }

        /// <summary>
        /// Mirrors the Java nested class R2$raw, which has a single static Context-to-int method.
        /// </summary>
        [global::Android.Runtime.Register("com/google/zxing/client/android/R2$raw", DoNotGenerateAcw = true)]
        public sealed class Raw : global::Java.Lang.Object
        {
            /// <summary>
            /// Returns the JNI handle of R2$raw from Raw._members.
            /// </summary>
            internal static new global::System.IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns Raw._members so that base lookups target R2$raw.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            /// <summary>
            /// The R2$raw handle used as the threshold class.
            /// </summary>
            protected override global::System.IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns typeof(Raw), which matches GetType() because Raw is sealed.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Wraps an existing R2$raw reference; transfer says who owns it.
            /// </summary>
            internal Raw(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a Java R2$raw through its no-argument constructor.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe Raw() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
            {
                // Skips creation for a peer that is already bound.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                // Adopts the local reference returned for the new object.
                var __ret = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null); SetHandle(__ret.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                // Finishes construction after the handle is set.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Calls beep(Context) on R2$raw and returns the Java int without interpreting it.
            /// </summary>
            [global::Android.Runtime.Register("beep", "(Landroid/content/Context;)I", "")]
            public static unsafe int Beep(global::Android.Content.Context p0)
            {
                const global::System.String __id = "beep.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }
            /// <summary>
            /// Binds Raw to R2$raw.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/google/zxing/client/android/R2$raw", typeof(Raw));
        }

        /// <summary>
        /// Mirrors the Java nested class R2$string and holds most of the static methods here, each
        /// forwarding a Context to a same-named Java method that returns int. Because this class is
        /// named String, any unqualified String inside R2 means this type, which is why every __id
        /// in the file is declared as global::System.String.
        /// </summary>
        [global::Android.Runtime.Register("com/google/zxing/client/android/R2$string", DoNotGenerateAcw = true)]
        public sealed class String : global::Java.Lang.Object
        {
            /// <summary>
            /// Returns the JNI handle of R2$string from String._members.
            /// </summary>
            internal static new global::System.IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns String._members so base lookups target R2$string.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            /// <summary>
            /// The R2$string handle used as the threshold class.
            /// </summary>
            protected override global::System.IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns typeof(String), this nested type, not System.String.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Activation constructor for an existing R2$string reference; ownership follows
            /// transfer.
            /// </summary>
            internal String(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a Java R2$string through "()V".
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe String() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
            {
                // Returns early if Java-side activation has already bound this peer.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                // Allocates the Java object for GetType() and adopts its local reference.
                var __ret = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null); SetHandle(__ret.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                // Runs the constructor step on the adopted object.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Calls app_name(Context) on R2$string and returns the Java int unchanged.
            /// </summary>
            [global::Android.Runtime.Register("app_name", "(Landroid/content/Context;)I", "")]
            public static unsafe int App_name(global::Android.Content.Context p0)
            {
                const global::System.String __id = "app_name.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls app_picker_name(Context) on R2$string. The managed name only capitalises the
            /// first letter of the Java name.
            /// </summary>
            [global::Android.Runtime.Register("app_picker_name", "(Landroid/content/Context;)I", "")]
            public static unsafe int App_picker_name(global::Android.Content.Context p0)
            {
                const global::System.String __id = "app_picker_name.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls bookmark_picker_name(Context) on R2$string. A null Context reaches Java as a
            /// null reference.
            /// </summary>
            [global::Android.Runtime.Register("bookmark_picker_name", "(Landroid/content/Context;)I", "")]
            public static unsafe int Bookmark_picker_name(global::Android.Content.Context p0)
            {
                const global::System.String __id = "bookmark_picker_name.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_add_calendar(Context) on R2$string. The key is matched character for
            /// character at call time.
            /// </summary>
            [global::Android.Runtime.Register("button_add_calendar", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_add_calendar(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_add_calendar.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_add_contact(Context) on R2$string and returns its int.
            /// </summary>
            [global::Android.Runtime.Register("button_add_contact", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_add_contact(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_add_contact.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_book_search(Context) on R2$string. Each call performs a new JNI
            /// invocation, with no cached result.
            /// </summary>
            [global::Android.Runtime.Register("button_book_search", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_book_search(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_book_search.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_cancel(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("button_cancel", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_cancel(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_cancel.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_custom_product_search(Context) on R2$string. The one-slot buffer
            /// matches the single Context parameter.
            /// </summary>
            [global::Android.Runtime.Register("button_custom_product_search", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_custom_product_search(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_custom_product_search.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_dial(Context) on R2$string and passes the Java int through.
            /// </summary>
            [global::Android.Runtime.Register("button_dial", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_dial(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_dial.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_email(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("button_email", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_email(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_email.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_get_directions(Context) on R2$string. A Java exception from the callee
            /// is rethrown on the managed side by the invoke.
            /// </summary>
            [global::Android.Runtime.Register("button_get_directions", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_get_directions(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_get_directions.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_mms(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("button_mms", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_mms(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_mms.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_ok(Context) on R2$string and returns the Java int.
            /// </summary>
            [global::Android.Runtime.Register("button_ok", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_ok(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_ok.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_open_browser(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("button_open_browser", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_open_browser(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_open_browser.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_product_search(Context) on R2$string. It is distinct from
            /// Button_custom_product_search, whose Java name carries the extra word.
            /// </summary>
            [global::Android.Runtime.Register("button_product_search", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_product_search(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_product_search.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_search_book_contents(Context) on R2$string. The name is close to
            /// Layout.Search_book_contents, but the two are different methods on different classes.
            /// </summary>
            [global::Android.Runtime.Register("button_search_book_contents", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_search_book_contents(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_search_book_contents.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_share_app(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("button_share_app", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_share_app(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_share_app.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_share_bookmark(Context) on R2$string and returns its int.
            /// </summary>
            [global::Android.Runtime.Register("button_share_bookmark", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_share_bookmark(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_share_bookmark.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_share_by_email(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("button_share_by_email", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_share_by_email(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_share_by_email.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_share_by_sms(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("button_share_by_sms", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_share_by_sms(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_share_by_sms.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_share_clipboard(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("button_share_clipboard", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_share_clipboard(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_share_clipboard.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_share_contact(Context) on R2$string. The Context handle is passed as
            /// is, without a new JNI reference.
            /// </summary>
            [global::Android.Runtime.Register("button_share_contact", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_share_contact(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_share_contact.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_show_map(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("button_show_map", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_show_map(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_show_map.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_sms(Context) on R2$string and returns the Java int.
            /// </summary>
            [global::Android.Runtime.Register("button_sms", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_sms(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_sms.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_web_search(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("button_web_search", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_web_search(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_web_search.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls button_wifi(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("button_wifi", "(Landroid/content/Context;)I", "")]
            public static unsafe int Button_wifi(global::Android.Content.Context p0)
            {
                const global::System.String __id = "button_wifi.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls contents_contact(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("contents_contact", "(Landroid/content/Context;)I", "")]
            public static unsafe int Contents_contact(global::Android.Content.Context p0)
            {
                const global::System.String __id = "contents_contact.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls contents_email(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("contents_email", "(Landroid/content/Context;)I", "")]
            public static unsafe int Contents_email(global::Android.Content.Context p0)
            {
                const global::System.String __id = "contents_email.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls contents_location(Context) on R2$string and returns the Java int.
            /// </summary>
            [global::Android.Runtime.Register("contents_location", "(Landroid/content/Context;)I", "")]
            public static unsafe int Contents_location(global::Android.Content.Context p0)
            {
                const global::System.String __id = "contents_location.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls contents_phone(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("contents_phone", "(Landroid/content/Context;)I", "")]
            public static unsafe int Contents_phone(global::Android.Content.Context p0)
            {
                const global::System.String __id = "contents_phone.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls contents_sms(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("contents_sms", "(Landroid/content/Context;)I", "")]
            public static unsafe int Contents_sms(global::Android.Content.Context p0)
            {
                const global::System.String __id = "contents_sms.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls contents_text(Context) on R2$string. Color.Contents_text sends the same key to
            /// R2$color, so the class that owns _members, not the key, decides which Java method
            /// runs.
            /// </summary>
            [global::Android.Runtime.Register("contents_text", "(Landroid/content/Context;)I", "")]
            public static unsafe int Contents_text(global::Android.Content.Context p0)
            {
                const global::System.String __id = "contents_text.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls history_clear_one_history_text(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("history_clear_one_history_text", "(Landroid/content/Context;)I", "")]
            public static unsafe int History_clear_one_history_text(global::Android.Content.Context p0)
            {
                const global::System.String __id = "history_clear_one_history_text.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls history_clear_text(Context) on R2$string and returns its int.
            /// </summary>
            [global::Android.Runtime.Register("history_clear_text", "(Landroid/content/Context;)I", "")]
            public static unsafe int History_clear_text(global::Android.Content.Context p0)
            {
                const global::System.String __id = "history_clear_text.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls history_email_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("history_email_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int History_email_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "history_email_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls history_empty(Context) on R2$string. A null Context is not checked here; Java
            /// receives null.
            /// </summary>
            [global::Android.Runtime.Register("history_empty", "(Landroid/content/Context;)I", "")]
            public static unsafe int History_empty(global::Android.Content.Context p0)
            {
                const global::System.String __id = "history_empty.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls history_empty_detail(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("history_empty_detail", "(Landroid/content/Context;)I", "")]
            public static unsafe int History_empty_detail(global::Android.Content.Context p0)
            {
                const global::System.String __id = "history_empty_detail.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls history_send(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("history_send", "(Landroid/content/Context;)I", "")]
            public static unsafe int History_send(global::Android.Content.Context p0)
            {
                const global::System.String __id = "history_send.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls history_title(Context) on R2$string and returns the Java int unchanged.
            /// </summary>
            [global::Android.Runtime.Register("history_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int History_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "history_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls menu_encode_mecard(Context) on R2$string. Despite the prefix, it resolves
            /// against R2$string, not the Menu peer.
            /// </summary>
            [global::Android.Runtime.Register("menu_encode_mecard", "(Landroid/content/Context;)I", "")]
            public static unsafe int Menu_encode_mecard(global::Android.Content.Context p0)
            {
                const global::System.String __id = "menu_encode_mecard.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls menu_encode_vcard(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("menu_encode_vcard", "(Landroid/content/Context;)I", "")]
            public static unsafe int Menu_encode_vcard(global::Android.Content.Context p0)
            {
                const global::System.String __id = "menu_encode_vcard.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls menu_help(Context) on R2$string. It is a different Java method from
            /// Layout.Help.
            /// </summary>
            [global::Android.Runtime.Register("menu_help", "(Landroid/content/Context;)I", "")]
            public static unsafe int Menu_help(global::Android.Content.Context p0)
            {
                const global::System.String __id = "menu_help.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls menu_history(Context) on R2$string. It is separate from Menu.History, which
            /// targets R2$menu.
            /// </summary>
            [global::Android.Runtime.Register("menu_history", "(Landroid/content/Context;)I", "")]
            public static unsafe int Menu_history(global::Android.Content.Context p0)
            {
                const global::System.String __id = "menu_history.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls menu_settings(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("menu_settings", "(Landroid/content/Context;)I", "")]
            public static unsafe int Menu_settings(global::Android.Content.Context p0)
            {
                const global::System.String __id = "menu_settings.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls menu_share(Context) on R2$string and returns the Java int.
            /// </summary>
            [global::Android.Runtime.Register("menu_share", "(Landroid/content/Context;)I", "")]
            public static unsafe int Menu_share(global::Android.Content.Context p0)
            {
                const global::System.String __id = "menu_share.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_bulk_mode_scanned(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_bulk_mode_scanned", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_bulk_mode_scanned(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_bulk_mode_scanned.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_camera_framework_bug(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_camera_framework_bug", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_camera_framework_bug(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_camera_framework_bug.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_default_format(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_default_format", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_default_format(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_default_format.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_default_meta(Context) on R2$string. Like every method here it takes one
            /// Context and returns int, per "(Landroid/content/Context;)I".
            /// </summary>
            [global::Android.Runtime.Register("msg_default_meta", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_default_meta(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_default_meta.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_default_mms_subject(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_default_mms_subject", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_default_mms_subject(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_default_mms_subject.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_default_status(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_default_status", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_default_status(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_default_status.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_default_time(Context) on R2$string and returns its int.
            /// </summary>
            [global::Android.Runtime.Register("msg_default_time", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_default_time(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_default_time.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_default_type(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_default_type", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_default_type(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_default_type.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_encode_contents_failed(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_encode_contents_failed", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_encode_contents_failed(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_encode_contents_failed.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls the Java static method named in __id on R2$string and returns its int.
            /// Renaming the managed method would not affect the call, because the key is a fixed
            /// string.
            /// </summary>
            [global::Android.Runtime.Register("msg_google_books", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_google_books(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_google_books.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls the Java static method named in __id on R2$string. The key and the Register
            /// name must change together if the Java method is renamed.
            /// </summary>
            [global::Android.Runtime.Register("msg_google_product", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_google_product(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_google_product.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_intent_failed(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_intent_failed", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_intent_failed(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_intent_failed.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_redirect(Context) on R2$string and returns the Java int.
            /// </summary>
            [global::Android.Runtime.Register("msg_redirect", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_redirect(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_redirect.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_sbc_book_not_searchable(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_sbc_book_not_searchable", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_sbc_book_not_searchable(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_sbc_book_not_searchable.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_sbc_failed(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_sbc_failed", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_sbc_failed(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_sbc_failed.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_sbc_no_page_returned(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_sbc_no_page_returned", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_sbc_no_page_returned(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_sbc_no_page_returned.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_sbc_page(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_sbc_page", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_sbc_page(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_sbc_page.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_sbc_results(Context) on R2$string and returns its int.
            /// </summary>
            [global::Android.Runtime.Register("msg_sbc_results", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_sbc_results(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_sbc_results.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_sbc_searching_book(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_sbc_searching_book", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_sbc_searching_book(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_sbc_searching_book.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_sbc_snippet_unavailable(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_sbc_snippet_unavailable", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_sbc_snippet_unavailable(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_sbc_snippet_unavailable.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_share_explanation(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_share_explanation", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_share_explanation(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_share_explanation.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_share_subject_line(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_share_subject_line", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_share_subject_line(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_share_subject_line.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_share_text(Context) on R2$string and passes the Java int through.
            /// </summary>
            [global::Android.Runtime.Register("msg_share_text", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_share_text(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_share_text.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_sure(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_sure", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_sure(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_sure.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls msg_unmount_usb(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("msg_unmount_usb", "(Landroid/content/Context;)I", "")]
            public static unsafe int Msg_unmount_usb(global::Android.Content.Context p0)
            {
                const global::System.String __id = "msg_unmount_usb.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_actions_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_actions_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_actions_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_actions_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_auto_focus_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_auto_focus_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_auto_focus_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_auto_focus_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_bulk_mode_summary(Context) on R2$string. Its _title counterpart
            /// below is a separate Java method with its own key.
            /// </summary>
            [global::Android.Runtime.Register("preferences_bulk_mode_summary", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_bulk_mode_summary(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_bulk_mode_summary.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_bulk_mode_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_bulk_mode_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_bulk_mode_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_bulk_mode_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_copy_to_clipboard_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_copy_to_clipboard_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_copy_to_clipboard_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_copy_to_clipboard_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_custom_product_search_summary(Context) on R2$string and returns
            /// its int.
            /// </summary>
            [global::Android.Runtime.Register("preferences_custom_product_search_summary", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_custom_product_search_summary(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_custom_product_search_summary.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_custom_product_search_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_custom_product_search_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_custom_product_search_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_custom_product_search_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_decode_1D_title(Context) on R2$string. The digit and upper-case
            /// letters of the Java name are kept in both the managed name and the key, and JNI
            /// lookup is case-sensitive.
            /// </summary>
            [global::Android.Runtime.Register("preferences_decode_1D_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_decode_1D_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_decode_1D_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_decode_Data_Matrix_title(Context) on R2$string. Its mixed case has
            /// to be kept exactly as written for the lookup to succeed.
            /// </summary>
            [global::Android.Runtime.Register("preferences_decode_Data_Matrix_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_decode_Data_Matrix_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_decode_Data_Matrix_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_decode_QR_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_decode_QR_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_decode_QR_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_decode_QR_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_device_bug_workarounds_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_device_bug_workarounds_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_device_bug_workarounds_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_device_bug_workarounds_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_disable_continuous_focus_summary(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_disable_continuous_focus_summary", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_disable_continuous_focus_summary(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_disable_continuous_focus_summary.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_disable_continuous_focus_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_disable_continuous_focus_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_disable_continuous_focus_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_disable_continuous_focus_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_disable_exposure_title(Context) on R2$string and returns its int.
            /// </summary>
            [global::Android.Runtime.Register("preferences_disable_exposure_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_disable_exposure_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_disable_exposure_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_front_light_auto(Context) on R2$string. The _options and _values
            /// methods live in the Array peer and resolve against R2$array instead.
            /// </summary>
            [global::Android.Runtime.Register("preferences_front_light_auto", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_front_light_auto(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_front_light_auto.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_front_light_off(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_front_light_off", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_front_light_off(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_front_light_off.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_front_light_on(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_front_light_on", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_front_light_on(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_front_light_on.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_front_light_summary(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_front_light_summary", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_front_light_summary(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_front_light_summary.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_front_light_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_front_light_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_front_light_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_front_light_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_general_title(Context) on R2$string and returns the Java int.
            /// </summary>
            [global::Android.Runtime.Register("preferences_general_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_general_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_general_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_invert_scan_summary(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_invert_scan_summary", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_invert_scan_summary(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_invert_scan_summary.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_invert_scan_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_invert_scan_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_invert_scan_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_invert_scan_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_name(Context) on R2$string. It is unrelated to Xml.Preferences,
            /// which targets R2$xml with a different name.
            /// </summary>
            [global::Android.Runtime.Register("preferences_name", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_name(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_name.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_play_beep_title(Context) on R2$string. It is separate from
            /// Raw.Beep on R2$raw.
            /// </summary>
            [global::Android.Runtime.Register("preferences_play_beep_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_play_beep_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_play_beep_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_remember_duplicates_summary(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_remember_duplicates_summary", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_remember_duplicates_summary(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_remember_duplicates_summary.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_remember_duplicates_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_remember_duplicates_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_remember_duplicates_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_remember_duplicates_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_result_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_result_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_result_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_result_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_scanning_title(Context) on R2$string and returns its int.
            /// </summary>
            [global::Android.Runtime.Register("preferences_scanning_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_scanning_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_scanning_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_search_country(Context) on R2$string. It is a different method
            /// from Array.Country_codes.
            /// </summary>
            [global::Android.Runtime.Register("preferences_search_country", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_search_country(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_search_country.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_supplemental_summary(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_supplemental_summary", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_supplemental_summary(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_supplemental_summary.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_supplemental_title(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_supplemental_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_supplemental_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_supplemental_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_try_bsplus(Context) on R2$string. The Java name is used as it
            /// stands in the key.
            /// </summary>
            [global::Android.Runtime.Register("preferences_try_bsplus", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_try_bsplus(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_try_bsplus.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_try_bsplus_summary(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("preferences_try_bsplus_summary", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_try_bsplus_summary(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_try_bsplus_summary.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls preferences_vibrate_title(Context) on R2$string and returns the Java int.
            /// </summary>
            [global::Android.Runtime.Register("preferences_vibrate_title", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences_vibrate_title(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences_vibrate_title.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls result_address_book(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("result_address_book", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_address_book(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_address_book.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls result_calendar(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("result_calendar", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_calendar(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_calendar.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls result_email_address(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("result_email_address", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_email_address(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_email_address.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls result_geo(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("result_geo", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_geo(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_geo.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls result_isbn(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("result_isbn", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_isbn(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_isbn.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls result_product(Context) on R2$string and returns its int.
            /// </summary>
            [global::Android.Runtime.Register("result_product", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_product(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_product.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls result_sms(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("result_sms", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_sms(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_sms.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls result_tel(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("result_tel", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_tel(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_tel.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls result_text(Context) on R2$string. Color.Result_text has an identical key but
            /// reaches R2$color.
            /// </summary>
            [global::Android.Runtime.Register("result_text", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_text(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_text.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls result_uri(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("result_uri", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_uri(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_uri.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls result_wifi(Context) on R2$string and returns the Java int.
            /// </summary>
            [global::Android.Runtime.Register("result_wifi", "(Landroid/content/Context;)I", "")]
            public static unsafe int Result_wifi(global::Android.Content.Context p0)
            {
                const global::System.String __id = "result_wifi.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls sbc_name(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("sbc_name", "(Landroid/content/Context;)I", "")]
            public static unsafe int Sbc_name(global::Android.Content.Context p0)
            {
                const global::System.String __id = "sbc_name.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls submit(Context) on R2$string. Style.Submit calls "Submit" with a capital S on
            /// R2$style; JNI names are case-sensitive, so the two never meet.
            /// </summary>
            [global::Android.Runtime.Register("submit", "(Landroid/content/Context;)I", "")]
            public static unsafe int Submit(global::Android.Content.Context p0)
            {
                const global::System.String __id = "submit.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls wifi_changing_network(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("wifi_changing_network", "(Landroid/content/Context;)I", "")]
            public static unsafe int Wifi_changing_network(global::Android.Content.Context p0)
            {
                const global::System.String __id = "wifi_changing_network.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls wifi_ssid_label(Context) on R2$string.
            /// </summary>
            [global::Android.Runtime.Register("wifi_ssid_label", "(Landroid/content/Context;)I", "")]
            public static unsafe int Wifi_ssid_label(global::Android.Content.Context p0)
            {
                const global::System.String __id = "wifi_ssid_label.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls wifi_type_label(Context) on R2$string, the last method in this peer.
            /// </summary>
            [global::Android.Runtime.Register("wifi_type_label", "(Landroid/content/Context;)I", "")]
            public static unsafe int Wifi_type_label(global::Android.Content.Context p0)
            {
                const global::System.String __id = "wifi_type_label.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }
            /// <summary>
            /// Binds String to R2$string for all of its static calls. typeof(String) here is the
            /// nested type.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/google/zxing/client/android/R2$string", typeof(String));
        }

        /// <summary>
        /// Mirrors the Java nested class R2$style. Its Java method names already start with an
        /// upper-case letter, so the managed names equal the Java names exactly.
        /// </summary>
        [global::Android.Runtime.Register("com/google/zxing/client/android/R2$style", DoNotGenerateAcw = true)]
        public sealed class Style : global::Java.Lang.Object
        {
            /// <summary>
            /// Returns the JNI handle of R2$style from Style._members.
            /// </summary>
            internal static new global::System.IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns Style._members so base lookups target R2$style.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            /// <summary>
            /// The R2$style handle used as the threshold class.
            /// </summary>
            protected override global::System.IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns typeof(Style); because the class is sealed, GetType() always matches.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Activation constructor for an existing R2$style reference.
            /// </summary>
            internal Style(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a Java R2$style through "()V" with the shared sequence.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe Style() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
            {
                // Returns early when the peer is already bound.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                // Adopts the new object's local reference before construction completes.
                var __ret = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null); SetHandle(__ret.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                // Completes construction on the adopted object.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Calls AuthEditText(Context) on R2$style and returns the Java int.
            /// </summary>
            [global::Android.Runtime.Register("AuthEditText", "(Landroid/content/Context;)I", "")]
            public static unsafe int AuthEditText(global::Android.Content.Context p0)
            {
                const global::System.String __id = "AuthEditText.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls AuthTextView(Context) on R2$style.
            /// </summary>
            [global::Android.Runtime.Register("AuthTextView", "(Landroid/content/Context;)I", "")]
            public static unsafe int AuthTextView(global::Android.Content.Context p0)
            {
                const global::System.String __id = "AuthTextView.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls CaptureTheme(Context) on R2$style. It is different from the lower-case capture
            /// methods in Layout and Menu.
            /// </summary>
            [global::Android.Runtime.Register("CaptureTheme", "(Landroid/content/Context;)I", "")]
            public static unsafe int CaptureTheme(global::Android.Content.Context p0)
            {
                const global::System.String __id = "CaptureTheme.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls FormTitle(Context) on R2$style.
            /// </summary>
            [global::Android.Runtime.Register("FormTitle", "(Landroid/content/Context;)I", "")]
            public static unsafe int FormTitle(global::Android.Content.Context p0)
            {
                const global::System.String __id = "FormTitle.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls ResultButton(Context) on R2$style and returns its int.
            /// </summary>
            [global::Android.Runtime.Register("ResultButton", "(Landroid/content/Context;)I", "")]
            public static unsafe int ResultButton(global::Android.Content.Context p0)
            {
                const global::System.String __id = "ResultButton.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls ShareButton(Context) on R2$style.
            /// </summary>
            [global::Android.Runtime.Register("ShareButton", "(Landroid/content/Context;)I", "")]
            public static unsafe int ShareButton(global::Android.Content.Context p0)
            {
                const global::System.String __id = "ShareButton.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls Submit(Context) on R2$style. The capital S keeps it apart from String.Submit,
            /// which binds "submit".
            /// </summary>
            [global::Android.Runtime.Register("Submit", "(Landroid/content/Context;)I", "")]
            public static unsafe int Submit(global::Android.Content.Context p0)
            {
                const global::System.String __id = "Submit.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }

            /// <summary>
            /// Calls Widget_TabWidget(Context) on R2$style. The underscore is part of the Java
            /// name, not a nesting marker.
            /// </summary>
            [global::Android.Runtime.Register("Widget_TabWidget", "(Landroid/content/Context;)I", "")]
            public static unsafe int Widget_TabWidget(global::Android.Content.Context p0)
            {
                const global::System.String __id = "Widget_TabWidget.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }
            /// <summary>
            /// Binds Style to R2$style.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/google/zxing/client/android/R2$style", typeof(Style));
        }

        /// <summary>
        /// Mirrors the Java nested class R2$xml, with one static Context-to-int method.
        /// </summary>
        [global::Android.Runtime.Register("com/google/zxing/client/android/R2$xml", DoNotGenerateAcw = true)]
        public sealed class Xml : global::Java.Lang.Object
        {
            /// <summary>
            /// Returns the JNI handle of R2$xml from Xml._members.
            /// </summary>
            internal static new global::System.IntPtr class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns Xml._members so base lookups target R2$xml.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get
                {
                    return _members;
                }
            }

            /// <summary>
            /// The R2$xml handle used as the threshold class.
            /// </summary>
            protected override global::System.IntPtr ThresholdClass
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns typeof(Xml), which matches GetType() because the class is sealed.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get
                {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Wraps an existing R2$xml reference; transfer decides ownership.
            /// </summary>
            internal Xml(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a Java R2$xml through its no-argument constructor.
            /// </summary>
            [global::Android.Runtime.Register(".ctor", "()V", "")]
            public unsafe Xml() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
            {
                // Skips creation for an already-bound peer.
                if (Handle != global::System.IntPtr.Zero)
                    return;

                // Takes ownership of the new object's local reference.
                var __ret = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null); SetHandle(__ret.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                // Runs the "()V" constructor step last.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Calls preferences(Context) on R2$xml and returns the Java int. A null Context is
            /// passed through as a JNI null.
            /// </summary>
            [global::Android.Runtime.Register("preferences", "(Landroid/content/Context;)I", "")]
            public static unsafe int Preferences(global::Android.Content.Context p0)
            {
                const global::System.String __id = "preferences.(Landroid/content/Context;)I";
                unsafe
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                    var __rm = _members.StaticMethods.InvokeInt32Method(__id, __args);
                    return __rm;
                }
            }
            /// <summary>
            /// Binds Xml to R2$xml. It is the last of the per-class JniPeerMembers, each created
            /// once and never reassigned.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/google/zxing/client/android/R2$xml", typeof(Xml));
        }
    }
}
