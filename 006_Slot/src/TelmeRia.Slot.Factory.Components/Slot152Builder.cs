/*
 * Builds machine 152's components by running the Slot119 builder setup for the Slot152 module,
 * then adjusting it. It adds the default multi-engine reel engine component, swaps the Slot119
 * jackpot for the Slot152 one, inserts a puzzle progress panel after the info tooltip, and moves
 * the footer event sender.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.MultiEngineHelper;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot119;
using TelmeRia.Slot.Slot.Slot119.Jackpot;
using TelmeRia.Slot.Slot.Slot152;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot152Builder : Slot119Builder<BootstrapperModules.Slot152BuilderModule>
    {
        public Slot152Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.AddComponent<MultiEngineDefaultReelEngineComponent>(0);
            // The Slot119 jackpot component is not added here but comes from the Slot119 setup, so
            // this swap has to follow the base call.
            Bootstrapper.ReplaceComponent<Slot119JackpotComponent, Slot152JackpotComponent>();
            Bootstrapper.InsertAfter<PuzzleProgressPanelComponent, InfoTooltipComponent>();
            // Both the moved component and its anchor come from the inherited registrations, since
            // this method adds neither.
            Bootstrapper.MoveAfter<FooterEventSenderComponent, PopupEventSenderComponent>();
        }
    }
}
