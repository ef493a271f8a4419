/*
 * Pairs a call's result with whether it finished without a handled exception.
 */
namespace Slots.Common.Network
{
    public class SafeCallResult<TResult>
    {
        public bool Success { get; set; }
        public TResult Result { get; set; }
    }
}
