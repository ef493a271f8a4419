namespace Slots.Common
{
    /// <summary>
    /// Синхронный подписчик на рассылку сообщений типа TMessage
    /// </summary>
    /// <remarks>Использован в онлайн диспетчере</remarks>
    /// <typeparam name="TMessage">Тип принимаемого сообщения</typeparam>
    public interface IListener<TMessage> 
    {
        /// <summary>
        /// Обработчик сообщения
        /// </summary>
        /// <param name="message">Сообщение</param>
        void Handle(TMessage message);
    }
}
