/*
 * Switches the animation reel engine of a multi-engine machine on and off as interval actions,
 * after copying the regular engine's view reels onto it. Initialize caches the drawable component
 * index from the animation engine's entities engine, and SetViewReels writes icon ids through that
 * index, so Initialize has to run before an enable action plays. Both actions test IsAvailable
 * when they run, not when they are built; it reads the holder's win lines for the regular engine
 * and the current response's re-spin count.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using ReelsEngine.Components;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.Components.AnimMultiReelEngine.Maas
{
    /// <summary>
    /// The Maas machines' animation reel engine (AnimMultiReelEngineComponent without the old machine environment):
    /// when the spin wins, enabling it shows the regular engine's view reels of the response on the animation engine
    /// and switches it on; disabling switches it off again.
    /// </summary>
    public class MaasAnimMultiReelEngineComponent : SlotComponent, IAnimMultiReelEngine
    {
        /// <summary>
        /// Position of the animation engine in the multi engine's ReelEngines (4 unless the
        /// constructor is given another); subclasses read it.
        /// </summary>
        protected readonly int AnimEngineIndex;
        private readonly int _regularEngineIndex;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiEngineResponseHolder _responseHolder;
        /// <summary>
        /// Unset until Initialize runs; SetViewReels depends on it.
        /// </summary>
        private Index _drawIndex;

        public MaasAnimMultiReelEngineComponent(IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider, IMultiEngineResponseHolder responseHolder,
            int animEngineIndex = 4, int regularEngineIndex = 0)
        {
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _responseHolder = responseHolder;
            AnimEngineIndex = animEngineIndex;
            _regularEngineIndex = regularEngineIndex;
        }

        public override void Initialize()
        {
            base.Initialize();
            _drawIndex = _multiReelEngine.ReelEngines[AnimEngineIndex].EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
        }

        /// <summary>
        /// Each read builds a new action. It switches the engine off only while IsAvailable still
        /// holds when the action runs.
        /// </summary>
        public virtual AbstractIntervalAction DisableAnimEngine => new FuncIntervalAction(() =>
        {
            if (IsAvailable)
            {
                SetActiveAnimEngine(false);
            }
        });

        public AbstractIntervalAction EnableAnimEngine => new FuncIntervalAction(() =>
        {
            if (IsAvailable)
            {
                // The icons are copied before the engine is activated, so it appears already
                // showing the regular engine's result.
                SetViewReels(_multiReelEngine.ReelEngines[AnimEngineIndex], _responseHolder.SubViewReels[_regularEngineIndex]);
                SetActiveAnimEngine(true);
            }
        });

        protected virtual bool IsAvailable
        {
            get
            {
                // May be null, which makes the engine unavailable.
                var winLines = _responseHolder.SubWinLines[_regularEngineIndex];
                // Only a line with LineIndex above 0, or a scatter line, counts; a lone line with
                // LineIndex 0 that is not a scatter leaves the engine unavailable.
                if (winLines != null && winLines.Any(line => line.LineIndex > 0 || line.IsScatter))
                {
                    // Even with a win, the engine is available only once no re-spins remain:
                    // ReSpinCount 2 gives false, 0 gives true.
                    return _responseProvider.Current.ReSpinCount == 0;
                }
                return false;
            }
        }

        protected virtual void SetViewReels(TelmeRia.Core.ReelEngine engine, List<List<int>> viewReels)
        {
            // The outer list is the reel and the inner list the position on it. For 5 reels of 3
            // icons this makes 15 Set calls; positions with no stopped entity are skipped.
            for (int i = 0; i < viewReels.Count; i++)
            {
                for (int j = 0; j < viewReels[i].Count; j++)
                {
                    engine.GetStopedEntity(i, j)?.Set(_drawIndex, viewReels[i][j]);
                }
            }
        }

        protected void SetActiveAnimEngine(bool enable) => _multiReelEngine.ReelEngines[AnimEngineIndex].Active = enable;
    }
}
