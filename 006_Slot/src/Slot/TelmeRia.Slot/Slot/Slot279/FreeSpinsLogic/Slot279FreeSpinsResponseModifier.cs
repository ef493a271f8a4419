/*
 * When ReplaceFreeSpinsWilds holds, rewrites a spin response by replacing every wild on the view
 * reels with a random regular icon. Each wild's position is recorded in a single DYNAMIC_ICON
 * feature. The view then shows regular icons at those cells, and the wild positions are kept only
 * in that feature.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.ReponseModifiers;
using Monosyne.Ext.Utils;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils.Machines;
using System.Collections.Generic;
using System.Linq;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;

namespace TelmeRia.Slot.Slot.Slot279.FreeSpinsLogic;

public class Slot279FreeSpinsResponseModifier : IResponseModifier<SpinResponse>
{
    private readonly int _wildIconId;
    private readonly IList<int> _regularIcons;
    private readonly IResponseCondition<SpinResponse> _condition;

    public Slot279FreeSpinsResponseModifier(
        int wildIconId,
        IList<int> regularIcons,
        IConditionProvider conditionProvider)
    {
        _wildIconId = wildIconId;
        _regularIcons = regularIcons;
        _condition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("ReplaceFreeSpinsWilds");
    }

    public void Modify(SpinResponse current, SpinResponse previous)
    {
        if (_condition.IsSatisfied(current, previous) == false)
        {
            return;
        }

        // Any existing DYNAMIC_ICON feature is dropped first, but only the first match is removed.
        var dynamicIconFeatureMessage = current.Features.FirstOrDefault(i => i.TriggerType == "DYNAMIC_ICON");
        if (dynamicIconFeatureMessage != null)
        {
            current.Features.Remove(dynamicIconFeatureMessage);
        }

        var wilds = current.FindIcons(_wildIconId);

        // With no wilds the method returns after that removal, leaving the response without a
        // DYNAMIC_ICON feature.
        if (wilds.Count == 0)
        {
            return;
        }

        var dynamicIcons = new List<object>();

        foreach (var wild in wilds)
        {
            // The position is read before the cell is overwritten below; id and value both carry
            // the wild icon id.
            var dynamicIcon = new DynamicIcon
            {
                id = _wildIconId,
                position = current.ViewReels.GetIconPosition(wild),
                value = _wildIconId
            };

            current.ViewReels[wild.Reel][wild.Line] = _regularIcons.RandomElement();
            dynamicIcons.Add(dynamicIcon);
        }

        current.Features.Add(new FeatureMessage
        {
            TriggerType = "DYNAMIC_ICON",
            Values = dynamicIcons
        });
    }
}
