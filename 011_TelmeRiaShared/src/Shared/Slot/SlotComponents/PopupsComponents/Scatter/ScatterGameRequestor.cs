/*
 * Adapts a ScatterGameRequestAsync delegate to IScatterGameRequestor. The constructor stores the
 * delegate, and each request passes the selection index straight to it, returning the delegate's
 * task unchanged.
 */
namespace TelmeRia.Shared.Slot.Components.PopupsComponents.Scatter
{
    using TelmeRia.Core.ReelNetAPI.Model;
    using System.Threading.Tasks;
    using ScatterGameRequestAsync = TelmeRia.Slot.SlotCommon.LoadContext.ScatterGameRequestAsync;

    /// <summary>
    /// Dont use this requestor.
    /// Use <see cref="IScatterGameRequestor"/> instead.
    /// </summary>
    [System.Obsolete("Dont use this requestor. It uses delegate from LoadContext which is deprecated. Use TelmeRia.Shared.Slot.ScatterGameSelector.Requestor.IScatterGameRequestor instead.")]
    public class ScatterGameRequestor : IScatterGameRequestor
    {
        private readonly ScatterGameRequestAsync _requestor;

        public ScatterGameRequestor(ScatterGameRequestAsync requestor)
        {
            _requestor = requestor;
        }

        public Task<ScatterResponse> SendScatterRequestAsync(int selection)
        {
            // The stored delegate must be non-null, because Invoke on a null delegate throws
            // NullReferenceException.
            return _requestor.Invoke(selection);
        }
    }
}
