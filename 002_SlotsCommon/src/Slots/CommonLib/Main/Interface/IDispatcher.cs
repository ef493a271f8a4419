using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Slots.Common
{
    /// <summary>
    /// Обертка для отвественного за выполнения кода в игровом(главном) потоке
    /// </summary>
    public interface IDispatcher
    {
        /// <summary>
        /// Переход в графический поток с выполнением action.
        /// </summary>
        /// <param name="action">Action.</param>
        /// <param name="caller">Source</param>
        void ToGameThread(Action action, [CallerMemberName] string caller = "");

        /// <summary>
        /// Переход в графический поток с выполнением действия sate с параметрами
        /// </summary>
        /// <typeparam name="T">Тип параметра</typeparam>
        /// <param name="action">Action</param>
        /// <param name="state">Параметр действия</param>
        /// <param name="caller">Source</param>
        void ToGameThread<T>(Action<T> action, T state, [CallerMemberName] string caller = "");

        /// <summary>
        /// Асинхронный переход в графический поток с выполнением действия action
        /// </summary>
        /// <param name="action">Action.</param>
        /// <param name="caller">Source</param>
        /// <returns>Task</returns>
        Task ToGameThreadAsync(Action action, [CallerMemberName] string caller = "");

        /// <summary>
        /// Асинхронный переход в графический поток с вызовом функции func
        /// </summary>
        /// <typeparam name="T">Тип результата выполнения функции func</typeparam>
        /// <param name="func">Функция</param>
        /// <param name="caller">Source</param>
        /// <returns>Task с результатом выполнения функции func</returns>
        Task<T> ToGameThreadAsync<T>(Func<T> func, [CallerMemberName] string caller = "");

        /// <summary>
        /// Выполнить асинхронную функцию в игровом потоке
        /// </summary>
        /// <param name="func">Функция вызова</param>
        /// <param name="caller">Source</param>
        /// <returns>Task функции func</returns>
        Task<Task> ToGameThreadAsync(Func<Task> func, [CallerMemberName] string caller = "");

        /// <summary>
        /// Выполнить функцию вызова func в игровом потоке
        /// </summary>
        /// <typeparam name="T">Тип результата</typeparam>
        /// <param name="func">Функция вызова</param>
        /// <param name="caller">Source</param>
        /// <returns>Task с помещенным в него результатом</returns>
        Task<Task<T>> ToGameThreadAsync<T>(Func<Task<T>> func, [CallerMemberName] string caller = "");
    }
}
