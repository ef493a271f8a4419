/*
 * Re-raises the reel engine's ReelAccelerated notifications through its own event and passes the
 * reel index on unchanged. Initialize attaches the handler, and Dispose detaches it.
 */
namespace TelmeRia.Slot.Slot.Slot322
{
    using System;
    using TelmeRia.Core;
    public class Slot322EngineProvider : IDisposable
    {
        private readonly Lazy<IReelEngine> _reelEngine;

        public event Action<int> ReelAccelerated;

        public Slot322EngineProvider(IReelEngine engine)
        {
            _reelEngine = new Lazy<IReelEngine>(() => engine);
        }

        public void Initialize()
        {
            _reelEngine.Value.ReelAccelerated += OnReelAccelerated;
        }

        private void OnReelAccelerated(int reelIndex)
        {
            ReelAccelerated?.Invoke(reelIndex);
        }

        public void Dispose()
        {
            // Only Initialize reads the lazy value, so if Initialize never ran there is nothing to
            // detach and the engine is left untouched.
            if (_reelEngine.IsValueCreated)
            {
                _reelEngine.Value.ReelAccelerated -= OnReelAccelerated;
            }
        }
    }
}
