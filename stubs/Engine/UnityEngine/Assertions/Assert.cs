// Stand-in for UnityEngine.Assertions (Unity engine): a failed assertion throws, as Unity's does when raising
// exceptions is on.
namespace UnityEngine.Assertions
{
    using System;

    public class AssertionException : Exception
    {
        public AssertionException(string message) : base(message)
        {
        }
    }

    public static class Assert
    {

        public static void IsNull(object value, string message = null)
        {
            if (!(value == null || value is UnityEngine.Object o && !o)) throw new AssertionException(message ?? "Value was not Null");
        }

        public static void AreEqual<T>(T expected, T actual, string message = null)
        {
            if (!Equals(expected, actual)) throw new AssertionException(message ?? "Values are not equal");
        }

        public static void AreNotEqual<T>(T expected, T actual, string message = null)
        {
            if (Equals(expected, actual)) throw new AssertionException(message ?? "Values are equal");
        }
    }
}
