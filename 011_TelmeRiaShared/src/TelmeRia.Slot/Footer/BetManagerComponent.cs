using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components;
using Slots.Common;
using BetEvents = TelmeRia.Slot.Events.BetEvents;
using FooterEvents = TelmeRia.Slot.Events.FooterEvents;

namespace TelmeRia.Slot.Footer
{
    /// <summary>
    /// The footer's bet and lines buttons on the slot's bet manager: a press steps the bet (past either end it wraps
    /// round), the long presses set the max and the min bet, the lines buttons step or set the lines; each change is
    /// told with BetChanged (or LinesChanged), which the footer shows.
    /// </summary>
    public class BetManagerComponent : ListenerSlotComponent,
        IListener<FooterEvents.BetIncreasePressed>,
        IListener<FooterEvents.BetDecreasePressed>,
        IListener<FooterEvents.BetIncreaseMaxPressed>,
        IListener<FooterEvents.BetDecreaseMaxPressed>,
        IListener<FooterEvents.LinesIncreasePressed>,
        IListener<FooterEvents.LinesDecreasePressed>,
        IListener<FooterEvents.LinesSetPressed>
    {
        protected GameFeatureManager BetManager => MachineEnvironment.BetManager;

        public void Handle(FooterEvents.BetIncreasePressed message)
        {
            BetManager.IncreaseFeature();
            SendBetChanged();
        }

        public void Handle(FooterEvents.BetDecreasePressed message)
        {
            BetManager.DecreaseFeature();
            SendBetChanged();
        }

        public void Handle(FooterEvents.BetIncreaseMaxPressed message)
        {
            BetManager.SetMaxFeature();
            SendBetChanged();
        }

        public void Handle(FooterEvents.BetDecreaseMaxPressed message)
        {
            BetManager.SetFeatureValue(BetManager.MinFeature);
            SendBetChanged();
        }

        public void Handle(FooterEvents.LinesIncreasePressed message)
        {
            BetManager.IncreaseLines();
            SendLinesChanged();
        }

        public void Handle(FooterEvents.LinesDecreasePressed message)
        {
            BetManager.DecreaseLines();
            SendLinesChanged();
        }

        public void Handle(FooterEvents.LinesSetPressed message)
        {
            BetManager.SetLinesCount(message.LineCount);
            SendLinesChanged();
        }

        protected virtual void SendBetChanged()
        {
            MachineEnvironment.EventAggregator.SendMessageAsync(new BetEvents.BetChanged(BetManager.FeatureValue,
                BetManager.TotalFeatureValue, BetUpdateSource.Other, BetManager.GetMaxBetState()));
        }

        protected virtual void SendLinesChanged()
        {
            MachineEnvironment.EventAggregator.SendMessageAsync(new BetEvents.LinesChanged(BetManager.LinesCount,
                BetManager.TotalFeatureValue));
        }
    }
}
