/*
 * Builds one sticky-icon frame renderer per reel engine. Regular and free-spin engines get the
 * small frame icon with the small sticky and small sticky jackpot ids, and giant free-spin engines
 * get the big frame icon and big ids. Each renderer comes from the injected factory and a DTO
 * holding the engine index, frame icon id, icon ids and landing sound. Renderers are kept in one
 * list that RemoveAllFrames and Dispose walk; the list is never cleared, so a second
 * CreateFrameRenderers call appends another set.
 */
namespace TelmeRia.Slot.Slot.Slot305.ReSpins.StickyIcons
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Frame;
    using TelmeRia.Slot.Slot.Slot280.Slots.WildHowl.StickyIcons.Frame;
    using TelmeRia.Slot.Slot.Slot305.Config;
    using TelmeRia.Slot.Slot.Slot305.SlotSwitcher;

    using Slots.Common.Utils;

    internal class Slot305IconFrameRendererController : ISlot280IconFrameRendererController
    {
        #region Private Fields

        private readonly Slot305IconsConfig _slotIconsConfig;

        private readonly Slot305EngineIndexesProvider _engineIndexesProvider;

        private readonly Func<Slot280WHIconFrameRendererDto, Slot280WHIconFrameRenderer> _whFactory;

        private readonly IList<ISlot280IconFrameRenderer> _frameRenderers = new List<ISlot280IconFrameRenderer>();

        private const string LandingSoundName = "icon_special_moon";

        #endregion Private Fields

        #region Constructors
        public Slot305IconFrameRendererController(
            Slot305IconsConfig slotIconsConfig,
            Slot305EngineIndexesProvider engineIndexesProvider,
            Func<Slot280WHIconFrameRendererDto, Slot280WHIconFrameRenderer> whFactory)
        {
            _slotIconsConfig = slotIconsConfig;
            _engineIndexesProvider = engineIndexesProvider;
            _whFactory = whFactory;
        }
        #endregion Constructors

        #region ISlot280IconFrameRendererController
        public void CreateFrameRenderers()
        {
            // Each group is materialised once, so every DTO in a group shares one list, with the
            // plain sticky ids before the jackpot ids.
            var smallStickyIconAndJackpotIconIds =
                _slotIconsConfig.SmallStickyIconsIds.Concat(_slotIconsConfig.SmallStickyJackpotIconsIds).ToList();
            var bigStickyIconAndJackpotIconIds =
                _slotIconsConfig.BigStickyIconsIds.Concat(_slotIconsConfig.BigStickyJackpotIconsIds).ToList();

            ProcessWildHowlIcons(_engineIndexesProvider.RegularAndFsEngines,
                                _slotIconsConfig.SmallStickyFrameIconId,
                                smallStickyIconAndJackpotIconIds);

            ProcessWildHowlIcons(_engineIndexesProvider.GiantFsEngines,
                                 _slotIconsConfig.BigStickyFrameIconId,
                                 bigStickyIconAndJackpotIconIds);
        }

        public void RemoveAllFrames()
        {
            _frameRenderers.ForEach(x => x.RemoveFrames());
        }

        public void Dispose()
        {
            _frameRenderers.ForEach(x => x.Dispose());
        }
        #endregion ISlot280IconFrameRendererController

        #region Private

        private void ProcessWildHowlIcons(
            IList<int> engineIndexes,
            int frameIconId,
            IList<int> iconsIds)
        {
            // The lambda captures frameIconId and iconsIds, so DTOs for one group differ only by
            // engine index.
            Func<int, Slot280WHIconFrameRendererDto> dtoFunc = engineIndex =>
                new Slot280WHIconFrameRendererDto(engineIndex, frameIconId, iconsIds, LandingSoundName);

            ProcessSlotIcons(engineIndexes,  dtoFunc, _whFactory);
        }

        /// <summary>
        /// For each index a DTO is built, turned into a renderer and stored; an empty index list
        /// adds nothing.
        /// </summary>
        private void ProcessSlotIcons<TRenderer, TDto>(IList<int> engineIndexes, Func<int, TDto> dtoFunc, Func<TDto, TRenderer> factory)
            where TRenderer : ISlot280IconFrameRenderer
        {
            foreach (int engineIndex in engineIndexes)
            {
                var dto = dtoFunc(engineIndex);
                var rend = factory(dto);

                _frameRenderers.Add(rend);
            }
        }
        #endregion Private
    }
}
