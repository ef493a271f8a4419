/*
 * Customises the Slot211 jackpot counter. The counting line is built from cloned text nodes laid
 * out in the counter holder's bounds, and the cell properties add a shift for the '1' character.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell;
using TelmeRia.Slot.Slot.Slot211;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Monosyne.Scene.V3;
using Slots.Common.ShiftedCounter;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot262.Jackpot
{
    internal class Slot262JackpotComponent : Slot211JackpotComponent
    {
        public Slot262JackpotComponent(IList<int> jackpotProgressiveIds,
                                       IJackpotConfig slotConfig,
                                       IGameStateMachine<SpinResponse> stateMachine)
            : base(jackpotProgressiveIds, slotConfig, stateMachine)
        { }

        protected override LineCells GetCountingLine(CellPropsProvider cellPropsProvider, AbstractNode jpHolder, ContainerNode counterHolder, BitmapTextNode sample)
        {
            // Clones the sample text JackpotDigitsBufferSize times into the counter holder.
            var countingCharNodes = GetClonedTexts(sample, counterHolder, JackpotDigitsBufferSize);
            var bounding = counterHolder.BoundingRect;

            // The line area is the holder's bounding size, and each cell is the size of the
            // sample's text line. The shift animation runs for JackpotShiftDuration from the
            // config.
            return new JackpotLineCells(bounding.Size(),
                                        cellSize: sample.TextLineRenderer.Size,
                                        JackpotConfig.JackpotShiftDuration,
                                        countingCharNodes,
                                        cellPropsProvider);
        }

        protected override CellPropsProvider GetCellPropsProvider()
        {
            // On top of the base cell settings, cells showing '1' get a shift of 0.2.
            return base.GetCellPropsProvider()
                .WithCellShift('1', 0.2f);
        }
    }
}
