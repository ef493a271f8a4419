/*
 * Holds a replaceable CancellationTokenSource: Cancel signals the current source, and Reset swaps
 * in a fresh one, so tokens read earlier stay tied to the old source.
 */
using System.Threading;

namespace TelmeRia.Slot.Slot.Slot361
{
    public class Slot361CancellationToken
    {
        private CancellationTokenSource _cancellationTokenSource;
        public CancellationToken CancellationToken => _cancellationTokenSource.Token;

        public Slot361CancellationToken()
        {
            _cancellationTokenSource = new CancellationTokenSource();
        }
     
        public void Cancel() => _cancellationTokenSource.Cancel();

        public void Reset() => _cancellationTokenSource = new CancellationTokenSource();
    }
}
