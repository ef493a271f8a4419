using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace TelmeRia.Slot.Slot.Slot262.Popups
{
    /// <summary>
    /// The jackpot win popup of slot 262, as 252's: its background takes the jackpot's state, its text the win; the
    /// multiplier the win was made with is shown as "x{multiplier}". Guesses: the scene path, the close time and the
    /// multiplier text's id ("multiplier_text") are 252's / made up.
    /// </summary>
    [SlotResource(@"slot/popups/jackpot/scene.object")]
    internal class Slot262JackpotWinPopupUi : AutoClosePopupV3Layout<Unit>
    {
        private AbstractNode _popupBg;
        private AbstractTextRendererNode _totalWin;
        private AbstractTextRendererNode _multiplier;

        protected override TimeSpan AutoCloseTime => TimeSpan.FromMilliseconds(2_000.0);

        public Slot262JackpotWinPopupUi(ContainerNode node)
            : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _popupBg = FindById<AbstractNode>("bg_popup");
            _totalWin = FindById<AbstractTextRendererNode>("totalWin_text");
            _multiplier = FindById<AbstractTextRendererNode>("multiplier_text");
        }

        public void Init(long winAmount, string jpState, int multiplier)
        {
            _popupBg.PostStateMachineEvent(jpState);
            _totalWin.TextRenderer.Text = winAmount.ToCommaSeparatedString();
            _multiplier.TextRenderer.Text = $"x{multiplier}";
        }
    }
}
