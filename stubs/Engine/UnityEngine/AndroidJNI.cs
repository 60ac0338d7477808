// Stand-in for Unity's AndroidJNI and AndroidJNIHelper (Unity engine, Android): there is no Java VM here, so no
// class is found and a call on a missing object returns nothing, as JNI does when the lookup fails.
namespace UnityEngine
{
    using System;

    public struct jvalue
    {
    }

    public static class AndroidJNI
    {
        public static IntPtr FindClass(string name)
        {
            return IntPtr.Zero;
        }

        public static IntPtr CallStaticObjectMethod(IntPtr clazz, IntPtr methodID, jvalue[] args)
        {
            return IntPtr.Zero;
        }

        public static string CallStringMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
        {
            return null;
        }
    }

    public static class AndroidJNIHelper
    {
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature, bool isStatic = false)
        {
            return IntPtr.Zero;
        }
    }
}
