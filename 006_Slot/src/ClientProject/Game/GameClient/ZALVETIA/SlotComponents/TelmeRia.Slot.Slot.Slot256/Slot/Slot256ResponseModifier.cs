/*
 * Rewrites a spin response in place. Every cell whose icon is a key of the dynamic icon map is
 * replaced by the mapped icon id, and one "DYNAMIC_ICON" feature message is appended that lists,
 * for each replaced cell, the original icon and its flat position. When no mapped icon is on the
 * reels, the method returns early, so the response is unchanged and no feature is added.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.ReponseModifiers;
using Slots.Common.API.Model.Machine;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;

namespace TelmeRia.Slot.Slot.Slot256
{
    public class Slot256ResponseModifier : IResponseModifier<SpinResponse>
    {
        private readonly IDictionary<int, int> _dynamicIconsMap;

        public Slot256ResponseModifier(IDictionary<int, int> dynamicIconsMap)
        {
            _dynamicIconsMap = dynamicIconsMap;
        }

        public void Modify(SpinResponse current, SpinResponse previous)
        {
            IList<IconIndex> icons      = current.ViewReels.Find(_dynamicIconsMap.Keys.ToList());
            int              reelCount  = current.ViewReels.Count;

            if(!icons.Any())
                return;

            FeatureMessage message = new FeatureMessage { Values = new List<object>(), TriggerType = "DYNAMIC_ICON" };

            foreach(IconIndex icon in icons)
            {
                int     position = icon.Line * reelCount + icon.Reel;
                int     iconId   = _dynamicIconsMap[icon.DrawableIndex];

                DynamicIcon dynamicIcon = new DynamicIcon
                {
                    id       = icon.DrawableIndex,
                    position = position
                };

                current.ViewReels[icon.Reel][icon.Line] = iconId;
                message.Values.Add(dynamicIcon);
            }

            current.Features.Add(message);
        }
    }
}
