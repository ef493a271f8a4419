/*
 * Decides whether the precog effect should play on the slot frame and plays it. CanRunPrecog
 * returns false under fast spin or when the current response has no anticipation entries, and true
 * when any entry's type parses, ignoring case, to PRECOG_2. PrecogAsync and Bg post state events
 * to the control node found by the id "slot_ctrl".
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot361.Model;
using TelmeRia.Slot.Slot.Slot361.Nudge;
using TelmeRia.Shared.Slot.FastSpin;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot361.Precog
{
    public class Slot361PrecogController
    {
        private readonly IResponseProvider<Slot361MaasSpinModel> _responseProvider;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        private readonly Lazy<ControlNode> _slotFrameNode;
        private const string SlotFrameNodeId = "slot_ctrl";
        private const string PrecogStateId = "precog";

        public Slot361PrecogController(IResponseProvider<Slot361MaasSpinModel> responseProvider, ISlotSceneProvider sceneProvider,
            ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _responseProvider = responseProvider;
            _fastSpinConditionProvider = fastSpinConditionProvider;
            // The node lookup runs once, on the first PrecogAsync or Bg call, and that result is
            // reused afterwards.
            _slotFrameNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(SlotFrameNodeId));
        }


        public bool CanRunPrecog()
        {
            if (_fastSpinConditionProvider.IsFastSpinEnabled()) return false;
            
            // The null-conditional access makes a missing Anticipation object count the same as an
            // empty list.
            var precog = _responseProvider.Current.Anticipation?.Anticipation;
            if (precog == null || precog.Count == 0) return false;
            return precog.Any(x => GetType(x.Type) == Slot361AnticipationEnumeration.PRECOG_2);
        }

        public Task PrecogAsync(CancellationToken token)
        {
            _slotFrameNode.Value.PostStateMachineEvent(PrecogStateId);
            // The event is posted before the fixed wait of 2000 on the game timer, so cancellation
            // can stop only the wait and not the effect.
            return GameTimer.Wait(2000, token: token).WithCancellation(token);
        }

        public void Bg()
        {
            _slotFrameNode.Value.PostStateMachineEvent("bg0");
        }

        /// <summary>
        /// The result of TryParse is ignored, so a string that does not parse returns the enum's
        /// default value.
        /// </summary>
        private Slot361AnticipationEnumeration GetType(string type)
        {
            Enum.TryParse(type, true, out Slot361AnticipationEnumeration parsedValue);
            return parsedValue;
        }
    }
}
