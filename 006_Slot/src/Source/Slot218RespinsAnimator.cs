/*
 * Switches the scene between the main slot and the respin slot by posting state events to nodes
 * that Initialize finds by id. Showing respins reveals the respin slot and panel, sets the respin
 * counter, turns on the golden egg prize meter at zero, hides the info button and switches the egg
 * icons to their respin state, then hides the main slot. Hiding reverses these steps. Other
 * methods update the counter with a recycle animation, change the top background, and trigger the
 * respin start sound.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot218.Respins
{
    internal class Slot218RespinsAnimator : SlotComponent, IRespinsAnimator
    {
        private const string RespinRecycleStateName = "recycle";
        private const string RespinBackgroundStateName = "bg_2";
        private const string HideInfoButtonStateName = "dis2";

        private ControlNode _mainSlot;
        private ControlNode _respinSlot;
        private ControlNode _respinPanel;
        private ControlNode _background;

        private ControlNode _goldenEggMeter;
        private ControlNode _sounds;
        private AbstractTextRendererNode _goldenEggPrize;

        private AbstractTextRendererNode _respinsCount;
        private AbstractButtonNode _infoButton;

        public override void Initialize()
        {
            base.Initialize();

            _mainSlot = MachineEnvironment.SlotScene.FindById<ControlNode>("slot_0");
            _respinSlot = MachineEnvironment.SlotScene.FindById<ControlNode>("slot_1");
            _background = MachineEnvironment.SlotScene.FindById<ControlNode>("bg_top");

            _respinPanel = MachineEnvironment.SlotScene.FindById<ControlNode>("respin_panel");
            // The counter text is searched for inside the respin panel, not across the whole
            // scene.
            _respinsCount = _respinPanel.FindById<AbstractTextRendererNode>("respin_txt");

            _goldenEggMeter = MachineEnvironment.SlotScene.FindById<ControlNode>("golden_egg_prize_meter");
            _goldenEggPrize = MachineEnvironment.SlotScene.FindById<AbstractTextRendererNode>("golden_egg_prize");

            _infoButton = MachineEnvironment.SlotScene.FindById<AbstractButtonNode>("btn_jackpot");

            _sounds = MachineEnvironment.SlotScene.FindById<ControlNode>("sounds");
        }

        public void ShowRespins(int respinsCount)
        {
            _respinSlot.PostStateMachineEvent("show");
            _respinPanel.PostStateMachineEvent("static");
            _respinsCount.TextRenderer.Text = respinsCount.ToString();
            ShowEgg();
            MakeSmallEggs();

            // The main slot is hidden only after the respin slot, panel, counter and eggs have
            // been set up.
            _mainSlot.PostStateMachineEvent("hide");
        }

        public void HideRespins()
        {
            _respinPanel.PostStateMachineEvent("default");
            _respinSlot.PostStateMachineEvent("hide");
            HideEgg();
            MakeNormalEggs();

            _mainSlot.PostStateMachineEvent("default");
        }

        public async Task SetRespinsCountAsync(int count)
        {
            _respinsCount.TextRenderer.Text = count.ToString();
            // The counter text changes first. The panel then plays the recycle animation to
            // completion before returning to its static state.
            await _respinPanel.PostStateMachineEventAsync(RespinRecycleStateName);
            _respinPanel.PostStateMachineEvent("static");
        }

        public void ShowEgg()
        {
            _goldenEggMeter.PostStateMachineEvent("on");
            // The prize text is reset to 0 each time the meter is shown, so no value from an
            // earlier round stays visible.
            _goldenEggPrize.TextRenderer.Text = "0";
            _infoButton.PostStateMachineEvent(HideInfoButtonStateName);
        }

        public void HideEgg()
        {
            _goldenEggMeter.PostStateMachineEvent("default");
            // The info button returns to its up state here, undoing the dis2 state set in ShowEgg.
            _infoButton.PostStateMachineEvent("up");
        }

        public void MakeSmallEggs()
        {
            SetIconsState("respins", Slot218Constants.AllEggsIconIds);
        }

        public void MakeNormalEggs()
        {
            SetIconsState("default", Slot218Constants.AllEggsIconIds);
        }

        public void SwitchBackground()
        {
            // HideRespins does not touch the background, so this state stays until some other code
            // changes it.
            _background.PostStateMachineEvent(RespinBackgroundStateName);
        }

        public void PlayRespinStart()
        {
            _sounds.PostStateMachineEvent("respin_trigger");
        }

        private void SetIconsState(string state, IReadOnlyList<int> iconIds)
        {
            foreach (int iconId in iconIds)
            {
                // Targets the first child of each egg icon node. An icon without children makes
                // the Children[0] lookup throw.
                MachineEnvironment.IconModel.Icon(iconId).Children[0].PostStateMachineEvent(state);
            }
        }
    }
}
