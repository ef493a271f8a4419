/*
 * A disposable overlay controller that produces its UI node asynchronously and takes a
 * cancellation token for that work.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace Slots.Common.LobbyCustomization
{
    public interface IOverlayControllerBase : IDisposable
    {
        Task<AbstractNode> GetOverlayUiControlAsync(CancellationToken token);
    }
}
