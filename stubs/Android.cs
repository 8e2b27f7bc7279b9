// Stand-in for Unity's bridge to the Android app that shows the ads (a host this machine lacks,
// not rebuilt): it records what the game asks of the app and answers nothing by itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        /// <summary>
        /// Each call the app received, as "method(arg, arg)", in order.
        /// </summary>
        public readonly List<string> calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
        }

        /// <summary>
        /// No Java reference is held here, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private static readonly Dictionary<string, object> statics = new Dictionary<string, object>();
        private readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        /// <summary>
        /// The same object each time for a class and field, such as the app's "currentActivity".
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : new()
        {
            string key = className + "." + fieldName;
            if (!statics.ContainsKey(key)) statics[key] = new T();
            return (T)statics[key];
        }
    }
}
