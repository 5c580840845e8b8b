// A plain stand-in for Unity's Android bridge objects: the Java side answers in C#.
// java.util.HashMap holds what is put in it, java.lang.String holds its text, UnityPlayer's
// currentActivity is the game's activity (AndroidActivity), and static calls on a class are printed,
// Flurry's as "[flurry] name(args)", any other as "[android] class.name(args)".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected string className;
        private string text;
        private Dictionary<string, string> map;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            if (className == "java.lang.String") text = (string)args[0];
            if (className == "java.util.HashMap") map = new Dictionary<string, string>();
        }

        public void Call(string methodName, params object[] args)
        {
            invoke(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            object r = invoke(methodName, args);
            return r == null ? default(T) : (T)r;
        }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T)(object)new AndroidActivity();
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            if (className == "com.flurry.android.FlurryAgent")
                Console.WriteLine("[flurry] " + call(methodName, args));
            else Console.WriteLine("[android] " + className + "." + call(methodName, args));
        }

        public IntPtr GetRawObject()
        {
            return AndroidJNI.handle(this);
        }

        public IntPtr GetRawClass()
        {
            return AndroidJNI.handle(className);
        }

        public void Dispose()
        {
            AndroidJNI.release(this);
        }

        /// <summary>
        /// Runs a method of the Java object and gives its answer, null for none.
        /// </summary>
        internal virtual object invoke(string methodName, object[] args)
        {
            if (map != null && methodName == "put")
            {
                map[args[0].ToString()] = args[1].ToString();
                return null;
            }
            return null;
        }

        public override string ToString()
        {
            if (text != null) return text;
            if (map != null)
            {
                List<string> pairs = new List<string>();
                foreach (KeyValuePair<string, string> p in map) pairs.Add(p.Key + "=" + p.Value);
                return "{" + string.Join(", ", pairs) + "}";
            }
            return className;
        }

        /// <summary>
        /// "name(arg, arg)", as the stand-in prints a call.
        /// </summary>
        internal static string call(string methodName, object[] args)
        {
            List<string> a = new List<string>();
            foreach (object o in args) a.Add(o is bool ? ((bool)o ? "true" : "false") : "" + o);
            return methodName + "(" + string.Join(", ", a) + ")";
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
