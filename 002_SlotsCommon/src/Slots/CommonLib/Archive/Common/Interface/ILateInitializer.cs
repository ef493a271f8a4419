namespace Slots.Common
{
    /// <summary>
    /// Компонент позволяющий провести отложенную инициализацию
    /// </summary>
    public interface ILateInitializer
    {
        /// <summary>
        /// Инициализация
        /// </summary>
        void Initialize();

        /// <summary>
        /// Повторная инициализация для приведения отрытого компонета в чистое состояние
        /// </summary>
        void Refresh();
    }
}
