/*
 * When a game starts inside respins, replaces every initial reel icon that is neither a rose nor a
 * jackpot sticky icon with a random low icon. It also records the respin count so the next spin
 * response is processed too.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.API.Model.Machine;
using System;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot155
{
    class Slot155StartGameResponseProvider : StartGameResponseProvider
    {
        readonly Random _random = new Random();

        public override TelmeRia.Core.ReelNetAPI.StartGameResponse ConvertObject(Slots.Common.API.Model.Machine.StartGameResponse gameResponse)
        {
            var response = base.ConvertObject(gameResponse);

            if (response.SpinResponse.ReSpinCount == 0)
            {
                return response;
            }

            for (int i = 0; i < response.InitialReels.Count; i++)
            {
                for (int j = 0; j < response.InitialReels[i].Count; j++)
                {
                    // Sticky icons keep their ids. Every other cell gets a uniformly random entry
                    // of Slot155Helper.LowIcons.
                    if (!(Slot155Helper.RoseStickyIconsIds.Contains(response.InitialReels[i][j])
                        || Slot155Helper.JackpotStickyIconsIds.Contains(response.InitialReels[i][j])))
                    {
                        response.InitialReels[i][j] = Slot155Helper.LowIcons[_random.Next(Slot155Helper.LowIcons.Length)];
                    }
                }
            }

            // Seeds the shared count that Slot155SpinResponseProvider reads on its first
            // conversion.
            Slot155NetApiProviderHelper.PreviousRespinsCount = response.SpinResponse.ReSpinCount;

            return response;
        }
    }
}
