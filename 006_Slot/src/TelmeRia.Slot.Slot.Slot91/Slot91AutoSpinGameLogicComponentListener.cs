/*
 * Turns a stop press during auto spin into a skip while the footer component is in skip mode.
 * Instead of stopping, the stop handler sends Resume with the current counter. The Resume handler
 * stores that count back and sends SkipButtonPressed, so auto spin keeps its remaining count.
 * Outside skip mode the base stop handling runs unchanged, and Resume never reaches the base
 * handler.
 */
using TelmeRia.Slot.Events.AutoSpinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Shared.Slot;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot91
{
    internal class Slot91AutoSpinGameLogicComponentListener : AutoSpinGameLogicComponentListener
    {
        private readonly Slot91FooterComponent _footerComponent;

        public Slot91AutoSpinGameLogicComponentListener(Slot91FooterComponent footerComponent, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IStageHolder stageHolder) : base(footerComponent, faceliftFeatureChecker, gameSession, stageHolder)
        {
            _footerComponent = footerComponent;
        }

        public override void Handle(StopAutoSpinPressed message)
        {
            if (!_footerComponent.IsSkipMode)
            {
                base.Handle(message);
            }
            else
            {
                MachineEnvironment.EventAggregator.SendMessageAsync(new Resume(_autoSpinCounter));
            }
        }

        public override void Handle(Resume message)
        {
            _autoSpinCounter = message.Count;
            MachineEnvironment.EventAggregator.SendMessageAsync(new Slot91Events.SkipButtonPressed());
        }
    }
}
