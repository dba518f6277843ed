// Stand-in for the Unity engine: the bridge to Android's Java objects. There is no device here: a
// Java object answers its calls with an empty object, and a device's lists are empty (no app is
// installed).
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public T Call<T>(string methodName, params object[] args) { return methodName == "size" ? default(T) : Empty<T>(); }
        public T Get<T>(string fieldName) { return Empty<T>(); }

        protected static T Empty<T>()
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) { return Empty<T>(); }
    }
}
