using System.Threading.Tasks;

namespace Slots.Common
{
    /// <summary>
    /// Контроллер для обработки ситуации 'OUT OF COINS'
    /// </summary>
    public interface IOutOfCoinsController
    {
        /// <summary>
        /// Запустить обработку
        /// </summary>
        Task OutOfCoinsAsync();

        /// <summary>
        /// Отображение окна с информацией о нехватке монет.
        /// </summary>
        /// <param name="openStoreAfterPopup">Открывать магазин после закрытия попапа?</param>
        Task ShowOutOfCoinsPopupAsync(bool openStoreAfterPopup);

        /// <summary>
        /// Гарантированное отображения магазина
        /// </summary>
        Task ShowCoinsStoreAsync();
    }
}
