/*
 * Footer component that plugs Slot251Footer into the state-machine footer. It seeds the footer
 * from the start-game response and clears the win at each spin start.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot251
{
    class Slot251FooterComponent : FooterWithGameStateMachine<Slot251Footer>
    {
        public Slot251FooterComponent(
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory, 
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession, 
            IFeaturesChecker featuresChecker, 
            ISkinableUnitKeeper skinableUnitKeeper, 
            IGraphicsSlotParams slotParams) : 
            base(
                eventAggregator,
                controlFactory, 
                faceliftFeatureChecker, 
                gameSession, 
                featuresChecker, 
                skinableUnitKeeper, 
                slotParams)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            // Shows the values from the start-game response as soon as the game opens; the
            // free-spins amount is cast to long to match SetWin's parameter.
            _footer.SetWin(StartGameResponse.WinAmount, (long)StartGameResponse.FreeSpinsAmount);
        }

        public override void Handle(Start message)
        {
            // The win is zeroed before the base handling, so the footer reads 0 from the moment a
            // spin starts.
            _footer.SetWin(0, 0);
            base.Handle(message);
        }
    }
}
