/*
 * Keeps one sticky icon renderer for each engine, together with the game mode that engine belongs
 * to, its position within that mode's engines and its reel mapping. CreateStickyRenderers fills
 * the list from four groups of slot types, each with its own factory call. The other public
 * methods then select entries by mode, or by mode and slot index, to pre-stick, unstick or play
 * wins. Pre-sticking reads the current spin response, so a response must be available whenever
 * PreStickIcons or PreStickBaseGameIcons runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot3;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.Slots.AllMine.StickyIcons;
using TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.StickyIcons.Sticky;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky
{
    /// <summary>
    /// The sticky icon renderers of slot 280, one an engine, by the mode and slot the engine shows: Wild Howl's on
    /// slot 1's engines, Pearls From The Deep's on slot 2's (small on its regular engines, big on its giant reel ones),
    /// All Mine's on slot 3's re-spins engine (as Slot305StickyIconRendererController does for 305).
    /// </summary>
    internal class Slot280StickyIconRendererController : ISlot280ModeStickyIconRendererController, IDisposable
    {
        /// <summary>
        /// Both sound names go to every renderer made by _whFactory; renderers from _amFactory take
        /// no sound names.
        /// </summary>
        private const string LandingSoundName = "icon_special_moon";
        private const string WinSoundName = "icon_special_moon_win";

        private readonly ISlot280Slot1IconsConfig _slot1IconsConfig;
        private readonly ISlot280Slot2IconsConfig _slot2IconsConfig;
        private readonly ISlot280Slot3IconsConfig _slot3IconsConfig;
        private readonly Slot280SlotConfigurator _slotConfigurator;
        private readonly IMultiEngineReelMapping _reelMapping;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Func<Slot280WHStickyIconRendererDto, Slot280WHStickyIconRenderer> _whFactory;
        private readonly Func<Slot280AMStickyIconRendererDto, Slot280AMStickyIconRenderer> _amFactory;
        /// <summary>
        /// Filled once by CreateStickyRenderers and never cleared; until then, every selecting
        /// method finds nothing and does nothing.
        /// </summary>
        private readonly IList<Slot280StickyIconRendererInfo> _stickyRenderers = new List<Slot280StickyIconRendererInfo>();

        public Slot280StickyIconRendererController(ISlot280Slot1IconsConfig slot1IconsConfig, ISlot280Slot2IconsConfig slot2IconsConfig,
            ISlot280Slot3IconsConfig slot3IconsConfig, Slot280SlotConfigurator slotConfigurator, IMultiEngineReelMapping reelMapping,
            IResponseProvider<SpinResponse> responseProvider,
            Func<Slot280WHStickyIconRendererDto, Slot280WHStickyIconRenderer> whFactory,
            Func<Slot280AMStickyIconRendererDto, Slot280AMStickyIconRenderer> amFactory)
        {
            _slot1IconsConfig = slot1IconsConfig;
            _slot2IconsConfig = slot2IconsConfig;
            _slot3IconsConfig = slot3IconsConfig;
            _slotConfigurator = slotConfigurator;
            _reelMapping = reelMapping;
            _responseProvider = responseProvider;
            _whFactory = whFactory;
            _amFactory = amFactory;
        }

        public void CreateStickyRenderers()
        {
            // Built once here, so all renderers of the small group share one list and all
            // renderers of the big group share another.
            var smallIds = _slot2IconsConfig.SmallStickyIconsIds.Concat(_slot2IconsConfig.SmallJackpotIconsIds).ToList();
            var bigIds = _slot2IconsConfig.BigStickyIconsIds.Concat(_slot2IconsConfig.BigJackpotIconsIds).ToList();

            // Slot 1 engines get slot 1's sticky moon icon and sticky ids, without any jackpot
            // ids.
            AddRenderers(new[] { Slot280SlotType.BaseGameSlot1, Slot280SlotType.FreeSpinsSlot1, Slot280SlotType.ReSpinsSlot1 },
                engineIndex => _whFactory(new Slot280WHStickyIconRendererDto(engineIndex, _slot1IconsConfig.StickyMoonIconId,
                    _slot1IconsConfig.StickyIconsIds, LandingSoundName, WinSoundName)));
            AddRenderers(new[] { Slot280SlotType.BaseGameSlot2, Slot280SlotType.FreeSpinsSlot2, Slot280SlotType.ReSpinsSlot2 },
                engineIndex => _whFactory(new Slot280WHStickyIconRendererDto(engineIndex, _slot2IconsConfig.SmallStickyMoonIconId,
                    smallIds, LandingSoundName, WinSoundName)));
            // The giant reel engines differ from the regular slot 2 engines only in the big moon
            // icon and the big id list.
            AddRenderers(new[] { Slot280SlotType.FreeSpinsSlot2GiantReel, Slot280SlotType.ReSpinsSlot2GiantReel },
                engineIndex => _whFactory(new Slot280WHStickyIconRendererDto(engineIndex, _slot2IconsConfig.BigStickyMoonIconId,
                    bigIds, LandingSoundName, WinSoundName)));
            // Only slot 3's re-spins type gets a renderer here, built from the second factory with
            // just the engine index and slot 3's sticky ids.
            AddRenderers(new[] { Slot280SlotType.ReSpinsSlot3 },
                engineIndex => _amFactory(new Slot280AMStickyIconRendererDto(engineIndex, _slot3IconsConfig.StickyIconsIds)));
        }

        public void PreStickIcons(Slot280GameMode mode)
        {
            // Selects every engine of the mode, whatever its slot index.
            PreStick(_stickyRenderers.Where(x => x.Mode == mode).ToList());
        }

        public void PreStickBaseGameIcons(Slot280GameMode mode, int slotIndex)
        {
            // SlotIndex is the engine's position in its configuration's EngineIndexes; for
            // example, with engines [4, 7] in the mode, slot index 1 picks engine 7 only.
            PreStick(_stickyRenderers.Where(x => x.Mode == mode && x.SlotIndex == slotIndex).ToList());
        }

        public void UnStickIconsForMode(Slot280GameMode mode)
        {
            UnStick(_stickyRenderers.Where(x => x.Mode == mode).ToList());
        }

        public Task PlayWinAnimationAsync(Slot280GameMode mode, CancellationToken token)
        {
            // Only renderers of the mode that hold stuck icons play, and entries whose renderers
            // share an Id play once, through the first entry's renderer. With no match,
            // Task.WhenAll gets an empty set and completes at once.
            return Task.WhenAll(_stickyRenderers.Where(x => x.Mode == mode && x.Renderer.HasStickedIcons)
                .GroupBy(x => x.Renderer.Id)
                .Select(x => x.First().Renderer.PlayWinAnimationAsync(token)));
        }

        public void UnStickIcons()
        {
            UnStick(_stickyRenderers);
        }

        public void Dispose()
        {
            // Disposes every renderer; the entries stay in the list.
            _stickyRenderers.ForEach(x => x.Renderer.Dispose());
        }

        private void PreStick(IList<Slot280StickyIconRendererInfo> renderers)
        {
            // The two passes set IsActive on every chosen renderer before the first PreStickIcons
            // call.
            renderers.ForEach(x => x.Renderer.IsActive = true);
            // Each renderer receives only its own engine's part of the current response's
            // ViewReels, cut out by its mapping.
            renderers.ForEach(x => x.Renderer.PreStickIcons(x.Mapping.ExtractSubViewReels(_responseProvider.Current.ViewReels)));
        }

        private static void UnStick(IList<Slot280StickyIconRendererInfo> renderers)
        {
            // Mirrors PreStick: all renderers are deactivated first and then each one unsticks.
            // Unlike PreStick, it needs no response.
            renderers.ForEach(x => x.Renderer.IsActive = false);
            renderers.ForEach(x => x.Renderer.UnStickIcons());
        }

        private void AddRenderers(IEnumerable<Slot280SlotType> slotTypes, Func<int, ISlot280StickyIconRenderer> factory)
        {
            foreach (var engineIndex in _slotConfigurator.GetEngineIndexesByTypes(slotTypes))
            {
                // The first configuration that lists the engine supplies the mode and the slot
                // index; an engine that no configuration lists makes First throw.
                var configuration = _slotConfigurator.SlotConfigurations.First(x => x.EngineIndexes.Contains(engineIndex));
                // For example, a configuration with EngineIndexes [2, 5, 9] gives engine 5 slot
                // index 1. The reel mapping is looked up by the engine's own index.
                _stickyRenderers.Add(new Slot280StickyIconRendererInfo(configuration.Mode, configuration.EngineIndexes.ToList().IndexOf(engineIndex),
                    _reelMapping.ReelMappings[engineIndex], factory(engineIndex)));
            }
        }
    }

    /// <summary>
    /// Read-only record of one engine's renderer, with the mode and slot index used to select it
    /// and the mapping used to give it reels.
    /// </summary>
    internal class Slot280StickyIconRendererInfo
    {
        public Slot280GameMode Mode { get; }

        public int SlotIndex { get; }

        public MultiEngineReelMapping Mapping { get; }

        public ISlot280StickyIconRenderer Renderer { get; }

        public Slot280StickyIconRendererInfo(Slot280GameMode mode, int slotIndex, MultiEngineReelMapping mapping, ISlot280StickyIconRenderer renderer)
        {
            Mode = mode;
            SlotIndex = slotIndex;
            Mapping = mapping;
            Renderer = renderer;
        }
    }
}
