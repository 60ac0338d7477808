/// <summary>
/// Array helpers the scripts call on arrays of components.
/// </summary>
public static class ArrayExtensions
{
    /// <summary>
    /// A new array holding the first array's items, then the second's.
    /// </summary>
    public static T[] Concat<T>(this T[] first, T[] second)
    {
        var result = new T[first.Length + second.Length];
        first.CopyTo(result, 0);
        second.CopyTo(result, first.Length);
        return result;
    }
}
