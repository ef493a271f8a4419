/*
 * Lights the coin positions that would complete a jackpot and plays an anticipation sound. For
 * each jackpot mask, GetEmptyPositions lists the cells on the masked reels that are not sticky in
 * the current response. When exactly one such cell is left, that cell becomes a light position.
 * ShowLights sets each configured coin position's light on or off by that list and starts the
 * sound if any position is lit. HideLights stops the sound and turns every light off.
 */
using System.Collections.Generic;
using System.Linq;

using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Scene;

using Monosyne.Ext;
using Monosyne.Scene.V3;

using Slots.Common.API.Model.Machine;

using System;

namespace TelmeRia.Slot.Slot.Slot253.Respin
{
    public class Slot253RespinLightsController : IRespinLightsController
    {
        private readonly Slot253Config _config;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Lazy<IList<ControlNode>> _lights;
        private readonly Lazy<SoundPlayerNode> _sound;

        private List<List<int>> ViewReels => this._response.Current.ViewReels;

        public Slot253RespinLightsController(
            ISlotSceneProvider sceneProvider,
            IResponseProvider<SpinResponse> response,
            Slot253Config config)
        {
            this._response = response;
            this._config = config;
            // ShowLights indexes this list by coin position, so it must have an entry for every
            // configured position.
            this._lights = new Lazy<IList<ControlNode>>(() => sceneProvider.SlotScene.FindAllByPattern<ControlNode>("light_{0}"));
            this._sound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>("anticipation_respin").ExtractSound());
        }

        public void ShowLights()
        {
            // Before any spin response exists nothing is lit, and the lights keep their current
            // state.
            if (this._response.Current == null)
            {
                return;
            }

            var triggerPositions = this.GetLightPositions();

            foreach (var pos in this._config.CoinsPositions)
            {
                this._lights.Value[pos].PostStateMachineEvent(triggerPositions.Contains(pos) ? "on" : "off");
            }

            if (triggerPositions.Count > 0)
            {
                this._sound.Value.Play();
            }
        }

        public void HideLights()
        {
            // The sound is stopped whether or not it was started, and this first call resolves
            // both lazy lookups if ShowLights has not run yet.
            this._sound.Value.Stop();

            foreach (var light in this._lights.Value)
            {
                light.PostStateMachineEvent("off");
            }
        }

        private IList<int> GetLightPositions()
        {
            var list = new List<int>();

            for (int j = 0; j < this._config.JackpotsCount; j++)
            {
                var column = this.GetEmptyPositions(j).ToList();

                // A jackpot with exactly one open cell is one coin away from completion. With zero
                // or several open cells it adds nothing. Distinct then keeps a cell shared by two
                // jackpots only once.
                if (column.Count == 1)
                {
                    list.Add(column[0]);
                }
            }

            return list.Distinct().ToList();
        }

        private IEnumerable<int> GetEmptyPositions(int jackpotId)
        {
            for (int reel = 0; reel < this.ViewReels.Count; reel++)
            {
                // The mask's per-reel flag picks the reels that belong to this jackpot.
                if (this._config.JackpotMasks[jackpotId].ReelList[reel])
                {
                    for (int line = 0; line < this.ViewReels[reel].Count; line++)
                    {
                        var pos = line * this.ViewReels.Count + reel;
                        if (!this._response.Current.StickyIndexes.Contains(pos))
                        {
                            yield return line * this.ViewReels.Count + reel;
                        }
                    }
                }
            }
        }
    }
}
