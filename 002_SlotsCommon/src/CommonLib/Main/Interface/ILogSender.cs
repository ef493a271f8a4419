using System.Threading.Tasks;

namespace Slots.Common
{
    /// <summary>
    /// Контроллер для обработки проблемных ситуаций
    /// </summary>
    public interface ILogSender
    {
        /// <summary>
        /// Обработать ситуации с дампом и логами
        /// </summary>
        /// <returns>Task с информацией о том, была ли обработка успешной и дополнительное сообщение</returns>
        Task<(bool success, string message)> SendLogsAsync();
    }
}
