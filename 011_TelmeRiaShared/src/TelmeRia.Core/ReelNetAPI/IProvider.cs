namespace TelmeRia.Core.ReelNetAPI
{
    /// <summary>
    /// Converts a model of one kind (a server answer) into another (the model the slot reads).
    /// </summary>
    public interface IProvider<in TSource, out TResult>
    {
        TResult ConvertObject(TSource obj);
    }
}
