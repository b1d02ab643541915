// Stand-in for the engine's Java bridge (AndroidJavaClass/AndroidJavaObject): there is no Java here,
// so every call does nothing and every value asked for is null.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return default(T);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
