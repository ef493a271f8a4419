namespace TelmeRia.Core.ReelNetAPI
{
    /// <summary>
    /// Answers the responses of a provider; where it has none yet (before the first spin), those of the fall-back
    /// provider (such as the start game answer's).
    /// </summary>
    public class FallBackResponseProvider<T> : IResponseProvider<T> where T : class
    {
        private readonly IResponseProvider<T> _provider;
        private readonly IResponseProvider<T> _fallBackProvider;

        public FallBackResponseProvider(IResponseProvider<T> provider, IResponseProvider<T> fallBackProvider)
        {
            _provider = provider;
            _fallBackProvider = fallBackProvider;
        }

        public T Current => _provider.Current ?? _fallBackProvider.Current;

        public T Previous => _provider.Current != null ? _provider.Previous : _fallBackProvider.Previous;
    }
}
