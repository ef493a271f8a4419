/*
 * Drives the respin counter display from the current spin response, falling back to the start-game
 * response when no spin response is present. UpdateReSpinsCounterAsync compares the current respin
 * count with the previous spin's count to detect newly won respins. When the respin total is 3 or
 * 4, it plays a won state on the main counter node, then shows or hides the panel that matches
 * that total. Scene nodes are looked up by id on first use, so the scene must be loaded before the
 * first update.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot390.Model;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers
{
    public class Slot390ReSpinCounterController
    {
        /// <summary>
        /// Only respin totals of 3 and 4 count as a respin round, and each of the two totals has
        /// its own panel.
        /// </summary>
        private const int MinReSpinValue = 3;
        private const int MaxReSpinValue = 4;
        /// <summary>
        /// The placeholder is filled with the respin total, so a total of 4 gives "respins_won_4".
        /// </summary>
        private const string RespinsWonStateId = "respins_won_{0}";
        private const string MainNodeId = "respins_counter";
        private const string ShowStateId = "show_{0}";
        private const string PanelIdWith3Respins = "panel_1";
        private const string PanelIdWith4Respins = "panel_2";

        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot390StartGameModel> _startGameResponseProvider;

        /// <summary>
        /// Lazy defers FindById until the first Value access, after construction.
        /// </summary>
        private readonly Lazy<ControlNode> _mainNode;
        private readonly Lazy<ControlNode> _panelNodeWith4Respins;
        private readonly Lazy<ControlNode> _panelNodeWith3Respins;

        public Slot390ReSpinCounterController(IResponseProvider<Slot390MaasSpinModel> responseProvider,
            ISlotSceneProvider sceneProvider, IResponseProvider<Slot390StartGameModel> startGameResponseProvider)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _mainNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(MainNodeId));
            _panelNodeWith3Respins =
                new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(PanelIdWith3Respins));
            _panelNodeWith4Respins =
                new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(PanelIdWith4Respins));
        }

        /// <summary>
        /// Set isRespinStart when the round begins, so the shown count is one lower than the count
        /// in the response.
        /// </summary>
        public async Task 
            UpdateReSpinsCounterAsync(CancellationToken token, bool isRespinStart = false)
        {
            int? reSpinTotalAmount = _responseProvider.Current?.ReSpinTotalAmount ??
                                     _startGameResponseProvider.Current?.ReSpinTotalAmount;
            int? reSpinCount = _responseProvider.Current?.ReSpinCount ??
                               _startGameResponseProvider.Current?.ReSpinCount;
            // With no previous response this is 0, so any first response with a positive count
            // counts as a retrigger.
            int lastReSpinCount = _responseProvider.Previous?.ReSpinCount ?? 0;
            // The comparison on a nullable int is false when reSpinCount is null, so a missing
            // count is never a retrigger.
            bool isRetrigger = reSpinCount > lastReSpinCount;
            // The pattern is false for a null total.
            bool isReSpinDuration = reSpinTotalAmount is >= MinReSpinValue and <= MaxReSpinValue;
            bool isReSpinsWon = isReSpinDuration && isRetrigger;
            if (isReSpinsWon)
            {
                // "default" is posted, without awaiting, before the won state is awaited.
                _mainNode.Value.PostStateMachineEvent("default");
                await _mainNode.Value.PostStateMachineEventAsync(string.Format(RespinsWonStateId, reSpinTotalAmount),token).WithCancellation(token);
            }

            // A drop of exactly one from the previous count is an ordinary respin being used; for
            // example, previous 3 and current 2 returns without touching the panel.
            if (reSpinCount == lastReSpinCount - 1 && !isRespinStart && !isReSpinsWon)
                return;

            // At the start of a round, a count of 3 displays "show_2" and a count of 1 becomes 0,
            // which hides the panel.
            if (isRespinStart && reSpinCount != null)
                reSpinCount = Math.Abs(reSpinCount.Value - 1);

            Lazy<ControlNode>? panelNode = null;
            // Any total other than 3 or 4 leaves panelNode null, so no panel event is posted.
            if (reSpinTotalAmount == MinReSpinValue)
                panelNode = _panelNodeWith3Respins;
            else if (reSpinTotalAmount == MaxReSpinValue)
                panelNode = _panelNodeWith4Respins;
            
            // This also covers FindById finding no panel node.
            if (panelNode?.Value != null)
                await panelNode.Value
                    .PostStateMachineEventAsync(reSpinCount == 0 ? "hide" : string.Format(ShowStateId, reSpinCount), token)
                    .WithCancellation(token);
        }

        private bool ReSpinsWon()
        {
            int? reSpinTotalAmount = _responseProvider.Current?.ReSpinTotalAmount ??
                                     _startGameResponseProvider.Current?.ReSpinTotalAmount;
            int? reSpinCount = _responseProvider.Current?.ReSpinCount ??
                               _startGameResponseProvider.Current?.ReSpinCount;
            int lastReSpinCount = _responseProvider.Previous?.ReSpinCount ?? 0;
            bool isRetrigger = reSpinCount > lastReSpinCount;
            bool isReSpinDuration = reSpinTotalAmount is >= MinReSpinValue and <= MaxReSpinValue;
            return isReSpinDuration && isRetrigger;
        }
    }
}
