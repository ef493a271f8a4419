using Slots.Common.SimpleMessageManager;
using System;

namespace Slots.Common
{
    /// <summary>
    /// Контроллер подписок
    /// </summary>
    public interface IEventSubscriptionManager:ISimpleSubscriptionManager
    {
        /// <summary>
        /// Добавляет одписчика на получение его сообщений
        /// </summary>
        /// <param name="listener">Подписчик</param>
        /// <param name="holdStrongReference">Есть портянна держть ссылку на подписчика или проверяет его наличие в пуле</param>
        /// <returns></returns>
        IEventSubscriptionManager AddListener(object listener, bool? holdStrongReference=null);
        
        /// <summary>
        /// Убрать подписчика
        /// </summary>
        /// <param name="listener">Подписчик</param>
        /// <returns></returns>
        IEventSubscriptionManager RemoveListener(Object listener);

        /// <summary>
        /// Такой подписчик для сообщения типа TMessage уже есть?
        /// </summary>
        /// <typeparam name="TMessage">Тип сообщения</typeparam>
        /// <returns></returns>
        bool HasSubscriber<TMessage>() where TMessage : class;
    }
}
