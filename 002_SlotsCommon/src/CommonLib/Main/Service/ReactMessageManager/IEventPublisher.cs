using Slots.Common.SimpleMessageManager;
using System;

namespace Slots.Common
{
    /// <summary>
    /// Описывает задачу оннлайн диспетчера рассылающего сообщения подписчикам
    /// </summary>
    public interface IEventPublisher:ISimpleMessagePublisher
    {
        /// <summary>
        /// Рассылает подписчикам новый экземпляр сообщения типа TMessage асинхронно
        /// </summary>
        /// <typeparam name="TMessage">Тип сообщения</typeparam>
        /// <param name="marshal">Маршалинг потоков</param>
        void SendMessageAsync<TMessage>(Action<Action> marshal = null)
            where TMessage : new();

        /// <summary>
        /// Рассылает всем подписчикам сообщение message асинхронно
        /// </summary>
        /// <typeparam name="TMessage">Тип сообщения</typeparam>
        /// <param name="message">Сообщение</param>
        /// <param name="marshal">Маршалинг потоков</param>
        void SendMessageAsync<TMessage>(TMessage message, Action<Action> marshal = null);

        /// <summary>
        /// Рассылает подписчикам новый экземпляр сообщения типа TMessage синхронно
        /// </summary>
        /// <typeparam name="TMessage">Тип сообщения</typeparam>
        /// <param name="marshal">Маршалинг потоков</param>
        void SendMessage<TMessage>(Action<Action> marshal = null)
            where TMessage : new();

        /// <summary>
        /// Рассылает всем подписчикам сообщение message синхронно
        /// </summary>
        /// <typeparam name="TMessage">Тип сообщения</typeparam>
        /// <param name="message">Сообщение</param>
        /// <param name="marshal">Маршалинг потоков</param>
        void SendMessage<TMessage>(TMessage message, Action<Action> marshal = null);
    }
}
