// Stand-in for the engine's Java bridge: calls are recorded in DeviceStandIn.JavaCalls; a package lookup finds no installed app.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public T Call<T>(string methodName, params object[] args) => Answer<T>(methodName);

        public T GetStatic<T>(string fieldName) => Answer<T>(fieldName);

        /// <summary>
        /// An object answer is another stand-in object, so chained calls go on; other answers are
        /// default. "getLaunchIntentForPackage" answers null: no other app is installed.
        /// </summary>
        T Answer<T>(string member)
        {
            DeviceStandIn.JavaCalls.Add(className + "." + member);
            if (typeof(T) != typeof(AndroidJavaObject) || member == "getLaunchIntentForPackage") return default;
            return (T)(object)new AndroidJavaObject(className + "." + member);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
