/*
 * Builds frame renderers through the injected factory, one for each engine of the listed slot
 * types, and keeps them in a list for later removal and disposal. CreateFrameRenderers fills two
 * groups: the base, free spins and re-spins engines get the small frame icon with the small sticky
 * and jackpot ids, and the two giant reel types get the big ones. RemoveAllFrames and Dispose walk
 * the same list, so they act only on renderers that an earlier CreateFrameRenderers call made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.StickyIcons.Frame;

namespace TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Frame
{
    /// <summary>
    /// The frame renderers of 280's Wild Howl slot (slot 2), one an engine: the small frame on its regular engines,
    /// the big one on its giant reel engines (as Slot305IconFrameRendererController does for 305).
    /// </summary>
    internal class Slot280IconFrameRendererController : ISlot280IconFrameRendererController, IDisposable
    {
        /// <summary>
        /// The same landing sound goes to every frame renderer, in both groups.
        /// </summary>
        private const string LandingSoundName = "icon_special_moon";

        private readonly ISlot280Slot2IconsConfig _slotIconsConfig;
        private readonly Slot280SlotConfigurator _slotConfigurator;
        private readonly Func<Slot280WHIconFrameRendererDto, Slot280WHIconFrameRenderer> _whFactory;
        /// <summary>
        /// Filled only by AddRenderers and never cleared, so calling CreateFrameRenderers twice
        /// adds a second renderer for each engine.
        /// </summary>
        private readonly IList<ISlot280IconFrameRenderer> _frameRenderers = new List<ISlot280IconFrameRenderer>();

        public Slot280IconFrameRendererController(ISlot280Slot2IconsConfig slotIconsConfig, Slot280SlotConfigurator slotConfigurator,
            Func<Slot280WHIconFrameRendererDto, Slot280WHIconFrameRenderer> whFactory)
        {
            _slotIconsConfig = slotIconsConfig;
            _slotConfigurator = slotConfigurator;
            _whFactory = whFactory;
        }

        public void CreateFrameRenderers()
        {
            // Each renderer gets one list holding the sticky ids followed by the jackpot ids; for
            // example, two sticky ids and one jackpot id make a three-id list.
            AddRenderers(new[] { Slot280SlotType.BaseGameSlot2, Slot280SlotType.FreeSpinsSlot2, Slot280SlotType.ReSpinsSlot2 },
                _slotIconsConfig.SmallStickyFrameIconId,
                _slotIconsConfig.SmallStickyIconsIds.Concat(_slotIconsConfig.SmallJackpotIconsIds).ToList());
            AddRenderers(new[] { Slot280SlotType.FreeSpinsSlot2GiantReel, Slot280SlotType.ReSpinsSlot2GiantReel },
                _slotIconsConfig.BigStickyFrameIconId,
                _slotIconsConfig.BigStickyIconsIds.Concat(_slotIconsConfig.BigJackpotIconsIds).ToList());
        }

        public void RemoveAllFrames()
        {
            foreach (var renderer in _frameRenderers)
            {
                renderer.RemoveFrames();
            }
        }

        /// <summary>
        /// Disposes each renderer but leaves it in the list.
        /// </summary>
        public void Dispose()
        {
            foreach (var renderer in _frameRenderers)
            {
                renderer.Dispose();
            }
        }

        private void AddRenderers(IEnumerable<Slot280SlotType> slotTypes, int frameIconId, IList<int> iconsIds)
        {
            // The configurator resolves all the given types at once. Each engine index gets its
            // own renderer, and all renderers of one call share the same frame icon, the same id
            // list instance and the same sound.
            foreach (var engineIndex in _slotConfigurator.GetEngineIndexesByTypes(slotTypes))
            {
                _frameRenderers.Add(_whFactory(new Slot280WHIconFrameRendererDto(engineIndex, frameIconId, iconsIds, LandingSoundName)));
            }
        }
    }
}
