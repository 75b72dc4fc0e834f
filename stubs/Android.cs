// Stand-in for Unity's Android bridge (UnityEngine: AndroidJavaObject, AndroidJavaClass). There is
// no Java here: each object records the calls made on it, and a call that the device would carry
// out (one with no answer, such as startActivity) prints one line with them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private readonly string what;
        private readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            what = className;
        }
        /// <summary>
        /// Answers the object itself, as the builder calls on an intent do.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add(Format(methodName, args));
            return (T)(object)this;
        }
        public void Call(string methodName, params object[] args)
        {
            string call = Format(methodName, args);
            calls.Add(call);
            Console.WriteLine("android: " + what + "." + call);
        }
        public T GetStatic<T>(string fieldName)
        {
            return Named<T>(what + "." + fieldName);
        }
        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Named<T>(what + "." + Format(methodName, args));
        }
        public override string ToString()
        {
            return calls.Count == 0 ? what : what + "[" + string.Join(", ", calls) + "]";
        }
        /// <summary>
        /// A static field or call answers its name ("CLASS.FIELD", "CLASS.METHOD(ARGS)") as a
        /// string, or else an object of that name.
        /// </summary>
        private static T Named<T>(string name)
        {
            if (typeof(T) == typeof(string))
                return (T)(object)name;
            return (T)(object)new AndroidJavaObject(name);
        }
        private static string Format(string methodName, object[] args)
        {
            return methodName + "(" + string.Join(", ", args) + ")";
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
