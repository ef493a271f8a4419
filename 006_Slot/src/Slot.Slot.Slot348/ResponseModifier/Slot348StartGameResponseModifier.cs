/*
 * Rewrites the starting grid of a start-game response that is mid-respin, turning it into respin
 * icon ids; with a zero respin count the response is left alone.
 */
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot348.ResponseModifier
{
    public class Slot348StartGameResponseModifier : IStartGameResponseModifier
    {
        private readonly ISlot348IconsConfig _iconsConfig;
        public Slot348StartGameResponseModifier(ISlot348IconsConfig iconsConfig)
        {
            _iconsConfig = iconsConfig;
        }
        
        public void Modify(Core.ReelNetAPI.StartGameResponse response)
        {
            if (response.SpinResponse.ReSpinCount == 0)
            {
                return;
            }
            
            var grid = response.SpinResponse.ViewReels;
            // For example, with a low limit of 10 and an empty id of 15: id 4 becomes 15, id 15
            // stays as it is, and id 12 becomes 32.
            grid.Foreach((r, l, i) =>
            {
                if (i < _iconsConfig.LowLimitRespinCashIconId)
                {
                    grid[r][l] = _iconsConfig.ReSpinEmptyIconId;
                    return;
                }

                if (i != _iconsConfig.ReSpinEmptyIconId)
                {
                    grid[r][l] = i + 20;
                }
            });
        }
    }
}
