/*
 * Super jackpot counter display and win presentation. It is built from the super jackpot
 * progressive ids, uses the "super_jackpot" holder, and counts with 50 cloned text cells. After
 * base Run, if the spin won a super jackpot outside respins, it holds the awaiter. It then plays
 * the bank pig win animation and shows the win popup before releasing the awaiter.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell;
using TelmeRia.Slot.Slot.Slot211;
using TelmeRia.Slot.Slot.Slot242.Popups;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.SlotCommon.Slot242;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.ShiftedCounter;
using Slots.Common.Utils;
using static Slots.Common.Utils.RectangleExtension;

namespace TelmeRia.Slot.Slot.Slot242.Jackpot
{
    internal class Slot242SuperJackpotComponent : Slot211JackpotComponent
    {
        private readonly Slot242Config _slotConfig;
        private readonly ISlot242PopupController _popupController;
        private readonly ISlot242StickyProcessor _stickyProcessor;
        private readonly ActionLauncher _actionLauncher;

        private long TotalBet => MachineEnvironment.BetManager.TotalFeatureValue;

        protected override string JackpotsHolderName => "super_jackpot";

        public Slot242SuperJackpotComponent(Slot242Config slotConfig,
            IGameStateMachine<SpinResponse> stateMachine,
            ISlot242PopupController popupController,
            ISlot242StickyProcessor stickyProcessor,
            ActionLauncher actionLauncher) : base(slotConfig.Respins.SuperJackpotProgressiveId, slotConfig, stateMachine)
        {
            _slotConfig = slotConfig;
            _popupController = popupController;
            _stickyProcessor = stickyProcessor;
            _actionLauncher = actionLauncher;
        }

        protected override LineCells GetCountingLine(CellPropsProvider cellPropsProvider, AbstractNode jpHolder, ContainerNode counterHolder, BitmapTextNode sample)
        {
            // Clones the sample text 50 times inside the counter holder. Cell and holder sizes
            // come from their bounding rects.
            var lines = GetClonedTexts(sample, counterHolder, 50);

            return new JackpotLineCells(counterHolder.BoundingRect.Size(),
                sample.BoundingRect.Size(),
                JackpotConfig.JackpotShiftDuration,
                lines,
                cellPropsProvider);
        }

        /// <summary>
        /// This is async void, so callers cannot await it. AddRef and Release on the awaiter are
        /// what keep the caller waiting.
        /// </summary>
        public override async void Run(Awaiter<bool> awaiter)
        {
            base.Run(awaiter);

            long jackpotWin = Slot242Helper.GetSuperJackpotWin(CurrentResponse, _slotConfig.Respins.SuperJackpotProgressiveId.First(), TotalBet);

            // For example, a jackpot win of 0 returns at once, and a win of 5000 with a current
            // ReSpinCount of 2 also returns. The popup appears only when both the current and
            // previous counts are 0.
            if (jackpotWin <= 0 || CurrentResponse.ReSpinCount != 0 || PreviousResponse.ReSpinCount != 0)
            {
                return;
            }

            // Taken before the first await, so the awaiter stays held until both the animation and
            // the popup have finished.
            awaiter.AddRef();

            // The animation finishes before the popup opens.
            await _actionLauncher.StartActionAsync(_stickyProcessor.GetBankPigIconsWinAnimation());
            await _popupController.ShowPopupAsync(_slotConfig.Respins.SuperJackpotWinPopupPath, jackpotWin);

            awaiter.Release();
        }

        public override void Dispose()
        {
            // The injected ActionLauncher is disposed here, before the base, so this component
            // treats it as its own.
            _actionLauncher?.Dispose();
            base.Dispose();
        }
    }
}
