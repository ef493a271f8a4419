/*
 * Switches the main background and the reel background between regular, free-spin and respin looks
 * by posting state-machine events to two scene nodes. Initialize must run before any switch,
 * because it looks up both nodes by id. Subscribe then connects ChangeBackground to the
 * parametered entering of InitGame and MakeRequest, and ShowRegularBackground to EndOfFreeSpins.
 * ChangeBackground picks the look from the current response, and respins take priority over free
 * spins.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot253.SlotSwitcher
{
    internal class Slot253BackgroundSwitcher : SlotComponent, IBackgroundSwitcher
    {
        /// <summary>
        /// Fixed scene id of the reel background node. The main background id, by contrast, comes
        /// from the constructor.
        /// </summary>
        private const string ReelBgId = "reel_bg_0";
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IGameStateMachine<SpinResponse> _stm;

        private readonly string _backgroundId;
        private readonly string _respinBackground;
        private readonly string _freeSpinBackground;
        private readonly string _regularBackground;

        private ControlNode _reelBackground;
        private ControlNode _background;

        /// <summary>
        /// Defaults: the main background node is "bg", and its events are "bg_0", "bg_1" and "bg_2"
        /// for the regular, free-spin and respin looks.
        /// </summary>
        public Slot253BackgroundSwitcher(ISlotSceneProvider slotSceneProvider, IGameStateMachine<SpinResponse> stm,
                                         string backgroundId = "bg", string regularBackground = "bg_0", string freeSpinBackground = "bg_1",
                                         string respinBackground = "bg_2")
        {
            _stm = stm;
            _slotSceneProvider = slotSceneProvider;
            _backgroundId = backgroundId;
            _respinBackground = respinBackground;
            _freeSpinBackground = freeSpinBackground;
            _regularBackground = regularBackground;
        }

        public override void Initialize()
        {
            _background = _slotSceneProvider.SlotScene.FindById<ControlNode>(_backgroundId);
            _reelBackground = _slotSceneProvider.SlotScene.FindById<ControlNode>(ReelBgId);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stm.InitGame.ParamedEntering += ChangeBackground;
            _stm.MakeRequest.ParamedEntering += ChangeBackground;
            _stm.EndOfFreeSpins.Entered += ShowRegularBackground;
        }

        public override void Unsubscribe()
        {
            // The null check lets Unsubscribe run even when no state machine was supplied.
            if (_stm != null)
            {
                _stm.InitGame.ParamedEntering -= ChangeBackground;
                _stm.MakeRequest.ParamedEntering -= ChangeBackground;
                _stm.EndOfFreeSpins.Entered -= ShowRegularBackground;
            }
            base.Unsubscribe();
        }

        /// <summary>
        /// Only the current response is read; previous is not used.
        /// </summary>
        private void ChangeBackground(SpinResponse current, SpinResponse previous)
        {
            // Example: ReSpinCount 2 with 3 free spins shows the respin background. ReSpinCount 0
            // with 3 free spins shows the free-spin one. Both zero shows the regular one.
            if (current.ReSpinCount > 0)
            {
                ShowRespinBackground();
                return;
            }

            if (current.FreeSpins.Count > 0)
            {
                ShowFreeSpinBackground();
                return;
            }

            ShowRegularBackground();
        }

        public void ShowRegularBackground()
        {
            _background.PostStateMachineEvent(_regularBackground);
            _reelBackground.PostStateMachineEvent("default");
        }

        public void ShowFreeSpinBackground()
        {
            _background.PostStateMachineEvent(_freeSpinBackground);
            _reelBackground.PostStateMachineEvent("fs");
        }

        /// <summary>
        /// Only the main background changes here. The reel background keeps whatever state the last
        /// regular or free-spin switch gave it.
        /// </summary>
        public void ShowRespinBackground()
        {
            _background.PostStateMachineEvent(_respinBackground);
        }
    }
}
