/*
 * Swaps scatter icons on the reels for sticky overlays and back again. ShowStickyIcons finds each
 * scatter id from the config map in the current view reels and awaits a static overlay at each
 * position. It then writes the empty icon into those reel entities and starts the animated
 * overlays. RestoreIcons writes each scatter's mapped replacement id into the reel entities and
 * hides all overlays. Both recompute scatter positions from the current response each time.
 */
namespace TelmeRia.Slot.Slot.Slot285.Sticky
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core;
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Core.ReelNetAPI;
    using Monosyne.Entities;
    using Index = Monosyne.Entities.Index;
    using ReelsEngine.Components;
    using Slots.Common.StagesBase;
    using Slots.Common.Utils;

    public class Slot285StickyIconsController
    {
        private readonly Slot285ScatterConfig _scatterConfig;
        private readonly IStageHolder _stageHolder;
        private readonly Slot285StickyIconsControl _stickyIconsControl;

        private readonly Lazy<Index> _drawableIndex;
        private readonly IReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot285StickyIconsController(IResponseProvider<SpinResponse> responseProvider,
            Slot285StickyIconsControl stickyIconsControl, Slot285ScatterConfig scatterConfig, IReelEngine reelEngine,
            IStageHolder stageHolder)
        {
            this._responseProvider = responseProvider;
            this._stickyIconsControl = stickyIconsControl;
            this._reelEngine = reelEngine;
            this._stageHolder = stageHolder;
            this._scatterConfig = scatterConfig;
            this._drawableIndex = new Lazy<Index>(() =>
                reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex));
        }

        /// <summary>
        /// Recomputed on every access, so each step reads the current response's view reels again.
        /// </summary>
        private IList<IconIndex> ScatterIconIndexes =>
            this.ViewReels
                .Find(this._scatterConfig.ScatterIconMap.Keys.ToList());

        private List<List<int>> ViewReels => this._responseProvider.Current.ViewReels;

        public async Task ShowStickyIcons()
        {
            // Uses the token of the stage that is active when the method is called; cancellation
            // ends the sequence without an error.
            var token = this._stageHolder.CurrentStage.StageCancellationToken;
            try
            {
                // Static overlays are awaited one by one before any reel icon is blanked, so each
                // position is covered before its icon is emptied.
                await this.SwapStaticAsync(token);
                this.HideIcon();
                this.ShowStickyAnim(token);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private async Task SwapStaticAsync(CancellationToken token)
        {
            foreach (var index in this.ScatterIconIndexes)
            {
                // The position from GetIconPosition becomes the holder index in the sticky
                // control, and the icon's drawable id picks the icon_N state.
                await this._stickyIconsControl.StaticStickyIconAsync(this.ViewReels.GetIconPosition(index),
                    index.DrawableIndex, token);
            }
        }

        private void HideIcon()
        {
            // A null entity from GetForceStopedEntity is skipped; every other entity gets the
            // empty icon id.
            this.ScatterIconIndexes.ForEach(index =>
                this._reelEngine.GetForceStopedEntity(index.Reel, index.Line)
                    ?.Set<int>(this._drawableIndex.Value, this._scatterConfig.EmptyIcon));
        }

        private void ShowScatterSymbols()
        {
            // Writes the mapped value for the found id; for example, scatter 1 becomes 19 in the
            // drawable index.
            this.ScatterIconIndexes.ForEach(index =>
                this._reelEngine.GetForceStopedEntity(index.Reel, index.Line)?.Set<int>(this._drawableIndex.Value,
                    this._scatterConfig.ScatterIconMap[index.DrawableIndex]));
        }

        private void ShowStickyAnim(CancellationToken token)
        {
            this.ScatterIconIndexes.ForEach(index =>
            {
                // The animation tasks are started but not awaited, so ShowStickyIcons completes
                // before they finish.
                this._stickyIconsControl.StickyIconAsync(this.ViewReels.GetIconPosition(index), index.DrawableIndex,
                    token);
            });
        }

        public void RestoreIcons()
        {
            // Only OperationCanceledException is caught; the icon writes run first and the
            // overlays are hidden after them.
            try
            {
                this.ShowScatterSymbols();
                this.HideSticky();
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void HideSticky()
        {
            this._stickyIconsControl.HideScatters(this._stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
