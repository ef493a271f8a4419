/*
 * Wraps the shared auto-spin animation so that both spin entry points first await the
 * slot-switching helper and only then hand control to the base behaviour. The base component still
 * does all the spin work; this class only puts the switching step in front of it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot143.SlotSwitching;
using Monosyne.Actions.Interval;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot143.Animations
{
    internal class Slot143AutoSpinAnimationComponent : AutoSpinAnimationComponent
    {
        private readonly Slot143SwitchingHelper _switchingHelper;
        
        public Slot143AutoSpinAnimationComponent(Slot143SwitchingHelper switchingHelper, FooterComponent footerComponent,
            IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IStageHolder stageHolder) :
            base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            _switchingHelper = switchingHelper;
        }

        /// <summary>
        /// Because this override is async void, the caller gets control back at the first await;
        /// the base auto-spin runs only after SlotSwitching completes.
        /// </summary>
        protected override async void AutoSpin(SpinResponse current, SpinResponse previous)
        {
            await _switchingHelper.SlotSwitching();
            base.AutoSpin(current, previous);
        }

        /// <summary>
        /// The returned task finishes only when both the switching step and the base spin are done,
        /// so callers that await it see the whole sequence.
        /// </summary>
        protected override async Task DoSpinAsync(CancellationToken token)
        {
            await _switchingHelper.SlotSwitching();
            await base.DoSpinAsync(token);
        }
    }
}
