/*
 * Progressive map popup that shows one total per jackpot id and drives stage nodes found by the
 * pattern state_0, state_1 and so on. Configure writes the totals. When no animation is wanted, it
 * puts the current stage in its static state. AnimateProgress marks the previous stage complete
 * and animates the current one.
 */
using System.Collections.Generic;
using System.Linq;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot184.ProgressiveMap
{
    [SlotResource("slot/popups/progressive_map/scene.object")]
    internal class Slot184ProgressiveMapPopup : PopupV3Layout<Unit>
    {
        private const string CompleteStateId = "complete";
        private const string StatePatternId = "state_{0}";

        private List<ControlNode> _statesList = new List<ControlNode>();

        public Slot184ProgressiveMapPopup(ContainerNode node) : base(node) { }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _statesList = _sceneObject.FindAllByPattern<ControlNode>(StatePatternId, 0).ToList();
        }

        public void Configure(SpinResult spinResult, List<int> jackpotIds, Dictionary<int, double> multipliers,
            long betValue, bool needToAnimate)
        {
            for (var i = 0; i < jackpotIds.Count; i++)
            {
                var jackpotId = jackpotIds[i];
                var jackpotMultiplier = multipliers[jackpotId];
                // Each id passed in must have a progressive state in the spin result and an entry
                // in multipliers.
                var prizePool = spinResult.progressiveStates
                    .Find(item => item.id == jackpotId)
                    .coinsPrizePool;

                // The total is bet times multiplier plus pool. Only the last jackpot uses average
                // bet times line count instead of betValue. For example, average bet 10, 20 lines,
                // multiplier 2 and pool 500 give 900.
                var total = (i == jackpotIds.Count - 1 ? spinResult.averageBet * spinResult.linesCount : betValue) *
                            jackpotMultiplier + prizePool;
                _sceneObject
                    .FindById<BitmapTextNode>(string.Format("jackpot_{0}", i))
                    .TextRenderer.Text = total.ToCommaSeparatedString();
            }

            if (!needToAnimate)
            {
                _statesList[spinResult.gameStage].PostStateMachineEvent("static");
            }
        }

        /// <summary>
        /// Stage 0 has no predecessor, so only its own anim event is posted.
        /// </summary>
        public void AnimateProgress(int currentStage)
        {
            if (currentStage > 0)
            {
                _statesList[currentStage - 1].PostStateMachineEvent(CompleteStateId);
            }

            _statesList[currentStage].PostStateMachineEvent("anim");
        }
    }
}
