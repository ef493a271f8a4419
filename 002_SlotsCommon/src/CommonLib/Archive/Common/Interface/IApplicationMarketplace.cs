namespace Slots.Common
{
    /// <summary>
    /// Описывает контроллер для работы с платфторменным магазином приложений
    /// </summary>
    public interface IApplicationMarketplace
    {
        /// <summary>
        /// Есть ли обновление версии в магазине
        /// </summary>
        bool IsUpdateAvailable { get; }

        /// <summary>
        /// Можно ли проверять версии на магазине? Например, на Windows Store нельзя.
        /// </summary>
        bool IsVersionCanCheckOnStore { get; }

        /// <summary>
        /// Открывает страницу оценки приложения
        /// </summary>
        void OpenRatePage();

        /// <summary>
        /// Открывает страницу в магазине приложения, с информацией о доступном обновлении
        /// </summary>
        void OpenUpdatePage();

        /// <summary>
        /// Загрузка диалога оценки приложения
        /// </summary>
        void OpenRateDialog();
    }
}
