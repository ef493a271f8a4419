/*
 * Controls the respin lights and their anticipation sound. Scene lookups are lazy, so they happen
 * on first use. Lights are found by the pattern "light_{0}" starting at index 0.
 */
using System;
using System.Collections.Generic;

using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Scene;

using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot269.Respin
{
    public class Slot269RespinLightsController : ISlot269RespinLightsController
    {
        private readonly Lazy<IList<ControlNode>> _lights;
        private readonly Lazy<SoundPlayerNode> _sound;

        public Slot269RespinLightsController(ISlotSceneProvider sceneProvider)
        {
            _lights = new Lazy<IList<ControlNode>>(() => sceneProvider.SlotScene.FindAllByPattern<ControlNode>("light_{0}", 0));
            _sound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>("anticipation_respin").ExtractSound());
        }

        public void ShowLights(int id)
        {
            // The id indexes the found light list; an out-of-range id throws. The root controller
            // passes a position number, so light order must match position numbering.
            _lights.Value[id].PostStateMachineEvent("on");
            _sound.Value?.Play();
        }

        public void HideLights()
        {
            // The sound is stopped before the lights go off.
            _sound.Value?.Stop();

            foreach (var light in _lights.Value)
            {
                light.PostStateMachineEvent("off");
            }
        }
    }
}
