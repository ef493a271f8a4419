namespace Slots.Common.Controllers
{
    /// <summary>
    /// What an operation gave back (ICreateControllerCommand: the created controller, or its result),
    /// and whether it succeeded at all.
    /// </summary>
    public class OperationResult<T>
    {
        public OperationResult(bool isSuccess, T result)
        {
            IsSuccess = isSuccess;
            Result = result;
        }

        public bool IsSuccess { get; }

        public T Result { get; }
    }
}
