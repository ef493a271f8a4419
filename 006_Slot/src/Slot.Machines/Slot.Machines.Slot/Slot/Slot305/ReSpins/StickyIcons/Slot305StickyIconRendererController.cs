/*
 * Builds one sticky-icon renderer per engine for each slot mode and drives them through a respin
 * cycle. CreateStickyRenderers must run first; until then the list is empty and every other call
 * does nothing. Each renderer is stored with its mode and its engine's reel mapping. PreStickIcons
 * activates the renderers of one mode and gives each one its slice of the current view reels.
 * PlayWinAnimationAsync animates the renderers of a mode that have stuck icons. UnStickIcons
 * deactivates and clears every renderer, whatever its mode, and Dispose disposes all of them.
 */
namespace TelmeRia.Slot.Slot.Slot305.ReSpins.StickyIcons
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Slot.MultiEngine;
    using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky;
    using TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.StickyIcons.Sticky;
    using TelmeRia.Slot.Slot.Slot305.Config;
    using TelmeRia.Slot.Slot.Slot305.SlotSwitcher;
    using TelmeRia.Slot.SlotCommon.Slot252;
    using Slots.Common.Utils;

    internal class Slot305StickyIconRendererController : ISlot305StickyIconRendererController
    {
        private readonly ISlot252SlotSwitcherConfig _switcherConfig;
        private readonly Slot305IconsConfig _slotIconsConfig;
        private readonly IMultiEngineReelMapping _reelMapping;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot305EngineIndexesProvider _engineIndexesProvider;
        private readonly Func<Slot280WHStickyIconRendererDto, Slot305StickyIconRenderer> _factory;
        /// <summary>
        /// CreateStickyRenderers appends to this list and nothing removes from it.
        /// </summary>
        private readonly IList<Slot305StickyIconRendererInfo> _stickyRenderers = new List<Slot305StickyIconRendererInfo>();

        private const string LandingSoundName = "icon_special_moon";
        private const string WinSoundName = "icon_special_moon_win";

        public Slot305StickyIconRendererController(
            ISlot252SlotSwitcherConfig switcherConfig,
            Slot305IconsConfig slotIconsConfig,
            IMultiEngineReelMapping reelMapping,
            IResponseProvider<SpinResponse> responseProvider,
            Slot305EngineIndexesProvider engineIndexesProvider,
            Func<Slot280WHStickyIconRendererDto, Slot305StickyIconRenderer> factory)
        {
            _switcherConfig = switcherConfig;
            _slotIconsConfig = slotIconsConfig;
            _reelMapping = reelMapping;
            _responseProvider = responseProvider;
            _engineIndexesProvider = engineIndexesProvider;
            _factory = factory;
        }

        public void CreateStickyRenderers()
        {
            // Normal and jackpot small sticky ids are joined, so one renderer per engine handles
            // both kinds.
            List<int> smallIds = _slotIconsConfig.SmallStickyIconsIds
                .Concat(_slotIconsConfig.SmallStickyJackpotIconsIds)
                .ToList();

            List<int> bigIds = _slotIconsConfig.BigStickyIconsIds
                .Concat(_slotIconsConfig.BigStickyJackpotIconsIds)
                .ToList();

            ProcessIcons(_switcherConfig.RegularSlotMode, _engineIndexesProvider.RegularEngines, _slotIconsConfig.SmallStickyMoonIconId, smallIds);
            ProcessIcons(_switcherConfig.RespinSlotMode, _engineIndexesProvider.ReSpinEngines, _slotIconsConfig.SmallStickyMoonIconId, smallIds);
            ProcessIcons(_switcherConfig.RespinGiantReelSlotMode, _engineIndexesProvider.GiantReSpinSmallEngines, _slotIconsConfig.SmallStickyMoonIconId, smallIds);
            // The giant-respin mode gets two groups: small engines with the small moon and small
            // ids, and big engines with the big moon and big ids. PreStickIcons for that mode
            // covers both groups.
            ProcessIcons(_switcherConfig.RespinGiantReelSlotMode, _engineIndexesProvider.GiantReSpinBigEngines, _slotIconsConfig.BigStickyMoonIconId, bigIds);
        }

        private void ProcessIcons(int mode, IList<int> engineIndexes, int bgIconId, IList<int> stickyIconsIds)
        {
            // Builds a DTO per engine. Only the engine index changes between calls; the background
            // icon, the sticky ids and the two sound names stay the same.
            var dtoFunc = new Func<int, Slot280WHStickyIconRendererDto>(engineIndex =>
                new Slot280WHStickyIconRendererDto(
                    engineIndex,
                    bgIconId,
                    stickyIconsIds,
                    LandingSoundName,
                    WinSoundName));

            CreateRenderers<Slot305StickyIconRenderer, Slot280WHStickyIconRendererDto>(mode, engineIndexes, dtoFunc, _factory);
        }

        /// <summary>
        /// For each engine index, builds the DTO, creates a renderer through the factory and stores
        /// it with the mode and ReelMappings[engineIndex].
        /// </summary>
        private void CreateRenderers<TRenderer, TDto>(int mode, IList<int> engineIndexes, Func<int, TDto> dtoFunc, Func<TDto, TRenderer> factory)
            where TRenderer : ISlot280StickyIconRenderer
        {
            foreach (var engineIndex in engineIndexes)
            {
                var dto = dtoFunc(engineIndex);
                var renderer = factory(dto);

                var mapping = _reelMapping.ReelMappings[engineIndex];
                var rendererInfo = new Slot305StickyIconRendererInfo(mode, mapping, renderer);
                _stickyRenderers.Add(rendererInfo);
            }
        }

        public void PreStickIcons(int mode)
        {
            // The query is deferred and runs once for each ForEach. All matching renderers are
            // activated before any of them receives icons.
            var stickyRenderers = _stickyRenderers.Where(x => x.Mode == mode);

            stickyRenderers.ForEach(x => x.Renderer.IsActive = true);
            // Each renderer gets only the part of the current view reels that its mapping covers.
            stickyRenderers.ForEach(x => x.Renderer.PreStickIcons(x.Mapping.ExtractSubViewReels(_responseProvider.Current.ViewReels)));
        }

        public Task PlayWinAnimationAsync(int mode, CancellationToken token)
        {
            // Entries are grouped by renderer Id, so renderers that share an Id animate only once.
            // If nothing matches, WhenAll returns a task that has already completed.
            return Task.WhenAll(_stickyRenderers.Where(x => x.Mode == mode && x.Renderer.HasStickedIcons)
                .GroupBy(x => x.Renderer.Id)
                .Select(x => x.First().Renderer.PlayWinAnimationAsync(token)));
        }

        public void UnStickIcons()
        {
            // Every renderer is deactivated, in all modes, before any of them unsticks its icons.
            _stickyRenderers.ForEach(x => x.Renderer.IsActive = false);
            _stickyRenderers.ForEach(x => x.Renderer.UnStickIcons());
        }

        public void Dispose()
        {
            _stickyRenderers.ForEach(x => x.Renderer.Dispose());
        }
    }

    /// <summary>
    /// Holds the mode a renderer belongs to, the reel mapping used to cut its view reels, and the
    /// renderer itself.
    /// </summary>
    internal class Slot305StickyIconRendererInfo
    {
        public int Mode { get; }

        public MultiEngineReelMapping Mapping { get; }

        public ISlot280StickyIconRenderer Renderer { get; }

        public Slot305StickyIconRendererInfo(int mode, MultiEngineReelMapping mapping, ISlot280StickyIconRenderer renderer)
        {
            Mode = mode;
            Mapping = mapping;
            Renderer = renderer;
        }
    }
}
