/*
 * Plays the swap that turns each multiplier icon of the current spin response into its substitute
 * icon. GetSwapAnimation builds a sequence on each call. For every multiplier position found, the
 * sequence first swaps the icon in the reel engine, then starts that cell's "transition" animation
 * and waits for it. SubstituteIcons does the swap by pairing the two icon-id lists from the
 * landing-icons config by position. The engine, the duration and the component index are lazy, so
 * each is resolved on first use rather than at construction.
 */
namespace TelmeRia.Slot.Slot.Slot270
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Core;
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Shared.Slot.ReelEngineInfra;
    using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
    using TelmeRia.Slot.Components.LandingAnimator;

    using TelmeRia.Slot.Actions.Lines;
    using global::Monosyne.Actions;
    using global::Monosyne.Actions.Interval;
    using global::Monosyne.Entities;
    using Index = global::Monosyne.Entities.Index;

    using ReelsEngine;
    using ReelsEngine.Components;

    using ReelsEngine.Container.Utils;
    using ReelsEngine.Icons;
    using ReelsEngine.Mapping;

    using Slots.Common.Utils;
    using static ReelsEngine.Utilites.IndexesUtils;

    internal class Slot270MultiplierIconsWinAnimationProvider : IMultiplierIconsWinAnimationProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Lazy<ReelEngine> _reelEngine;
        private readonly IList<int> _multiplierIconIds;
        private readonly IList<int> _substituteIconIds;
        /// <summary>
        /// Twice the "transition" animation length of the first multiplier icon, cast to whole
        /// milliseconds; for example, a 400 ms animation gives an 800 ms wait after each icon.
        /// </summary>
        private readonly Lazy<int> _animationDuration;
        private readonly Lazy<Index> _drawableIndex;
        public Slot270MultiplierIconsWinAnimationProvider(
            IResponseProvider<SpinResponse> responseProvider,
            IReelEngine reelEngine,
            ILandingIconsConfig landingIcons,
            IMultiReelEngine multiReelEngine)
        {
            _responseProvider = responseProvider;

            this._reelEngine = new Lazy<ReelEngine>(() => multiReelEngine.ReelEngines.First());
            this._multiplierIconIds = landingIcons.LandingIcons[LandingIconType.Multiplier];
            this._substituteIconIds = landingIcons.LandingIcons[LandingIconType.SubstituteIcon];
            this._animationDuration = new Lazy<int>(() => (int)reelEngine.IconModel
                .Icon(this._multiplierIconIds.First(), true).GetAnimation("transition").DurationInMilliseconds * 2);
            this._drawableIndex = new Lazy<Index>(() =>
                reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex));
        }


        public AbstractIntervalAction GetSwapAnimation()
        {
            var list = new List<AbstractIntervalAction>();

            // Keeps the sequence non-empty when the response holds no multiplier icons.
            list.Add(new EmptyIntervalAction(0));
            foreach (var iconIndex in _responseProvider.Current
                .FindIcons(this._multiplierIconIds))
            {
                list.Add(
                    new FuncIntervalAction(
                        () => SubstituteIcons(iconIndex)));
                // Fetched while the sequence is being built, not when it runs, so the animation
                // targets the entity present at build time.
                var entity = _reelEngine.Value.GetForceStopedEntity(iconIndex.Reel, iconIndex.Line);
                var action = new FuncIntervalAction(() =>
                {
                    this._reelEngine.Value.StartAnimation(entity, "transition", null);
                });
                list.Add(action);

                list.Add(new EmptyIntervalAction(this._animationDuration.Value));
            }

            return new SequenceInterval(list);
        }

        private void SubstituteIcons(IconIndex iconIndex)
        {
            var stopedEntity = this._reelEngine.Value.GetStopedEntity(iconIndex.Reel, iconIndex.Line);
            // The two lists are paired by position: the multiplier id at position k becomes the
            // substitute id at position k, so the substitute list must be at least as long. An id
            // that is not found gives -1, which is not a valid index.
            var index = this._multiplierIconIds.IndexOf(iconIndex.DrawableIndex);
            var newDrawableIndex = this._substituteIconIds[index];

            _reelEngine.Value.SubstituteEntity(iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex, newDrawableIndex, true);
            // After the swap, entities carrying the substitute marker are removed. The stopped
            // entity read before the swap then gets the new drawable index, so it matches the
            // substituted cell.
            _reelEngine.Value.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
            stopedEntity.Set(this._drawableIndex.Value, newDrawableIndex);
        }
    }
}
