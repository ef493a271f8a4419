/*
 * On initialization, registers one icon id with the shared Slot293CashIconsController so that the
 * icon's coin texts receive value updates. The id defaults to 17, the same value
 * Slot293ReSpinsWinAnimator uses for its JackpotIconId.
 */
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins
{
    internal class Slot293CashIconsComponent : SlotComponent
    {
        private readonly Slot293CashIconsController _controller;
        private readonly int _jackpotIconId;

        public Slot293CashIconsComponent(Slot293CashIconsController controller, int jackpotIconId = 17)
        {
            _controller = controller;
            _jackpotIconId = jackpotIconId;
        }

        public override void Initialize()
        {
            base.Initialize();

            _controller.RegisterIcon(_jackpotIconId);
        }
    }
}
