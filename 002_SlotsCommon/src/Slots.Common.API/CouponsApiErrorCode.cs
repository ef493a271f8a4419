namespace Slots.Common.API
{
    /// <summary>
    /// Все ошибки апи купонов
    /// </summary>
    public enum CouponsApiErrorCode : int
    {
        /// <summary>
        /// Коды специфичные для купонов
        /// </summary>
        UnknownCoupon = 1001,           // Указанный код не найден в базе данных.
        CouponExpiredRemoved = 1002,    // Срок годности кода истёк.Код удален из всех аккаунтов.
        MaxCountExceeded = 1003,        // Коды указанных типов нельзя использовать на указанном аккаунте, т.к. превышено максимальное число использований на аккаунте.
        InvalidCouponState = 1004,      // Попытка получить не активированный код.
        CouponAlreadyCollected = 1007,  // Код уже прочитан картоурном.
        CouponCouldNotBeCollectedToday = 1009, // Сегодня запрещено дарить купоны
        CouponMaintenance = 1200 // Тех. работы для купонопов
    }
}
