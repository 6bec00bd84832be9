// Stand-in for Java.Interop's peer-member API (JniPeerMembers, JniArgumentValue, JniObjectReference,
// TypeManager) and Android.Runtime.XAPeerMembers, as the newer generated bindings call it. Members are
// named "name.signature"; calls go to the same JavaVM dispatch as JNIEnv.
using System;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop
{
    [StructLayout(LayoutKind.Sequential)]
    public struct JniArgumentValue
    {
        readonly JValue value;

        public JniArgumentValue(bool value) { this.value = new JValue(value); }
        public JniArgumentValue(sbyte value) { this.value = new JValue(value); }
        public JniArgumentValue(char value) { this.value = new JValue(value); }
        public JniArgumentValue(short value) { this.value = new JValue(value); }
        public JniArgumentValue(int value) { this.value = new JValue(value); }
        public JniArgumentValue(long value) { this.value = new JValue(value); }
        public JniArgumentValue(float value) { this.value = new JValue(value); }
        public JniArgumentValue(double value) { this.value = new JValue(value); }
        public JniArgumentValue(IntPtr value) { this.value = new JValue(value); }
        public JniArgumentValue(JniObjectReference value) { this.value = new JValue(value.Handle); }

        internal JValue Value => value;
    }

    public sealed unsafe class JniArguments
    {
        JniArguments(JniArgumentValue* values)
        {
            Values = values;
        }

        internal JniArgumentValue* Values { get; }

        public static implicit operator JniArguments(JniArgumentValue* values) => values == null ? null : new JniArguments(values);
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }

        public bool IsValid => Handle != IntPtr.Zero;

        /// <summary>
        /// Only clears the struct and never deletes the handle; Java.Interop deletes the JNI
        /// reference before clearing it.
        /// </summary>
        public static void Dispose(ref JniObjectReference reference)
        {
            reference = default(JniObjectReference);
        }
    }

    public class JniType
    {
        internal JniType(string name)
        {
            PeerReference = new JniObjectReference(JNIEnv.FindClass(name));
        }

        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        readonly string jniPeerTypeName;
        JniType type;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            this.jniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
        }

        public Type ManagedPeerType { get; }

        public JniType JniPeerType => type ?? (type = new JniType(jniPeerTypeName));

        public JniInstanceMethods InstanceMethods { get; }

        public JniStaticMethods StaticMethods { get; }

        public JniStaticFields StaticFields { get; }

        internal JavaVM.JavaClass Class => JavaVM.FindClass(jniPeerTypeName);

        internal static (string name, string signature) Split(string encodedMember)
        {
            int dot = encodedMember.IndexOf('.');
            return (encodedMember.Substring(0, dot), encodedMember.Substring(dot + 1));
        }

        internal static unsafe object[] Args(string signature, JniArgumentValue* parameters)
        {
            int n = JavaVM.ParameterKinds(signature).Count;
            JValue[] values = new JValue[n];
            for (int i = 0; i < n; i++)
                values[i] = parameters[i].Value;
            return JavaVM.Decode(signature, values);
        }

        public sealed class JniInstanceMethods
        {
            readonly JniPeerMembers members;

            internal JniInstanceMethods(JniPeerMembers members)
            {
                this.members = members;
            }

            // Some constructors make this call outside an unsafe context, so the arguments come as
            // JniArguments, which a JniArgumentValue* (or null) converts to.
            public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArguments parameters)
            {
                object created = JavaVM.NewObject(JavaVM.FindClass(members.jniPeerTypeName), constructorSignature,
                    Args(constructorSignature, parameters == null ? null : parameters.Values));
                return new JniObjectReference(JavaVM.HandleOf(created));
            }

            /// <summary>
            /// The object was already built in StartCreateInstance, so this does nothing;
            /// Java.Interop runs the Java constructor here.
            /// </summary>
            public void FinishCreateInstance(string constructorSignature, IJavaObject self, JniArguments parameters)
            {
            }

            unsafe object Invoke(string encodedMember, IJavaObject self, JniArgumentValue* parameters)
            {
                var (name, signature) = Split(encodedMember);
                return JavaVM.Call(JavaVM.Target(self.Handle), name, signature, Args(signature, parameters));
            }

            public unsafe void InvokeAbstractVoidMethod(string encodedMember, IJavaObject self, JniArgumentValue* parameters) => Invoke(encodedMember, self, parameters);
            public unsafe void InvokeVirtualVoidMethod(string encodedMember, IJavaObject self, JniArgumentValue* parameters) => Invoke(encodedMember, self, parameters);
            public unsafe bool InvokeAbstractBooleanMethod(string encodedMember, IJavaObject self, JniArgumentValue* parameters) => (bool)Invoke(encodedMember, self, parameters);
            public unsafe int InvokeAbstractInt32Method(string encodedMember, IJavaObject self, JniArgumentValue* parameters) => Convert.ToInt32(Invoke(encodedMember, self, parameters));
            public unsafe JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaObject self, JniArgumentValue* parameters) => new JniObjectReference(JavaVM.HandleOf(Invoke(encodedMember, self, parameters)));
        }

        public sealed class JniStaticMethods
        {
            readonly JniPeerMembers members;

            internal JniStaticMethods(JniPeerMembers members)
            {
                this.members = members;
            }

            unsafe object Invoke(string encodedMember, JniArgumentValue* parameters)
            {
                var (name, signature) = Split(encodedMember);
                return JavaVM.CallStatic(members.Class, name, signature, Args(signature, parameters));
            }

            public unsafe void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => Invoke(encodedMember, parameters);
            public unsafe bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => (bool)Invoke(encodedMember, parameters);
            public unsafe int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => Convert.ToInt32(Invoke(encodedMember, parameters));
            public unsafe JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => new JniObjectReference(JavaVM.HandleOf(Invoke(encodedMember, parameters)));
        }

        public sealed class JniStaticFields
        {
            readonly JniPeerMembers members;

            internal JniStaticFields(JniPeerMembers members)
            {
                this.members = members;
            }

            public JniObjectReference GetObjectValue(string encodedMember)
            {
                return new JniObjectReference(JavaVM.HandleOf(JavaVM.GetStaticField(members.Class, Split(encodedMember).name)));
            }
        }
    }

    public static class TypeManager
    {
        /// <summary>The stand-in finds managed types by their [Register] name, so nothing needs registering.</summary>
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
        }

        /// <summary>The managed type name a "java/Type:Managed.Type, Assembly" mapping gives a Java type, or null.</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (string mapping in mappings)
            {
                if (mapping.StartsWith(javaType + ":", StringComparison.Ordinal))
                    return mapping.Substring(javaType.Length + 1);
            }
            return null;
        }
    }
}

namespace Android.Runtime
{
    public class XAPeerMembers : Java.Interop.JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }
}
