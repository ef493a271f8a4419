namespace TelmeRia.Core.ReelNetAPI
{
    /// <summary>
    /// Gives the current and the previous response of a kind (spin, start game, ...).
    /// </summary>
    public interface IResponseProvider<out T>
    {
        T Current { get; }
        T Previous { get; }
    }

    /// <summary>
    /// A response provider the request side pushes each new response into.
    /// </summary>
    public interface IWritableResponseProvider<T> : IResponseProvider<T>
    {
        void PushNext(T response);
    }

    /// <summary>
    /// Keeps the last two responses pushed into it.
    /// </summary>
    public class WritableResponseProvider<T> : IWritableResponseProvider<T>
    {
        public T Current { get; private set; }
        public T Previous { get; private set; }

        public void PushNext(T response)
        {
            Previous = Current;
            Current = response;
        }
    }
}
