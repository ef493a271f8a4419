/*
 * Bundles what one jackpot option on an eligibility popup needs: an action to run, its button
 * label node, its pool amount node and its tooltip node, plus an availability flag that starts
 * true.
 */
using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Jackpot
{
    public class EligibleItem
    {
        public bool IsAvailable { get; set; } = true;

        public Action ButtonStateAction { get; }

        public BitmapTextNode ButtonText { get; }

        public BitmapTextNode PoolText { get; }

        public ControlNode TooltipObject { get; }

        public EligibleItem(Action buttonStateAction, BitmapTextNode buttonText, BitmapTextNode poolText, ControlNode tooltipObject)
        {
            ButtonStateAction = buttonStateAction;
            ButtonText = buttonText;
            PoolText = poolText;
            TooltipObject = tooltipObject;
        }
    }
}
