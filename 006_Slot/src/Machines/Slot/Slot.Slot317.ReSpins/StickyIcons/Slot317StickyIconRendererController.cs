/*
 * Builds one sticky-icon renderer per engine of the re-spin slot mode and fans every later call
 * out to those renderers, running their asynchronous work in parallel through Task.WhenAll.
 * CreateStickyRenderers must run first, because it fills the shared renderer list that every other
 * method reads, pairing each renderer with its mode and its reel mapping. PreStickIconsAsync
 * activates a mode's renderers and hands each one its own slice of the spin's view reels. The
 * multiplier and win calls then target all renderers, one mode, or one engine, while UnStickIcons
 * deactivates and unsticks every renderer and Dispose releases them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot317.Config;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons
{
    internal class Slot317StickyIconRendererController : ISlot317StickyIconRendererController, IDisposable
    {
        /// <summary>
        /// Filled only by ProcessIcons. Before CreateStickyRenderers runs it is empty, so every
        /// Task method completes at once with no work.
        /// </summary>
        private readonly IList<Slot317StickyIconRendererInfo> _stickyRenderers =
            new List<Slot317StickyIconRendererInfo>();

        /// <summary>
        /// The same id list is handed to every renderer through its DTO.
        /// </summary>
        private readonly IList<int> _allStickyIcons;
        private readonly int _reSpinsSlotMode;
        private readonly ISlotSwitcherEngineConfig _switcherConfig;
        private readonly Slot317RespinConfig _respinConfig;
        private readonly IMultiEngineReelMapping _reelMapping;
        private readonly Func<Slot317StickyIconRendererDto, Slot317StickyIconRenderer> _factory;

        /// <summary>
        /// Both sound names are passed unchanged to each renderer.
        /// </summary>
        private const string LandingSoundName = "icon_special_moon";
        private const string WinSoundName = "icon_special_moon_win";

        /// <summary>
        /// Keyed by engine index, so it relies on each renderer having a distinct engine index,
        /// since ToDictionary throws on a repeated key. A new dictionary is built on each read.
        /// </summary>
        public IDictionary<int, IList<IconIndex>> ExistingPosition => _stickyRenderers.ToDictionary(
            i => i.Renderer.EngineIndex,
            i => i.Renderer.ExistingPositions
        );

        public Slot317StickyIconRendererController(
            IList<int> allStickyIcons,
            int reSpinsSlotMode,
            ISlotSwitcherEngineConfig switcherConfig,
            Slot317RespinConfig respinConfig,
            IMultiEngineReelMapping reelMapping,
            Func<Slot317StickyIconRendererDto, Slot317StickyIconRenderer> factory
        )
        {
            _allStickyIcons = allStickyIcons;
            _reSpinsSlotMode = reSpinsSlotMode;
            _switcherConfig = switcherConfig;
            _respinConfig = respinConfig;
            _reelMapping = reelMapping;
            _factory = factory;
        }

        public void CreateStickyRenderers()
        {
            // Engine indexes come from the switcher config for the re-spin mode fixed at
            // construction.
            var indexes = _switcherConfig.GetModeEngineIndexes(_reSpinsSlotMode);
            var ids = _allStickyIcons;

            ProcessIcons(_reSpinsSlotMode, indexes, ids);
        }

        private void ProcessIcons(int mode, IList<int> engineIndexes, IList<int> stickyIconsIds)
        {
            // The line index is the position in the engine list, not the engine index: engines [3,
            // 4, 5] get line indexes 0, 1 and 2.
            var lineIndex = 0;
            foreach (var engineIndex in engineIndexes)
            {
                var dto = new Slot317StickyIconRendererDto(
                    engineIndex,
                    lineIndex++,
                    _respinConfig.CoinsMultiplierAnimationDelay,
                    stickyIconsIds,
                    LandingSoundName,
                    WinSoundName
                );
                var renderer = _factory(dto);
                // The mapping is kept so that PreStickIconsAsync can cut this engine's reels out
                // of the full response.
                var mapping = _reelMapping.ReelMappings[engineIndex];
                var stickyRenderer = new Slot317StickyIconRendererInfo(mode, mapping, renderer);
                _stickyRenderers.Add(stickyRenderer);
            }
        }

        public bool IsIconExist(int engineIndex, int reel)
        {
            // True only if the engine belongs to the re-spin mode and the first renderer for it
            // holds a position whose point equals (reel, 0). With no matching renderer the ?.
            // chain yields null, and == true turns that into false.
            return _switcherConfig.GetModeEngineIndexes(_reSpinsSlotMode).Contains(engineIndex) &&
                   _stickyRenderers
                       .FirstOrDefault(i => i.Renderer.EngineIndex == engineIndex)
                       ?.Renderer.ExistingPositions.Select(i => i.AsPoint())
                       .Contains(new Monosyne.Point(reel, 0)) == true;
        }

        public Task PreStickIconsAsync(int mode, SpinResponse response, CancellationToken token)
        {
            // The query is deferred and runs twice, once to activate and once to start
            // pre-sticking, so every renderer of the mode is active before any pre-stick task
            // starts.
            var enumerable = _stickyRenderers
                .Where(x => x.Mode == mode);
            enumerable.ForEach(
                x => x.Renderer.IsActive = true
            );
            return Task.WhenAll(
                enumerable
                    .Select(x => x.Renderer.PreStickIconsAsync(
                            x.Mapping.ExtractSubViewReels(response.ViewReels),
                            token
                        )
                    )
            );
        }

        /// <summary>
        /// Applies to all renderers regardless of mode or position.
        /// </summary>
        public Task ApplyMultiplierAsync(int multiplier, CancellationToken token)
        {
            return Task.WhenAll(
                _stickyRenderers.Select(x => x.Renderer.ApplyMultiplierAsync(multiplier, token))
            );
        }

        public Task PlayWinAnimationAsync(int mode, CancellationToken token)
        {
            return Task.WhenAll(
                _stickyRenderers
                    .Where(x => x.Mode == mode)
                    .Select(x => x.Renderer.PlayWinAnimationAsync(token)
                    )
            );
        }

        public Task SetMultiplierAsync(
            int mode,
            int engineIndex,
            string stateName,
            IList<IconIndex> positions,
            CancellationToken token
        )
        {
            var tasks = new List<Task>();

            // Renderers are matched by engine index only, and each gets just the requested
            // positions it already holds: existing {A, B} with requested {B, C} gives [B].
            var renderers = _stickyRenderers
                .Where(r => r.Renderer.EngineIndex == engineIndex);
            foreach (var renderer in renderers)
            {
                // Джойн позиций реелов
                var combinedPositions = renderer.Renderer.ExistingPositions
                    .Intersect(positions).ToList();
                tasks.Add(renderer.Renderer.SetMultiplierAsync(stateName, combinedPositions, token));
            }

            return Task.WhenAll(tasks);
        }

        public Task ApplyMultiplierAsync(
            int mode,
            int engineIndex,
            int multiplier,
            IList<IconIndex> positions,
            CancellationToken token
        )
        {
            var tasks = new List<Task>();

            // Same matching and intersection as SetMultiplierAsync, but passes a numeric
            // multiplier instead of a state name.
            var renderers = _stickyRenderers
                .Where(r => r.Renderer.EngineIndex == engineIndex);
            foreach (var renderer in renderers)
            {
                // Джойн позиций реелов
                var combinedPositions = renderer.Renderer.ExistingPositions
                    .Intersect(positions).ToList();
                tasks.Add(
                    renderer.Renderer.ApplyMultiplierAsync(
                        multiplier,
                        combinedPositions,
                        token
                    )
                );
            }

            return Task.WhenAll(tasks);
        }

        public void UnStickIcons()
        {
            // Two passes, so every renderer is inactive before any of them unsticks its icons.
            _stickyRenderers.ForEach(
                x => x.Renderer.IsActive = false
            );
            _stickyRenderers.ForEach(
                x => x.Renderer.UnStickIcons()
            );
        }

        public void Dispose()
        {
            // The renderers stay in the list after disposal.
            _stickyRenderers.ForEach(x => x.Renderer.Dispose());
        }
    }
}
