/*
 * Converts the start-game message through the base provider, then rewrites every icon 17 in the
 * view reels, spun reels and initial reels of the result. The lists on the returned wrapper are
 * changed in place.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Monosyne.Ext.Utils;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot135
{
    /// <summary>
    /// Поставщик ответов игры 135, который заменяет иконку 17 на случайную иконку
    /// </summary>
    internal class Slot135StartGameResponseProvider : TelmeRia.Slot.ReelNetAPI.Providers.StartGameResponseProvider
    {
        /// <summary>
        /// Bounds passed to RandomUtils.Next for the value that is subtracted from icon 17.
        /// </summary>
        private const int MinRandomIconId = 5;

        private const int MaxRandomIconId = 13;

        public override Core.ReelNetAPI.StartGameResponse ConvertObject(StartGameResponse gameResponse)
        {
            var responseWrapper = base.ConvertObject(gameResponse);
            TransformIcons(responseWrapper.SpinResponse.ViewReels);
            TransformIcons(responseWrapper.SpinedReels);
            // Each reel set must be non-null, because a foreach over a null list throws.
            TransformIcons(responseWrapper.InitialReels);
            return responseWrapper;
        }

        private void TransformIcons(List<List<int>> reels)
        {
            foreach (var reel in reels)
            {
                for (var i = 0; i < reel.Count; ++i)
                {
                    if (reel[i] == 17)
                    {
                        // Subtracts a random draw between the two bounds from 17; for example, a
                        // draw of 5 gives icon 12. Each occurrence gets its own draw.
                        reel[i] -= RandomUtils.Next(MinRandomIconId, MaxRandomIconId);
                    }
                }
            }
        }
    }
}
