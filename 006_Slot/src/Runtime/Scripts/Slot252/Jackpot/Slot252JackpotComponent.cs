/*
 * Extends the Slot211 jackpot component with a fixed 50-cell counting line, an extra shift for the
 * '1' glyph and a mega jackpot popup step. Run lets the base logic run first. Then, only when
 * neither the current nor the previous response has respins, it holds the awaiter open while the
 * respin animation controller tries to show mega jackpot popups. It releases the awaiter
 * afterwards.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell;
using TelmeRia.Slot.Slot.Slot211;
using TelmeRia.Slot.Slot.Slot252.RespinAnimation;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Monosyne.Scene.V3;
using Slots.Common.ShiftedCounter;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot252.Jackpot
{
    internal class Slot252JackpotComponent : Slot211JackpotComponent
    {
        private readonly ISlot252RespinAnimationController _respinAnimationController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        protected override string JackpotCheckpointName => "COLLECT_TOTAL_BET_MULTIPLIER_TO_CALCULATE_SPIN_RESULT";

        public Slot252JackpotComponent(IList<int> jackpotProgressiveIds,
            IJackpotConfig slotConfig,
            IGameStateMachine<SpinResponse> stateMachine,
            ISlot252RespinAnimationController respinAnimationController,
            IResponseProvider<SpinResponse> responseProvider)
            : base(jackpotProgressiveIds, slotConfig, stateMachine)
        {
            _respinAnimationController = respinAnimationController;
            _responseProvider = responseProvider;
        }

        protected override LineCells GetCountingLine(CellPropsProvider cellPropsProvider, AbstractNode jpHolder,
            ContainerNode counterHolder, BitmapTextNode sample)
        {
            // Fifty text nodes are cloned from the sample into the counter holder; the count is
            // constant rather than derived from the jackpot value.
            var cellCount = 50;
            var clonedTexts = GetClonedTexts(sample, counterHolder, cellCount);

            return new JackpotLineCells(counterHolder.BoundingRect.Size(),
                sample.BoundingRect.Size(),
                JackpotConfig.JackpotShiftDuration,
                clonedTexts,
                cellPropsProvider);
        }

        protected override CellPropsProvider GetCellPropsProvider()
        {
            // Keeps the base cell properties and adds a 0.2 shift for cells showing the '1'
            // character.
            return base.GetCellPropsProvider().WithCellShift('1', 0.2f);
        }

        public override async void Run(Awaiter<bool> awaiter)
        {
            base.Run(awaiter);

            // Previous may be null; the null-conditional comparison then yields false, so Current
            // alone decides.
            if (_responseProvider.Current.ReSpinCount > 0 ||
                _responseProvider.Previous?.ReSpinCount > 0)
            {
                return;
            }

            // AddRef before the await and Release after it keep the awaiter pending until the mega
            // jackpot popups have finished.
            awaiter.AddRef();
            
            await _respinAnimationController.TryToShowMegaJackpotWinAsync();
            
            awaiter.Release();
        }
    }
}
