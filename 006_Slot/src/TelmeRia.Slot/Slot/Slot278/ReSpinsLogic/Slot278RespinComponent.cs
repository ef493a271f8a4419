using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>
    /// The respins of slot 278 as the slot starts: the respins panel and the respins reels are hidden until respins
    /// begin (the respins workers show them).
    /// </summary>
    public class Slot278RespinComponent : SlotComponent
    {
        private readonly IRespinPanelController _respinPanelController;
        private readonly Slot278RespinReelsController _respinReelsController;

        public Slot278RespinComponent(IRespinPanelController respinPanelController,
            Slot278RespinReelsController respinReelsController)
        {
            _respinPanelController = respinPanelController;
            _respinReelsController = respinReelsController;
        }

        public override void Initialize()
        {
            base.Initialize();

            _respinPanelController.Hide();
            _respinReelsController.Hide();
        }
    }
}
