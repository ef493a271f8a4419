/*
 * Drives the per-cell respin lights and the anticipation sound. ShowLights lights the single
 * non-sticky cell of each line that has exactly one left in the current response, turns every
 * other light off, and plays the sound if any light is on. HideLights stops the sound and turns
 * all lights off. Light and sound nodes are looked up lazily from the slot and sound scenes.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins.Jackpot
{
    public class Slot293RespinLightsController : IRespinLightsController
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly Lazy<IList<ControlNode>> _lights;
        private readonly Lazy<SoundPlayerNode> _sound;

        /// <summary>
        /// Only its count is used, as the number of cells per line when flattening positions.
        /// </summary>
        private List<List<int>> ViewReels => _response.Current.ViewReels;
        
        public Slot293RespinLightsController(ISlotSceneProvider sceneProvider, 
            IResponseProvider<SpinResponse> response, IGraphicsSlotParams slotParams)
        {
            _response = response;
            _slotParams = slotParams;

            _lights = new Lazy<IList<ControlNode>>(() => sceneProvider.SlotScene.FindAllByPattern<ControlNode>("light_{0}", 0));
            _sound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>("anticipation_respin").ExtractSound());
        }

        public void ShowLights()
        {
            // Without a current response the lights keep their previous states.
            if (_response.Current == null) return;

            // Light i stands for flat cell line*reels+reel, so 3 lines by 5 reels walks lights 0
            // to 14.
            var total = _slotParams.LineCount * _slotParams.ReelCount;
            var positions = GetLightPositions();
            for (var i = 0; i < total; i++)
            {
                _lights.Value[i].PostStateMachineEvent(positions.Contains(i) ? "on" : "off");
            }

            if (positions.Count > 0)
            {
                _sound.Value.Play();
            }
        }

        public void HideLights()
        {
            // Stop also forces the lazy sound lookup when ShowLights never ran.
            _sound.Value.Stop();
            foreach (var light in _lights.Value)
            {
                light.PostStateMachineEvent("off");
            }
        }

        private IList<int> GetLightPositions()
        {
            var ids = new List<int>();
            for (var i = 0; i < _slotParams.LineCount; i++)
            {
                var singleIds = new List<int>();
                for (var j = 0; j < ViewReels.Count; j++)
                {
                    var position = i * ViewReels.Count + j;
                    if (!_response.Current.StickyIndexes.Contains(position))
                    {
                        singleIds.Add(i * ViewReels.Count + j);
                    }   
                }
                
                // Lines with zero or several free cells add nothing.
                if (singleIds.Count == 1) ids.Add(singleIds[0]);
            }

            return ids;
        }
    }
}
