namespace Slots.Common
{
    /// <summary>
    /// Описывает контроллер открытия ссылки во внешнем(не в слотовском) браузере
    /// </summary>
    public interface IBrowser
    {
        /// <summary>
        /// Открыть uri во внешнем(не в слотовском) браузере
        /// </summary>
        /// <param name="uri">Uri to open</param>
        void BrowseUri(string uri);
    }
}
