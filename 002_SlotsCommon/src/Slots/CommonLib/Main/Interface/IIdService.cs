using System;
using Slots.Common.API.Model.UserService;

namespace Slots.Common
{
    /// <summary>
    /// Контроллер UDID
    /// </summary>
    public interface IIdService
    {
        /// <summary>
        /// Инициализация запроса на аутентификацию экземпляром, с передачей нужных данных
        /// </summary>
        /// <param name="request">Объект запроса на аутентификацию</param>
        void InitializeAuthRequest(InstallationTrackingParametersRequestPart request);

        /// <summary>
        /// Получить udid пользователя.
        /// </summary>
        /// <returns>Строка с udid</returns>
        string GetUdid();

        String GetNativeUdid();

    }
}
