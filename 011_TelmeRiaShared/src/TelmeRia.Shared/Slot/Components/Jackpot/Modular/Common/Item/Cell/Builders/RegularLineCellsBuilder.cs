/*
 * Builds a base LineCells counting line. It creates JackpotDigitsBufferSize text nodes that copy a
 * sample node's font and bounding rect, adds each one as a child of the given container, and
 * passes them in as the line's available texts. Sizes come from the container and the sample. The
 * shift duration comes from the common counting config, and a new cell props provider is used each
 * time.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Common;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.ShiftedCounter;
using Slots.Common.Utils;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell.Builders
{
    public class RegularLineCellsBuilder : IJackpotLineCellsBuilder
    {
        private readonly IJackpotCellPropsProvider _cellPropsProvider;
        private readonly IJackpotCommonCountingConfig _commonCountingConfig;

        public RegularLineCellsBuilder(IJackpotCellPropsProvider cellPropsProvider,
            IJackpotCommonCountingConfig commonCountingConfig)
        {
            _cellPropsProvider = cellPropsProvider;
            _commonCountingConfig = commonCountingConfig;
        }

        public LineCells BuildCountingLine(BitmapTextNode sample, ContainerNode container)
        {
            // The nodes are created and parented first so that the LineCells constructor receives
            // the complete set of cells.
            var cellProps = GetCountingLineTextFields(sample, container);
            var cellPropsProvider = _cellPropsProvider.GetCellPropsProvider();
            return new LineCells(
                container.BoundingRect.Size(),
                sample.BoundingRect.Size(),
                _commonCountingConfig.JackpotShiftDuration,
                cellProps,
                cellPropsProvider);
        }

        /// <summary>
        /// Each clone copies only FontName and BoundingRect from the sample. Other sample settings
        /// are not carried over.
        /// </summary>
        private List<BitmapTextNode> GetCountingLineTextFields(BitmapTextNode sample, ContainerNode holder)
        {
            var cellProps = new List<BitmapTextNode>();

            // Repeated calls on the same holder accumulate nodes. For example, a buffer size of 8
            // called twice leaves 16 children.
            for (var i = 0; i < _commonCountingConfig.JackpotDigitsBufferSize; i++)
            {
                var textField = new BitmapTextNode(sample.Game, sample.ContentManager)
                {
                    FontName = sample.FontName
                };
                textField.BoundingRect = sample.BoundingRect;
                holder.AddChild(textField);
                cellProps.Add(textField);
            }

            return cellProps;
        }
    }
}
