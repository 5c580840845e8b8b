// A plain stand-in for Unity's raw JNI calls: the raw object, class and method handles it gives out
// stand for the stand-in's own Java objects (AndroidJavaObject), class names and method names, and
// CallObjectMethod runs the named method on the object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    #pragma warning disable CS8981 // Unity's own name
    public struct jvalue
    {
        public IntPtr l;
    }

    public static class AndroidJNIHelper
    {
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature)
        {
            return AndroidJNI.handle(methodName);
        }

        /// <summary>
        /// Java object arguments, passed by their raw handles.
        /// </summary>
        public static jvalue[] CreateJNIArgArray(object[] args)
        {
            jvalue[] r = new jvalue[args.Length];
            for (int i = 0; i < args.Length; i++) r[i].l = ((AndroidJavaObject)args[i]).GetRawObject();
            return r;
        }
    }

    public static class AndroidJNI
    {
        private static Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
        private static Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr>();
        private static int last;

        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
        {
            object[] a = new object[args.Length];
            for (int i = 0; i < args.Length; i++) a[i] = objects[args[i].l];
            object r = ((AndroidJavaObject)objects[obj]).invoke((string)objects[methodID], a);
            return r == null ? IntPtr.Zero : handle(r);
        }

        internal static IntPtr handle(object o)
        {
            IntPtr p;
            if (!handles.TryGetValue(o, out p))
            {
                p = new IntPtr(++last);
                handles[o] = p;
                objects[p] = o;
            }
            return p;
        }

        internal static void release(object o)
        {
            IntPtr p;
            if (handles.TryGetValue(o, out p))
            {
                handles.Remove(o);
                objects.Remove(p);
            }
        }
    }
}
