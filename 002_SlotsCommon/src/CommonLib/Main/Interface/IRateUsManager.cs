using System.Threading.Tasks;

namespace Slots.Common
{
    /// <summary>
    /// Контроллер оценки пользователем наших приложений
    /// </summary>
    public interface IRateUsManager
    {
        /// <summary>
        /// Отобразить окно оценки приложения
        /// </summary>
        /// <returns>Task</returns>
        Task ShowRateUsAsync();
    }
}
