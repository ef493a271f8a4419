/*
 * Shows or dims a bonus reel and shows or hides a free-spins counter in the slot scene, driven by
 * bet, free-spin, counter and recovery events on top of the Slot178 denomination panel. Initialize
 * looks up the reel and counter nodes once, so every handler below depends on it having run first.
 * The bonus reel is shown normally while IsHighDenomination is true and dimmed otherwise. Starting
 * free spins and recovery hide the reel and show the counter, and the end of free spins puts both
 * back.
 */
using System.Collections.Generic;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.SoundEvents;
using TelmeRia.Slot.Slot.Slot178;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot178.Denomination;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using Slots.Common;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot219.Denomination
{
    // ReSharper disable once ClassWithVirtualMembersNeverInherited.Global
    internal class Slot219DenominationPanelComponent : Slot178DenominationPanelComponent, IListener<StartFreeSpinsClose>, IListener<UpdateCount>
    {
        private AbstractNode _bonusSlot;
        private AbstractNode _fsCounter;
        private AbstractTextRendererNode _fsCounterText;

        public Slot219DenominationPanelComponent(
            IDenominationHelper denominationHelper,
            IActivityReSpinDetector reSpinDetector, 
            IList<int> scatterMiniGameIds, 
            IList<int> potsIconsIds)
            : base(denominationHelper, reSpinDetector, scatterMiniGameIds, potsIconsIds)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            _bonusSlot = MachineEnvironment.SlotScene.FindById<AbstractNode>("slot_2");

            _fsCounter = MachineEnvironment.SlotScene.FindById<AbstractNode>("fs_counter");
            _fsCounterText = _fsCounter.FindById<AbstractTextRendererNode>("fs_counter_txt");

            // Applies the bonus reel state for the denomination in effect at start-up, before any
            // bet event arrives.
            ShowBonusReel();
            // The footer's "indicator" node is hidden once here, and nothing in this class shows
            // it again.
            HideFooterFreeSpinsIndicator();
        }

        private void HideFooterFreeSpinsIndicator()
        {
            var footerIndicator = MachineEnvironment.Footer.SlotFooter.RootComponent
                .FindById<AbstractNode>("indicator");

            footerIndicator.Hidden = true;
        }

        private void UpdateFsCounter(int count)
        {
            // Each UpdateCount message replaces the whole counter text with the count as formatted
            // by ToCommaSeparatedString.
            _fsCounterText.TextRenderer.Text = count.ToCommaSeparatedString();
        }

        public void ShowBonusReel()
        {
            EnableBonusReel(IsHighDenomination());
        }

        public void HideBonusReel()
        {
            // Posting "default" first means the following event is applied from the default state,
            // whatever state the node was left in.
            _bonusSlot.PostStateMachineEvent("default");
            _bonusSlot.PostStateMachineEvent("hide");
        }

        public void EnableBonusReel(bool enabled)
        {
            _bonusSlot.PostStateMachineEvent("default");
            // A low denomination leaves the reel visible but dimmed, unlike HideBonusReel.
            _bonusSlot.PostStateMachineEvent(enabled ? "default" : "dimmed");
        }

        public override void Handle(BetChanged e)
        {
            base.Handle(e);
            // A bet change can change the denomination, so the reel state is worked out again
            // after base handling.
            ShowBonusReel();
        }

        public void Handle(StartFreeSpinsClose e)
        {
            HideBonusReel();
            ShowFreeSpinsCounter(true);
        }

        public override void Handle(Recovery e)
        {
            base.Handle(e);
            // Runs for every Recovery after base handling, with the same result as the start of
            // free spins.
            HideBonusReel();
            ShowFreeSpinsCounter(true);
        }

        public void Handle(UpdateCount message)
        {
            UpdateFsCounter(message.CurrentFreeSpins);
        }

        private void ShowFreeSpinsCounter(bool isVisible)
        {
            _fsCounter.PostStateMachineEvent("default");
            // Passing false posts "default" twice, so the node simply stays in its default state.
            _fsCounter.PostStateMachineEvent(isVisible ? "show" : "default");
        }

        public override void EndOfFreeSpins_ParamedExited(SpinResponse current, SpinResponse previous)
        {
            base.EndOfFreeSpins_ParamedExited(current, previous);

            // Base end-of-free-spins handling runs first, then the reel is restored by
            // denomination and the counter is reset.
            ShowBonusReel();
            ShowFreeSpinsCounter(false);

        }
    }
}
