using System.Threading.Tasks;
using Slots.Common.API.Model.Bonus;
using Slots.Common.API.Model.UserInfo;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.Model;
using Slots.Common.DeviceInfo;
using Slots.Common.Entities.Lobby.UserInfo;
using Slots.Common.Machines.LastBet;
using Slots.Common.Managers;
using System;
using System.Collections.Generic;

namespace Slots.Common
{
    /// <summary>
    /// Описывает сессию пользователя, ее контроллер, позволяя провести его авторизацию.
    /// </summary>
    public interface IGameSession
    {
        /// <summary>
        /// Событие об изменении уровня игрока
        /// </summary>
        event Action<int> LevelChanged;

        /// <summary>
        /// Событие об обновлении информации сессии
        /// </summary>
        event Action SessionInfoUpdated;

        /// <summary>
        /// Событие об изменении количества очков  в текущей сессии (Например покупка за реальные деньги) 
        /// </summary>
        event Action<long> CoinsChanged;

        /// <summary>
        /// Захватить ресурс монет для работы с ним 
        /// </summary>
        /// <returns>Возвращает Disposable для освобождения ресурса при его больше ненадобности</returns>
        Task<IDisposable> LockCoinsAsync();

        /// <summary>
        /// Добавить очки в основной счет пользователя.
        /// </summary>
        /// <param name="value">Значения для добавления. Может быть отрицательным.</param>
        void AddToCoins(long value);

        /// <summary>
        /// Множественное добавление очков в сессию
        /// </summary>
        /// <param name="value"> Значения для добавления. Может быть отрицательным. </param>
        void AddToCoinsFromSlot(long value);

        /// <summary>
        /// Баланс пришедший с сервера при последней верификации.
        /// </summary>
        ServerBalanceVerificationInfo ServerBalance { get; }

        /// <summary>
        /// Текущее состояние авторизации
        /// </summary>
        AuthenticationState AuthenticationState { get; set; }

        /// <summary>
        /// Текущее переданное cheatValue
        /// </summary>
        string CheatValue { get; set; }

        /// <summary>
        /// Тип клииента. Закрытое тестирование/Доступ для всех
        /// </summary>
        ClientType ClientType { get; }

        /// <summary>
        /// Число отображений информации по максимальной ставки в машине
        /// </summary>
        int CountMaxBetInfoDisplayed { get; set; }

        /// <summary>
        /// Текущее количество очков
        /// </summary>
        long CurrentCoins { get; }

        /// <summary>
        /// Текущий уровень игрока
        /// </summary>
        int CurrentLevel { get; set; }

        /// <summary>
        /// Время окончания действия множителя дополнительного опыта
        /// </summary>
        DateTime XpMultiplierEndTime { get; }

        /// <summary>
        /// Доступность бесплатного удвоения Xp в массовом промо на ios
        /// </summary>
        bool DoubleXpFree { get; set; }

        /// <summary>
        /// Информация о сессии
        /// </summary>
        ApiSessionInfo SessionInfo { get; }

        /// <summary>
        /// Информация о супербонусе
        /// </summary>
        BaseSuperBonusInfo SuperBonusInfo { get; }

        /// <summary>
        /// Обновить может ли пользователь играть в бесплатные игры.
        /// </summary>
        /// <param name="userLevel">уровень, на который необходимо переключить сессию.</param>
        /// <param name="userStatus">статус, на который необходимо переключить сессию.</param>
        void UpdateData(UserLevel userLevel, UserStatus userStatus);

        /// <summary>
        /// Обновить данные о текущем уровене пользователя
        /// </summary>
        /// <param name="userLevel">Уровень пользователя</param>
        /// <param name="experience">Набранный опыт</param>
        void UpdateLevelData(UserLevel userLevel, double experience);

        /// <summary>
        /// Информация о бонусах доступных пользователю
        /// </summary>
        IReadOnlyCollection<Bonus> UserBonusInfo { get; set; }

        /// <summary>
        /// Информация о пользователе
        /// </summary>
        ICurrentUserInfo UserInfo { get; }

        /// <summary>
        /// Уровень пользователя
        /// </summary>
        UserLevel UserLevel { get; }

        /// <summary>
        /// Статус пользователя
        /// </summary>
        UserStatus UserStatus { get; }

        /// <summary>
        /// Значение множителя дополнительного опыта
        /// </summary>
        int XpMultiplierValue { get; }

        /// <summary>
        /// Контроллер опыта
        /// </summary>
        IExperienceController ExperienceController { get; }

        /// <summary>
        /// Полное имя пользователя для Facebook и VK
        /// </summary>
        string UserProfileName { get; }

        /// <summary>
        /// Объект для управления перезаписью параметров ставки в соотв. с пожеланиями пользователя
        /// </summary>
        ILastBetManager LastBetManager { get; set; }
    }
}
