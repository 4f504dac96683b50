// Stand-in for the Android side of the ad SDK: it only logs the calls that reach it.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            // Unity reads the static Java field; here only its name is kept.
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }
    }
}
