/*
 * Controls the repeated-prize display. A control node receives the "win" and "default" state
 * events, and a separate text node holds the prize string. Both nodes are found by fixed ids the
 * first time they are used.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Scene;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot383.FreeSpins
{
    public class Slot383RepeatedPrizeController
    {
        public Slot383RepeatedPrizeController(
            string nodeName,
            ISlotSceneProvider slotSceneProvider)
        {
            _repeatedPrize = new Lazy<ControlNode>(
                () => slotSceneProvider.SlotScene.FindById<ControlNode>("repeat_prize"));
            _repeatedPrizeTxt = new Lazy<AbstractTextRendererNode>(
                () => slotSceneProvider.SlotScene.FindById<AbstractTextRendererNode>("repeated_prize_txt"));
        }

        public Task WinAsync(CancellationToken token)
        {
           // Both free-spins workers call this after SetPrize, so the animation plays over text
           // that is already set.
           return  _repeatedPrize.Value.PostStateMachineEventAsync(
                "win", token).WithCancellation(token);
        }

        public void Default()
        {
           _repeatedPrize.Value.PostStateMachineEvent(
                "default");
        }
        
        public void SetPrize(string value)
        {
            // The text is assigned exactly as given, with no formatting, so callers pass either an
            // already formatted number or an empty string.
            _repeatedPrizeTxt.Value.TextRenderer.Text = value;
        }

        private readonly Lazy<ControlNode> _repeatedPrize;
        private readonly Lazy<AbstractTextRendererNode> _repeatedPrizeTxt;
    }
}
