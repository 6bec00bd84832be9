// Stand-in for Mono.Android's JNI layer: Android.Runtime.JNIEnv, JValue, JNINativeWrapper,
// JavaArray, JavaList, JavaCollection and GeneratedEnum. The calls the generated bindings make are
// answered by JavaVM (JavaVM.cs): handles name managed objects, methods are found by name and
// signature on the Java class stand-ins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] bool z;
        [FieldOffset(0)] sbyte b;
        [FieldOffset(0)] char c;
        [FieldOffset(0)] short s;
        [FieldOffset(0)] int i;
        [FieldOffset(0)] long j;
        [FieldOffset(0)] float f;
        [FieldOffset(0)] double d;
        [FieldOffset(0)] IntPtr l;

        public static JValue Zero = new JValue(IntPtr.Zero);

        public JValue(bool value) : this() { z = value; }
        public JValue(sbyte value) : this() { b = value; }
        public JValue(char value) : this() { c = value; }
        public JValue(short value) : this() { s = value; }
        public JValue(int value) : this() { i = value; }
        public JValue(long value) : this() { j = value; }
        public JValue(float value) : this() { f = value; }
        public JValue(double value) : this() { d = value; }
        public JValue(IntPtr value) : this() { l = value; }
        public JValue(IJavaObject value) : this() { l = JavaVM.HandleOf(value); }

        /// <summary>The value as the JNI type code of its parameter gives it (objects by handle).</summary>
        internal object As(char kind)
        {
            switch (kind)
            {
                case 'Z': return z;
                case 'B': return b;
                case 'C': return c;
                case 'S': return s;
                case 'I': return i;
                case 'J': return j;
                case 'F': return f;
                case 'D': return d;
                default: return JavaVM.Target(l);
            }
        }
    }

    public static class JNIEnv
    {
        /// <summary>
        /// Always zero here, unlike Mono.Android, where this is the thread's real JNIEnv pointer.
        /// </summary>
        public static IntPtr Handle => IntPtr.Zero;

        // ---- classes, members ----

        public static IntPtr FindClass(string classname)
        {
            return JavaVM.HandleOf(JavaVM.FindClass(classname));
        }

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass(classname);
            return cachedJniClassHandle;
        }

        public static IntPtr FindClass(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                RegisterAttribute r = (RegisterAttribute)Attribute.GetCustomAttribute(t, typeof(RegisterAttribute), false);
                if (r != null)
                    return FindClass(r.Name);
            }
            return FindClass("java/lang/Object");
        }

        static JavaVM.JavaClass Class(IntPtr handle)
        {
            return (JavaVM.JavaClass)JavaVM.Target(handle);
        }

        static IntPtr Member(IntPtr jclass, string name, string sig)
        {
            // The name and signature are only recorded, with no check that the class has such a
            // member, unlike JNI's GetMethodID and GetFieldID, which fail at lookup with
            // NoSuchMethodError or NoSuchFieldError.
            return JavaVM.HandleOf(new JavaVM.MemberId { Class = Class(jclass), Name = name, Signature = sig });
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => Member(kls, name, signature);
        public static IntPtr GetStaticMethodID(IntPtr jclass, string name, string sig) => Member(jclass, name, sig);
        public static IntPtr GetFieldID(IntPtr jclass, string name, string sig) => Member(jclass, name, sig);
        public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string sig) => Member(jclass, name, sig);

        static JavaVM.MemberId Id(IntPtr id) => (JavaVM.MemberId)JavaVM.Target(id);

        public static IntPtr GetObjectClass(IntPtr jobject) => JavaVM.HandleOf(JavaVM.ClassOf(JavaVM.Target(jobject)));

        public static string GetClassNameFromInstance(IntPtr jobject) => JavaVM.ClassOf(JavaVM.Target(jobject)).Name.Replace('/', '.');

        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => JavaVM.IsInstanceOf(JavaVM.Target(obj), Class(clazz));

        // ---- references ----

        public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;
        /// <summary>
        /// NewGlobalRef and NewLocalRef give back the very handle passed in instead of a new
        /// reference, and deleting a global or weak global reference does nothing.
        /// </summary>
        public static void DeleteGlobalRef(IntPtr jobject) { }
        public static void DeleteLocalRef(IntPtr jobject) => JavaVM.Release(jobject);
        public static void DeleteWeakGlobalRef(IntPtr jobject) { }
        public static IntPtr NewLocalRef(IntPtr jobject) => jobject;
        public static IntPtr ToLocalJniHandle(IJavaObject value) => JavaVM.HandleOf(value);
        public static IntPtr ToJniHandle(IJavaObject value) => JavaVM.HandleOf(value);

        // ---- strings and arrays ----

        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : JavaVM.Register(text);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            object target = JavaVM.Target(value);
            // Only a local reference is released; with TransferGlobalRef the handle is kept,
            // because DeleteGlobalRef does nothing in this stub.
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JavaVM.Release(value);
            return target == null ? null : target.ToString();
        }

        public static IntPtr NewArray<T>(T[] array)
        {
            return array == null ? IntPtr.Zero : JavaVM.Register(array.Select(o => JavaSide(o)).ToArray());
        }

        public static IntPtr NewArray(byte[] array) => array == null ? IntPtr.Zero : JavaVM.Register((byte[])array.Clone());
        public static IntPtr NewArray(int[] array) => array == null ? IntPtr.Zero : JavaVM.Register((int[])array.Clone());
        public static IntPtr NewArray(string[] array) => array == null ? IntPtr.Zero : JavaVM.Register((object[])array.Clone());

        static object JavaSide(object value)
        {
            return value is IJavaObject o ? JavaVM.Target(JavaVM.HandleOf(o)) : value;
        }

        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            Array source = (Array)JavaVM.Target(src);
            for (int k = 0; k < dest.Length && k < source.Length; k++)
                dest[k] = (T)ManagedSide(source.GetValue(k), typeof(T));
        }

        public static void CopyArray(IntPtr src, byte[] dest) => CopyArray<byte>(src, dest);

        public static void CopyArray(byte[] src, IntPtr dest) => Array.Copy(src, (Array)JavaVM.Target(dest), src.Length);

        internal static object ManagedSide(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            return JavaVM.GetObject(JavaVM.HandleOf(value), type);
        }

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            Array source = (Array)JavaVM.Target(array_ptr);
            if (source == null)
                return null;
            Array result = Array.CreateInstance(element_type, source.Length);
            for (int k = 0; k < source.Length; k++)
                result.SetValue(ManagedSide(source.GetValue(k), element_type), k);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JavaVM.Release(array_ptr);
            return result;
        }

        public static T[] GetArray<T>(IntPtr array_ptr) => (T[])GetArray(array_ptr, JniHandleOwnership.DoNotTransfer, typeof(T));

        // ---- creation ----

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
            JavaVM.MemberId id = Id(constructorId);
            return JavaVM.HandleOf(JavaVM.NewObject(Class(jclass), id.Signature, JavaVM.Decode(id.Signature, constructorParameters)));
        }

        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
        {
            return StartCreateInstance(jclass, constructorId, JavaVM.Copy(Id(constructorId).Signature, constructorParameters));
        }

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters)
        {
            IntPtr jclass = FindClass(type);
            return StartCreateInstance(jclass, GetMethodID(jclass, "<init>", jniCtorSignature), constructorParameters);
        }

        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters)
        {
            return StartCreateInstance(type, jniCtorSignature, JavaVM.Copy(jniCtorSignature, constructorParameters));
        }

        // The stand-in's constructor already ran in StartCreateInstance.
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) { }
        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters) { }
        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters) { }

        // ---- calls ----

        static object Call(IntPtr jobject, IntPtr jmethod, JValue[] parms)
        {
            JavaVM.MemberId id = Id(jmethod);
            return JavaVM.Call(JavaVM.Target(jobject), id.Name, id.Signature, JavaVM.Decode(id.Signature, parms ?? new JValue[0]));
        }

        static unsafe object Call(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            return Call(jobject, jmethod, JavaVM.Copy(Id(jmethod).Signature, parms));
        }

        static object CallStatic(IntPtr jclass, IntPtr jmethod, JValue[] parms)
        {
            JavaVM.MemberId id = Id(jmethod);
            return JavaVM.CallStatic(Class(jclass), id.Name, id.Signature, JavaVM.Decode(id.Signature, parms ?? new JValue[0]));
        }

        static unsafe object CallStatic(IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            return CallStatic(jclass, jmethod, JavaVM.Copy(Id(jmethod).Signature, parms));
        }

        static IntPtr Ref(object value) => JavaVM.HandleOf(value);

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Call(jobject, jmethod, parms);
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Ref(Call(jobject, jmethod, parms));
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Ref(Call(jobject, jmethod, parms));
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => (bool)Call(jobject, jmethod, parms);
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (bool)Call(jobject, jmethod, parms);
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Convert.ToInt32(Call(jobject, jmethod, parms));
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Convert.ToInt32(Call(jobject, jmethod, parms));
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Convert.ToInt64(Call(jobject, jmethod, parms));
        public static double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Convert.ToDouble(Call(jobject, jmethod, parms));
        public static unsafe double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Convert.ToDouble(Call(jobject, jmethod, parms));

        // The stand-in classes are plain C# classes, so a non-virtual call dispatches like a virtual one.
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Call(jobject, jmethod, parms);
        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Ref(Call(jobject, jmethod, parms));
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Ref(Call(jobject, jmethod, parms));
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => (bool)Call(jobject, jmethod, parms);
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => (bool)Call(jobject, jmethod, parms);
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Convert.ToInt32(Call(jobject, jmethod, parms));
        public static double CallNonvirtualDoubleMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Convert.ToDouble(Call(jobject, jmethod, parms));

        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => CallStatic(jclass, jmethod, parms);
        public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => CallStatic(jclass, jmethod, parms);
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Ref(CallStatic(jclass, jmethod, parms));
        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Ref(CallStatic(jclass, jmethod, parms));
        public static bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => (bool)CallStatic(jclass, jmethod, parms);
        public static unsafe bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => (bool)CallStatic(jclass, jmethod, parms);
        public static int CallStaticIntMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Convert.ToInt32(CallStatic(jclass, jmethod, parms));

        // ---- static fields ----

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) => Ref(JavaVM.GetStaticField(Class(jclass), Id(jfieldID).Name));
        public static int GetStaticIntField(IntPtr jclass, IntPtr jfieldID) => Convert.ToInt32(JavaVM.GetStaticField(Class(jclass), Id(jfieldID).Name));
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val) => JavaVM.SetStaticField(Class(jclass), Id(jfieldID).Name, JavaVM.Target(val));
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, int val) => JavaVM.SetStaticField(Class(jclass), Id(jfieldID).Name, val);
        /// <summary>
        /// Only object, int and bool overloads exist here, so a binding that sets a static long,
        /// float or double field finds no matching SetStaticField overload.
        /// </summary>
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, bool val) => JavaVM.SetStaticField(Class(jclass), Id(jfieldID).Name, val);
    }

    public static class JNINativeWrapper
    {
        /// <summary>The callbacks are called directly by JavaVM, so the delegate is used as it is.</summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    /// <summary>A Java array seen as a managed list (a copy taken when the handle is read).</summary>
    public class JavaArray<T> : List<T>
    {
        JavaArray(IEnumerable<T> items) : base(items)
        {
        }

        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            // The returned list is a copy; writing to it does not change the Java array, unlike
            // Mono.Android's JavaArray, which writes through to it.
            return handle == IntPtr.Zero ? null : new JavaArray<T>((T[])JNIEnv.GetArray(handle, transfer, typeof(T)));
        }

        public static IntPtr ToLocalJniHandle(IList<T> value)
        {
            return value == null ? IntPtr.Zero : JNIEnv.NewArray(value.ToArray());
        }
    }

    /// <summary>A java.util.List seen as a managed list.</summary>
    public class JavaList<T> : List<T>
    {
        JavaList(IEnumerable<T> items) : base(items)
        {
        }

        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                return null;
            IEnumerable source = (IEnumerable)JavaVM.Target(handle);
            // The elements are copied into a new managed list, so later changes to either side are
            // not seen by the other, unlike Mono.Android's JavaList, which reads and writes
            // through to the Java list.
            return new JavaList<T>(source.Cast<object>().Select(o => (T)JNIEnv.ManagedSide(o, typeof(T))));
        }

        public static IntPtr ToLocalJniHandle(IList<T> value)
        {
            return value == null ? IntPtr.Zero : JavaVM.HandleOf(value.Select(o => o is IJavaObject j ? JavaVM.Target(JavaVM.HandleOf(j)) : (object)o).ToList());
        }
    }

    /// <summary>A java.util.Collection seen as a managed collection.</summary>
    public class JavaCollection<T>
    {
        /// <summary>
        /// A JavaList copy is returned, so the same copying rule holds: changes are not carried
        /// back to the Java collection.
        /// </summary>
        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JavaList<T>.FromJniHandle(handle, transfer);

        public static IntPtr ToLocalJniHandle(ICollection<T> value) => value == null ? IntPtr.Zero : JavaList<T>.ToLocalJniHandle(value.ToList());
    }
}

namespace Android.Runtime
{
    /// <summary>
    /// The generated Resource classes call this at start so a library's resource ids follow the
    /// app's; here every part keeps the ids its own Resource class gives.
    /// </summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
