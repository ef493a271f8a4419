namespace Slots.Common
{
    /// <summary>
    /// Обертка для доступа к мессенежру facebook
    /// </summary>
    public interface IFacebookMessengerController
    {
        /// <summary>
        /// Открыть мессенджер
        /// </summary>
        void OpenMessenger();
    }
}
