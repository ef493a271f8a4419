/*
 * Switches an info panel's state machine between respin, freespin and bonus messages, based on
 * three server progress values that each count as full at 20. On initialization the message comes
 * from the start response. After each spin, Run compares the current and previous responses and
 * plays an animated message for the furthest stage that has just filled. A hook on the request
 * state shows the freespin message when the wild icon appears. A bonus start switches back to the
 * respin message, and a free spin start in this panel's mode shows the bonus message. The left and
 * right variants differ only in slot, progressive ids, wild icon and mode.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot214.Progress
{
    internal abstract class Slot214InfoPanelComponentBase :
        ListenerSlotComponent,
        IRunnerComponent,
        IListener<SlotEvents.BonusStarted>,
        IListener<Core.EventArgs.FreeSpins.Start>
    {
        /// <summary>
        /// This is the server value at which a progressive is complete. The three ids below index
        /// into _progressiveIds, so that list needs at least three entries.
        /// </summary>
        private const int ServerProgressiveSize = 20;
        private const int RespinProgressiveId = 0;
        private const int FreespinProgressiveId = 1;
        private const int BonusProgressiveId = 2;
        
        private readonly int _slotId;
        private readonly int _modeId;
        private readonly int _wildIconId;
        private readonly IList<int> _progressiveIds;

        private Slot214InfoPanelController _infoPanelController;

        public Slot214InfoPanelComponentBase(int slotId, IList<int> progressiveIds, int wildIconId, int modeId)
        {
            _slotId = slotId;
            _modeId = modeId;
            _progressiveIds = progressiveIds;
            _wildIconId = wildIconId;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // CheckRespins runs on each parameterized entry to the MakeRequest state. Unsubscribe
            // detaches it again.
            GameStateMachine.MakeRequest.ParamedEntered += CheckRespins;
        }

        public override void Unsubscribe()
        {
            // The state machine may already be gone at teardown, so the detach is skipped in that
            // case.
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedEntered -= CheckRespins;
            }

            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();
            _infoPanelController = new Slot214InfoPanelController(
                MachineEnvironment.SlotScene,
                string.Format("info_panel_{0}", _slotId));
            
            SetInitialState(StartGameResponse);
        }
        
        public void Run(Core.Awaiter<bool> awaiter)
        {
            ShowWinAnimations(CurrentResponse, PreviousResponse);
        }

        /// <summary>
        /// The furthest stage is checked first. Full bonus progress shows the animated bonus
        /// message, full freespin progress shows the static bonus message, full respin progress
        /// shows freespin info, and otherwise respin info is shown.
        /// </summary>
        private void SetInitialState(SpinResponse response)
        {
            if (IsCompeted(response, BonusProgressiveId))
            {
                _infoPanelController.ShowBonusInfo(true);
            }
            else if (IsCompeted(response, FreespinProgressiveId))
            {
                _infoPanelController.ShowBonusInfo();
            }
            else if (IsCompeted(response, RespinProgressiveId))
            {
                _infoPanelController.ShowFreespinInfo();
            }
            else
            {
                _infoPanelController.ShowRespinInfo();
            }
        }

        /// <summary>
        /// Если свинчено WILD => FreeSpin прогресс увеличился и нужно показать месседж
        /// </summary>
        private void CheckRespins(SpinResponse current, SpinResponse previous)
        {
            // Any number of wild hits posts the same static freespin message; none leaves the
            // panel unchanged.
            var collides = current.FindIcons(_wildIconId);
            if (!collides.IsNullOrEmpty())
            {
                _infoPanelController.ShowFreespinInfo();
            }
        }

        private void ShowWinAnimations(SpinResponse current, SpinResponse previous = null)
        {
            // At most one message plays per spin, chosen from bonus down to respin. If no progress
            // just filled, the panel keeps its state.
            if (IsCompletedOnSpin(current, previous, BonusProgressiveId))
            {
                _infoPanelController.ShowBonusInfo(true);    
            }
            else if (IsCompletedOnSpin(current, previous, FreespinProgressiveId))
            {
                _infoPanelController.ShowFreespinInfo(true);
            }
            else if (IsCompletedOnSpin(current, previous, RespinProgressiveId))
            {
                _infoPanelController.ShowRespinInfo(true);
            }
        }

        private bool IsCompletedOnSpin(SpinResponse current, SpinResponse previous, int id)
        {
            // This is true only on the spin that crosses the threshold. For example, previous 19
            // with current 20 passes, previous 20 with current 20 does not, and a null previous
            // never passes.
            return previous != null
                   && previous.GetProgressValue(_progressiveIds[id]) < ServerProgressiveSize
                   && IsCompeted(current, id);
        }

        private bool IsCompeted(SpinResponse response, int id)
        {
            // The test is exact equality, so a value above 20 is not treated as complete.
            return response.GetProgressValue(_progressiveIds[id]) == ServerProgressiveSize;
        }

        public void Handle(SlotEvents.BonusStarted message)
        {
            _infoPanelController.ShowRespinInfo();
        }

        public void Handle(Core.EventArgs.FreeSpins.Start message)
        {
            // Free spin starts in the other panel's mode are ignored.
            if (message.FreeSpinModeId == _modeId)
            {
                _infoPanelController.ShowBonusInfo();
            }
        }
    }

    internal class Slot214InfoPanelController
    {
        private readonly AbstractNode _panel;

        /// <summary>
        /// Event names combine stage and suffix, so ShowFreespinInfo(true) posts "freespin_anim"
        /// and ShowRespinInfo() posts "respin_static".
        /// </summary>
        private string GetSuffix(bool animated)
        {
            return animated ? "anim" : "static";
        }

        public Slot214InfoPanelController(AbstractNode scene, string id)
        {
            // The panel node is looked up once by id, for example "info_panel_0" for the left
            // component.
            _panel = scene.FindById<AbstractNode>(id);
        }

        public void ShowRespinInfo(bool animated = false)
        {
            _panel.PostStateMachineEvent("respin_" + GetSuffix(animated));
        }

        public void ShowFreespinInfo(bool animated = false)
        {
            _panel.PostStateMachineEvent("freespin_" + GetSuffix(animated));
        }

        public void ShowBonusInfo(bool animated = false)
        {
            _panel.PostStateMachineEvent("bonus_" + GetSuffix(animated));
        }
    }
    
    internal class Slot214LeftInfoPanelComponent : Slot214InfoPanelComponentBase
    {
        /// <summary>
        /// The left panel watches wild icon 14 and free spin mode 1; the right one uses icon 18 and
        /// mode 0.
        /// </summary>
        public Slot214LeftInfoPanelComponent() : base(
            0,
            Slot214Constants.LeftProgressiveIds,
            14,
            1)
        {
        }
    }

    internal class Slot214RightInfoPanelComponent : Slot214InfoPanelComponentBase
    {
        public Slot214RightInfoPanelComponent() : base(
            1,
            Slot214Constants.RightProgressiveIds,
            18,
            0)
        {
        }
    }
}
