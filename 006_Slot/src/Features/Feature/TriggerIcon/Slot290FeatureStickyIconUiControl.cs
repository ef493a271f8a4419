/*
 * Sticky icon shown on a cell that triggered a re-spin feature. The feature type string is posted
 * as a state machine event, either as it is to show the icon or with an "_anim" suffix to animate
 * it.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.TriggerIcon;

[SlotResource("slot/icons_rs/rs_feature.object")]
[NotUniquePerMoment(32)]
public class Slot290FeatureStickyIconUiControl:UiControl
{
    public Slot290FeatureStickyIconUiControl(AbstractNode? rootNode) : base(rootNode)
    {
    }

    public Task AnimationForFeatureAsync(string featureType, CancellationToken token)
    {
        return  _sceneObject
            .PostStateMachineEventAsync($"{featureType}_anim", token).WithCancellation(token);
    }

    public void SetFeatureType(string featureType)
    {
        _sceneObject.PostStateMachineEvent(featureType);
    }
}
