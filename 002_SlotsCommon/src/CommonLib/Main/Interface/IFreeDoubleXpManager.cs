using System.Threading.Tasks;

namespace Slots.Common
{
    /// <summary>
    /// Обертка для сервиса бесплатного удвоения Xp в массовом промо на ios
    /// </summary>
    public interface IFreeDoubleXpManager
    {
        /// <summary>
        /// Обработать нажатие кнопки 'GET 2X XP'
        /// Активировать Xp, запустить видео, обработать возможные ошибки и в зависимости от ситуации либо
        /// запустить таймер, об окончении которого будет показана вьюха thanks, либо сразу запустить вьюху с соответсвующей ошибкой.
        /// </summary>
        /// <returns>Task</returns>
        Task ProcessDoubleXp();
    }
}
