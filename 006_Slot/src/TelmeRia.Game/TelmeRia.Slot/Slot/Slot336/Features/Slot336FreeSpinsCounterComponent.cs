/*
 * Shows the free spins count in a scene text node and plays the counter's animation.
 * InitializeAsync must run first, because it finds the fs_count container and its fs_txt child
 * that the other methods use. Shown values come from the current spin response.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot336.Features
{
    /// <summary>
    /// Counter of Free spins
    /// </summary>
    public class Slot336FreeSpinsCounterComponent : SlotComponent
    {
        // delay before free spins start
        public const int FreeSpinsStartDelay = 1000;

        // animated container of the counter
        private const string FreeSpinsCounterContainer = "fs_count";
        private Monosyne.Scene.V3.AbstractNode counterAnimationObject;

        // text node for show free spins count
        private const string FreeSpinsCounterText = "fs_txt";
        private AbstractTextRendererNode counterTextNode;

        private readonly IResponseProvider<SpinResponse> spinResponseProvider;
        private readonly IGameStateMachine<SpinResponse> stateMachine;
        private readonly ISlotSceneProvider slotSceneProvider;

        public Slot336FreeSpinsCounterComponent(IResponseProvider<SpinResponse> spinResponseProvider,
            ISlotSceneProvider slotSceneProvider, IGameStateMachine<SpinResponse> stateMachine)
        {
            this.spinResponseProvider = spinResponseProvider;
            this.slotSceneProvider = slotSceneProvider;
            this.stateMachine = stateMachine;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            counterAnimationObject = slotSceneProvider.SlotScene.FindById<Monosyne.Scene.V3.AbstractNode>(FreeSpinsCounterContainer);
            // The text node is searched for under the container, so the container lookup has to
            // succeed first.
            counterTextNode = counterAnimationObject.FindById<AbstractTextRendererNode>(FreeSpinsCounterText);
        }

        /// <summary>
        /// Runs OnShow once and then waits FreeSpinsStartDelay. Anything sequenced after this
        /// action starts only once the counter has appeared.
        /// </summary>
        private AbstractIntervalAction OnEnteringFreeSpins()
        {
            return new SeriesAction(
                new FuncIntervalAction(OnShow, true),
                new DelayAction(FreeSpinsStartDelay)
            );
        }

        private void OnShow()
        {
            SetCounter(spinResponseProvider.Current.CurrentFreeSpins);
            // The text is set before the anim event, so the animation plays with the new count.
            counterAnimationObject.PostStateMachineEvent("anim");
        }

        private void OnSpin(Monosyne.Events.Event obj)
        {
            // Shows one less than the response's count. For example, a response of 5 displays 4.
            SetCounter(spinResponseProvider.Current.CurrentFreeSpins - 1);
        }

        private void SetCounter(int value)
        {
            // Skips the write while the text node is missing, such as before InitializeAsync has
            // run.
            if (counterTextNode != null)
                counterTextNode.TextRenderer.Text = value.ToString();
        }
    }
}
