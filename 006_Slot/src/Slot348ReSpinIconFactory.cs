/*
 * Builds re-spin icons by id. It classifies the id as cash or as a mapped type, creates the
 * matching scene control, stamps the id and type on it, and leaves it in its idle state.
 */
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons
{
    public class Slot348ReSpinIconFactory
    {
        private readonly ISlotUiControlFactory                          _controlFactory;
        private readonly ISlot348IconsConfig                            _iconsConfig;

        public Slot348ReSpinIconFactory(ISlot348IconsConfig iconsConfig, ISlotUiControlFactory controlFactory)
        {
            _controlFactory = controlFactory;
            _iconsConfig = iconsConfig;
        }

        public async Task<ISlot348ReSpinIcon> CreateIconAsync(int iconId, CancellationToken token)
        {
            // Ids within the inclusive LowLimit/HighLimit cash range become Cash without a mapping
            // lookup. Every other id is looked up in IconIdTypeMapping.
            var iconType = iconId >= _iconsConfig.LowLimitRespinCashIconId && iconId <= _iconsConfig.HighLimitRespinCashIconId
                ? Slot348ReSpinIconTypes.Cash
                : _iconsConfig.IconIdTypeMapping[iconId];

            ISlot348ReSpinIcon icon;
            // Cash icons get the cash control with its price text. Every other type gets the
            // generic control, created with the lower-cased enum name as argument.
            if (iconType == Slot348ReSpinIconTypes.Cash)
            {
                icon = await _controlFactory.CreateAndInitializeAsync<Slot348ReSpinCashIconUiControl>().WithCancellation(token);
            }
            else
            {
                icon = await _controlFactory.CreateAndInitializeAsync<Slot348ReSpinIconUiControl>(iconType.ToString().ToLower()).WithCancellation(token);
            }

            // Id and type are set after creation, so callers such as SetupIcon can read IconType
            // to decide on pricing.
            icon.IconId = iconId;
            icon.IconType = iconType;
            
            // The icon is returned already in idle state.
            icon.IdleState();
            
            return icon;
        }
    }
}
