using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Common.Events
{
    // An event whose sender awaits Task until the receiver that handled it calls Release.
    public class AwaitEvent
    {
        private readonly TaskCompletionSource<bool> _completion = new TaskCompletionSource<bool>();

        public Task Task => _completion.Task;

        public bool IsReleased => _completion.Task.IsCompleted;

        public void Release() => _completion.TrySetResult(true);
    }
}
