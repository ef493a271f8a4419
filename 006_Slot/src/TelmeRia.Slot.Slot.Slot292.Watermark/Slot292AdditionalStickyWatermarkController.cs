/*
 * Plays the landing and fly animations for extra watermark icons in the current spin response and
 * adds their values to the progress indicator. There are two paths. The sequential path takes its
 * icons in position order and lands, waits, flies and counts each object in turn. The parallel
 * path does all of these steps once for the whole batch. Both paths load sticky objects through
 * the loader and keep them in _watermarkNodeList so Dispose can remove them. Each path disposes
 * its objects once it finishes.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot270.Configs;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot292.Watermark
{
    public class Slot292AdditionalStickyWatermarkController : IDisposable
    {
        private readonly List<Slot270StickyWatermarkUiControl> _watermarkNodeList = new List<Slot270StickyWatermarkUiControl>();
        private readonly ISlot270StickyWatermarkLoader _watermarkLoader;
        private readonly IStickyWatermarkLandingStateProvider _landingStateProvider;
        private readonly IWatermarkIconIdsProvider _watermarkIconIdsProvider;
        private readonly Slot292WatermarkIndicatorController _indicatorController;
        /// <summary>
        /// A second icon-id provider. It is used only to filter the icons again when the parallel
        /// path sums its progress.
        /// </summary>
        private readonly IWatermarkIconIdsProvider _iconIdsProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFramePulse _framePulse;
        private readonly IFlyActionProvider _flyActionProvider;
        private readonly Slot292WatermarkLandingSoundProvider _landingSoundProvider;
        private readonly IWatermarkIconsConfig _watermarkConfig;

        public Slot292AdditionalStickyWatermarkController(ISlot270StickyWatermarkLoader watermarkLoader,
                                                          IStickyWatermarkLandingStateProvider landingStateProvider,
                                                          IWatermarkIconIdsProvider watermarkIconIdsProvider,
                                                          Slot292WatermarkIndicatorController indicatorController,
                                                          IWatermarkIconIdsProvider iconIdsProvider,
                                                          IResponseProvider<SpinResponse> responseProvider,
                                                          IFramePulse framePulse,
                                                          IFlyActionProvider flyActionProvider,
                                                          Slot292WatermarkLandingSoundProvider landingSoundProvider,
                                                          IWatermarkIconsConfig watermarkConfig)
        {
            _watermarkLoader = watermarkLoader;
            _landingStateProvider = landingStateProvider;
            _watermarkIconIdsProvider = watermarkIconIdsProvider;
            _indicatorController = indicatorController;
            _iconIdsProvider = iconIdsProvider;
            _responseProvider = responseProvider;
            _framePulse = framePulse;
            _flyActionProvider = flyActionProvider;
            _landingSoundProvider = landingSoundProvider;
            _watermarkConfig = watermarkConfig;
        }

        public async Task ProcessSequentialAnimatedWatermarkObjectsAsync(CancellationToken token)
        {
            var dynamicIcons = GetDynamicIcons();
            var iconsToAnimate = _watermarkIconIdsProvider.GetSequentalAnimatedIconIds(dynamicIcons);

            if (iconsToAnimate.IsNullOrEmpty())
            {
                return;
            }

            // Ordering by position runs the sequence across the grid in position order.
            // orderedIcons[i] must match waterMarkObjectsList[i], which holds when the loader
            // returns one object per icon in input order.
            var orderedIcons = iconsToAnimate.OrderBy(c => c.position).ToList();
            var waterMarkObjectsList = await _watermarkLoader.LoadStickyObjectsAsync<Slot270StickyWatermarkUiControl>(orderedIcons);

            if (waterMarkObjectsList.IsNullOrEmpty())
            {
                return;
            }

            // The objects are added before any animation starts, so Dispose can remove them if the
            // sequence stops early.
            _watermarkNodeList.AddRange(waterMarkObjectsList);

            for (int i = 0; i < waterMarkObjectsList.Count; i++)
            {
                // Cancellation is checked once per object. An early return leaves the loaded
                // objects in _watermarkNodeList until Dispose.
                if (token.IsCancellationRequested)
                    return;

                var stickyWatermarkObject = waterMarkObjectsList[i];
                var landingState = _landingStateProvider.GetLandingState(stickyWatermarkObject.IconId);
                var sound = _landingSoundProvider.GetSound(stickyWatermarkObject.IconId);
                sound.Play();

                // Each object finishes its landing state, pauses for the configured delay, flies
                // alone and adds its own value before the next one starts. With values 2 and 3,
                // progress rises by 2 and then by 3.
                await stickyWatermarkObject.SetStateAsync(landingState, token);
                await GameTimer.Wait(_watermarkConfig.BeforeFlyDelayDuration, token: token);

                await _framePulse.StartActionSafeAsync(_flyActionProvider.GetSingleFlyAction(stickyWatermarkObject), token);

                await _indicatorController.AddIntoCurrentProgressAsync(orderedIcons[i].value, token);
            }

            DisposeStickyObjects();
        }

        public async Task ProcessParallelAnimatedWatermarkObjectsAsync(CancellationToken token)
        {
            var dynamicIcons = GetDynamicIcons();
            var filteredIcons = _watermarkIconIdsProvider.GetParallelAnimatedIconIds(dynamicIcons);

            if (filteredIcons.IsNullOrEmpty())
            {
                return;
            }

            // WithCancellation lets the token end the wait for the loader.
            var watermarkObjectsList = await _watermarkLoader.LoadStickyObjectsAsync<Slot270StickyWatermarkUiControl>(filteredIcons).WithCancellation(token);
            _watermarkNodeList.AddRange(watermarkObjectsList);
            // One sound, chosen by the first icon's id, plays for the whole batch.
            _landingSoundProvider.GetSound(filteredIcons.First().id).Play();

            await SetAllObjectsState(watermarkObjectsList, token);
            await GameTimer.Wait(_watermarkConfig.BeforeFlyDelayDuration, token: token);
            // All objects land, wait and fly together, and progress rises once.
            await _framePulse.StartActionSafeAsync(_flyActionProvider.GetFlyAction(watermarkObjectsList), token);

            // The values are summed after filtering again through _iconIdsProvider. For example,
            // icons worth 1, 2 and 4 add 7 in one step.
            var amount = _iconIdsProvider.GetParallelAnimatedIconIds(filteredIcons).Sum(i => i.value);
            await _indicatorController.AddIntoCurrentProgressAsync(amount, token);
            DisposeStickyObjects();
        }

        private Task SetAllObjectsState(List<Slot270StickyWatermarkUiControl> waterMarkObjectsList, CancellationToken token)
        {
            // The state and its duration come from the first object only, so every object in the
            // batch gets the same state. The wait lasts as long as that state's action on the
            // first object's first child.
            var state = _landingStateProvider.GetLandingState(waterMarkObjectsList.First().IconId);
            var duration = (waterMarkObjectsList.First().Children.First() as ControlNode)?.GetStateActionDuration(state);

            waterMarkObjectsList.ForEach(w => w.SetState(state));
            return GameTimer.Wait((int)duration.Value, token: token);
        }

        public void Dispose()
        {
            DisposeStickyObjects();
        }

        private void DisposeStickyObjects()
        {
            _watermarkNodeList.ForEach(i => i.RemoveFromParentAndDispose());
            _watermarkNodeList.Clear();
        }
        /// <summary>
        /// Copies the response's icons into a list on each call.
        /// </summary>
        private List<DynamicIcon> GetDynamicIcons() => _responseProvider.Current.GetDynamicIcons().ToList();
    }
}
