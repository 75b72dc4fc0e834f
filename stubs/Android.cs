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
        /// <summary>
        /// A string field answers "CLASS.FIELD"; any other field an object of that name.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string))
                return (T)(object)(what + "." + fieldName);
            return (T)(object)new AndroidJavaObject(what + "." + fieldName);
        }
        /// <summary>
        /// A string answers "CLASS.METHOD(ARGS)"; any other answer an object of that name.
        /// </summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (typeof(T) == typeof(string))
                return (T)(object)(what + "." + Format(methodName, args));
            return (T)(object)new AndroidJavaObject(what + "." + Format(methodName, args));
        }
        public override string ToString()
        {
            return calls.Count == 0 ? what : what + "[" + string.Join(", ", calls) + "]";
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
