using System;
using Slots.Common.Authentication;

namespace Slots.Common.Friends
{
    /// <summary>
    /// Предоставляет дополнительные возможности для IUser. <para />
    /// Часть из них общие действия с друзьями, а другая часть - игровые, т.к. не оторваться от бренда игры в сервисе.
    /// </summary>
    public interface IGameFriend : IUser
    {
        /// <summary>
        /// Получал ли подарок от данного друга
        /// </summary>
        Boolean HasReceivedGift { get; set; }

        /// <summary>
        /// Проверяет заполнил ли пользователь все данные в профиле
        /// </summary>
        /// <returns>True, если все данные были заполнены, иначе - false</returns>
        Boolean UserHasProfile { get; }
    }
}
