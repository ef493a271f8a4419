/*
 * Popup for the Slot203 scatter choice. It fills its texts from the current spin: bonus lock
 * state, new free-spins count, jackpot progress formatted through a config template, jackpot size
 * and a feature count. It plays a voice line when the bonus is locked. PostInitialize must be
 * called after construction, because it sets the config and helper that ShowFinalAnimation also
 * reads.
 */
using System;
using System.Collections;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.ScatterGameSelector;
using TelmeRia.Shared.Slot.ScatterGameSelector;
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Slot.Slot.Slot203.Progressive;
using TelmeRia.Slot.SlotCommon.Slot203;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot203.ScatterGame
{
    internal class Slot203ScatterPopup : ScatterGameSelectorPopup
    {
        private Slot203Config _slotConfig;
        private Slot203Helper _slotHelper;

        public Slot203ScatterPopup(ContainerNode node) : base(node)
        {
        }

        public void PostInitialize(SpinResponse current, Slot203Config slotConfig, Slot203Helper slotHelper)
        {
            _slotConfig = slotConfig;
            _slotHelper = slotHelper;
            // Sends "lock_bonus" or "unlock_bonus" according to the helper's check on the current
            // response.
            _sceneObject.FindById<ControlNode>("item_bonus")
                        .PostStateMachineEvent(_slotHelper.IsGoblinBonusLocked(current) ? "lock_bonus" : "unlock_bonus");
            _sceneObject.FindById<BitmapTextNode>("freespin_text").TextRenderer.Text =
                current.NewFreeSpinsCount.ToString();
            var jackpot = GetJackpotProgressState(current.ProgressiveStates);
            _sceneObject.FindById<BitmapTextNode>("prize_txt").TextRenderer.Text =
                string.Format(_slotConfig.FreeSpins.CollectCompletedTemplate, jackpot.currentProgress,
                              jackpot.progressiveSize);
            _sceneObject.FindById<BitmapTextNode>("prize_txt_bonus").TextRenderer.Text =
                jackpot.progressiveSize.ToString();
            _sceneObject.FindById<BitmapTextNode>("goblin_txt").TextRenderer.Text =
                current.GetCountFeature().count.ToString();

            // Same check as above; the voice line plays only in the locked case.
            if (_slotHelper.IsGoblinBonusLocked(current))
            {
                _sceneObject.FindById<AbstractNode>("vo_bonus_locked").GetSound().Play();
            }
        }

        private ProgressiveState GetJackpotProgressState(IList states)
        {
            // Takes the first state matching the jackpot id; First throws if none match.
            return _slotHelper.GetProgressStates(states, _slotConfig.FreeSpins.JackpotProgressiveId).First();
        }


        public override async void ShowFinalAnimation(GameSelected gameSelected)
        {
            // Waits the configured delay before the base final animation. Because the method is
            // async void, the caller is not held.
            await GameTimer.Wait(_slotConfig.FreeSpins.DelayAfterSelectionInScatterGame);
            base.ShowFinalAnimation(gameSelected);
        }
    }
}
