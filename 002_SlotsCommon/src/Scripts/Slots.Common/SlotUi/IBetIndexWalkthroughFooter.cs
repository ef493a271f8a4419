/*
 * Footer extension exposing the bet-index walkthrough overlay holder and ribbon button, plus calls
 * to show or hide that ribbon.
 */
namespace Slots.Common.SlotUi
{
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;

    public interface IBetIndexWalkthroughFooter
    {
        ContainerNode BetIndexWalkthroughOverlayHolder { get; }

        ButtonNode BetIndexRibbonButton { get; }

        void ShowBetIndexRibbon();

        void HideBetIndexRibbon();
    }
}
