namespace Core.Utils
{
    /// <summary>The one empty array of a type.</summary>
    public static class Array<T>
    {
        public static readonly T[] Empty = new T[0];
    }
}
