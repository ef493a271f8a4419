namespace ZALVETIA.Common.Model.Utils
{
    /// <summary>
    /// Результат выполнения выполнения "безопасного" кода
    /// </summary>
    public class SafeCallResult
    {
        /// <summary>
        /// Успешность завершения операции
        /// </summary>
        public bool Success { get; set; }
    }

    public class SafeCallResult<TResult> : SafeCallResult
    {
        public TResult Result { get; set; }
    }
}
