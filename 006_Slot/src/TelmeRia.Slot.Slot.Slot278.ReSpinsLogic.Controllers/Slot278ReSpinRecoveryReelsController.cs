namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers
{
    /// <summary>
    /// Brings slot 278's respins field back on recovery: the respins reels shown at once, with the snow houses of the
    /// response on them.
    /// </summary>
    public class Slot278ReSpinRecoveryReelsController
    {
        private readonly Slot278RespinReelsController _reels;
        private readonly Slot278IconReplaceController _replaceController;

        public Slot278ReSpinRecoveryReelsController(Slot278RespinReelsController reels, Slot278IconReplaceController replaceController)
        {
            _reels = reels;
            _replaceController = replaceController;
        }

        public void Restore()
        {
            _reels.Restore();
            _replaceController.MoveIconsFromBaseGame();
        }
    }
}
