/*
 * Reworks converted spin responses while respins run, replacing view reel icons through
 * Slot155NetApiProviderHelper. Its static PreviousRespinsCount is shared with
 * Slot155StartGameResponseProvider.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.API.Model.Machine;
using System;
using TelmeRia.Slot.ReelNetAPI.Providers;

namespace TelmeRia.Slot.Slot.Slot155
{
    class Slot155SpinResponseProvider : SpinResponseProvider
    {
        readonly Random _random = new Random();

        public override SpinResponse ConvertObject(SpinGameResponse spinResponse)
        {
            SpinResponse response = base.ConvertObject(spinResponse);

            // A response is left unchanged only when both it and the previous one have zero
            // respins. For example, after previous 2 and current 0, the icons are still replaced
            // and the stored count resets to 0.
            if ((response.ReSpinCount == 0 && Slot155NetApiProviderHelper.PreviousRespinsCount == 0))
            {
                return response;
            }
            // We need to replace all icons that are currently on the screen
            Slot155NetApiProviderHelper.ReplaceIcons(response.ViewReels, _random);
            Slot155NetApiProviderHelper.PreviousRespinsCount = response.ReSpinCount;
            return response;
        }
    }
}
