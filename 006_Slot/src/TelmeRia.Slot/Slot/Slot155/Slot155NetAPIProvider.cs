/*
 * Registers Slot155's response providers and supplies a helper that rewrites spin icons.
 * Slot155NetAPIProviderFactory maps each message type to its provider at construction.
 * ReplaceIcons edits the grid in place.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.API.Model.Machine;
using SpinResult = Slots.Common.API.Model.Machine.SpinResult;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot155
{
    internal class Slot155NetAPIProviderFactory : ProviderFactory
    {
        public Slot155NetAPIProviderFactory()
        {
            Register<SpinGameResponse, SpinResponse>(new Slot155SpinResponseProvider());
            Register<StartGameResponse, Core.ReelNetAPI.StartGameResponse>(new Slot155StartGameResponseProvider());
            Register<ScatterMiniGameMessage, ScatterResponse>(new ScatterGameResponseProvider());
        }
    }

    internal class Slot155NetApiProviderHelper
    {
        /// <summary>
        /// Static, so one value is shared by every user of this class.
        /// </summary>
        public static int PreviousRespinsCount;
        /// <summary>
        /// Replaces every entry equal to 43 with a LowIcons id drawn with random; each occurrence
        /// gets its own draw.
        /// </summary>
        public static void ReplaceIcons(List<List<int>> viewReels, System.Random random)
        {
            for (int i = 0; i < viewReels.Count; i++)
            {
                for (int j = 0; j < viewReels[i].Count; j++)
                    if (43 == viewReels[i][j])
                        viewReels[i][j] = Slot155Helper.LowIcons[random.Next(Slot155Helper.LowIcons.Length)];
            }
        }
    }
}
