/*
 * Registers cash icons for every Slot280 reel engine, grouped into three families of slot types.
 * Each family has its own list of cash icon ids, taken from its icons config. For each family, the
 * slot configurator maps the family's slot types to engine indexes. Each icon id is then
 * registered against that engine's icon model, with the price the base class gives for that id.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot280.CashIcons
{
    internal class Slot280CashIconsComponent : CashIconsComponent
    {
        private readonly IMultiIconModel _multiIconModel;
        private readonly ISlot280Slot1IconsConfig _slot1IconsConfig;
        private readonly ISlot280Slot2IconsConfig _slot2IconsConfig;
        private readonly ISlot280Slot4IconsConfig _slot4IconsConfig;
        private readonly Slot280SlotConfigurator _slotConfigurator;

        /// <summary>
        /// Only the slot1 config's cash icon ids go to the base constructor. The slot2 and slot4
        /// ids are used only by InitializeCashIcons below.
        /// </summary>
        public Slot280CashIconsComponent(
            ISlot280Slot1IconsConfig slot1IconsConfig,
            ISlot280Slot2IconsConfig slot2IconsConfig,
            ISlot280Slot4IconsConfig slot4IconsConfig,
            IMultiIconModel multiIconModel,
            Slot280SlotConfigurator slotConfigurator,
            ICashIconsController cashIconsController) : base(cashIconsController, slot1IconsConfig.CashIconsIds)
        {
            _multiIconModel = multiIconModel;
            _slot1IconsConfig = slot1IconsConfig;
            _slot2IconsConfig = slot2IconsConfig;
            _slot4IconsConfig = slot4IconsConfig;
            _slotConfigurator = slotConfigurator;
        }

        /// <summary>
        /// Slot1 family covers the base game, free spins and re-spins.
        /// </summary>
        private IEnumerable<Slot280SlotType> GetSlot1Types()
        {
            yield return Slot280SlotType.BaseGameSlot1;
            yield return Slot280SlotType.FreeSpinsSlot1;
            yield return Slot280SlotType.ReSpinsSlot1;
        }

        /// <summary>
        /// Slot2 family also includes the giant-reel variants of free spins and re-spins.
        /// </summary>
        private IEnumerable<Slot280SlotType> GetSlot2Types()
        {
            yield return Slot280SlotType.BaseGameSlot2;
            yield return Slot280SlotType.FreeSpinsSlot2;
            yield return Slot280SlotType.FreeSpinsSlot2GiantReel;
            yield return Slot280SlotType.ReSpinsSlot2;
            yield return Slot280SlotType.ReSpinsSlot2GiantReel;
        }

        private IEnumerable<Slot280SlotType> GetSlot4Types()
        {
            yield return Slot280SlotType.BaseGameSlot4;
            yield return Slot280SlotType.FreeSpinsSlot4;
            yield return Slot280SlotType.ReSpinsSlot4;
        }

        protected override void InitializeCashIcons()
        {
            // Each family is registered separately, so an engine gets only the icon ids of the
            // family its slot type belongs to.
            ProcessSlotIcons(GetSlot1Types().ToList(), _slot1IconsConfig.CashIconsIds);
            ProcessSlotIcons(GetSlot2Types().ToList(), _slot2IconsConfig.CashIconsIds);
            ProcessSlotIcons(GetSlot4Types().ToList(), _slot4IconsConfig.CashIconsIds);
        }

        private void ProcessSlotIcons(IList<Slot280SlotType> slotTypes, IList<int> cashIconsIds)
        {
            // Engines whose slot type is not in the given list are skipped. An empty list of
            // engines means nothing is registered.
            var engineIndexes = _slotConfigurator.GetEngineIndexesByTypes(slotTypes);
            foreach (var engineIndex in engineIndexes)
            {
                var iconModel = _multiIconModel.IconModels[engineIndex];

                foreach (var iconId in cashIconsIds)
                {
                    // The price depends only on the icon id, so the same id gets the same price on
                    // every engine.
                    var price = GetIconPrice(iconId);
                    // Registers the pair of this engine's icon model and this id. An identical id
                    // on another engine is a different pair.
                    CashIconsController.RegisterIcon(iconModel, iconId, price);
                }
            }
        }
    }
}
