/*
 * Disposable controller with separate Start and Process calls for deep links.
 */
using System;

namespace Slots.Common.DeepLinks
{
    public interface IDeepLinkController : IDisposable
    {
        void Start();
        void Process();
    }
}
