/*
 * Contract for a slot's bottom panel. Implementers expose the panel's scene nodes as read-only
 * properties: containers, controls, buttons, bitmap text nodes and one linear layout group. They
 * also offer parameterless methods that put parts of the panel into named visual states, following
 * a Group_State pattern such as Indicator_Empty or SkipTooltip_SkipShow. Through IWheelIconFooter
 * it also supplies the two super-bonus wheel icon holders, and through IDisposable whoever holds
 * an instance is responsible for disposing it.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.SuperBonus;

namespace Slots.Common.SlotUi.Footer
{
    public interface ISlotFooter : IWheelIconFooter, System.IDisposable
    {
        /// <summary>
        /// The attribute makes every use compile with an obsolete warning; RootComponent below
        /// exposes a ContainerNode, the node kind the message refers to.
        /// </summary>
        [System.Obsolete("Should use container. It'll be removed when all slots using its will replaced to v3")]
        AbstractNode SceneObject { get; }

        ContainerNode RootComponent { get; }

        ControlNode SpinsPanel { get; }

        ControlNode BorderIndicator { get; }

        ControlNode SkipTooltip { get; }

        ControlNode MaxBetTooltip { get; }

        ControlNode MinBetTooltip { get; }

        ControlNode WinHolder { get; }

        ControlNode SplashHolder { get; }

        LinearLayoutGroupNode FooterBounds { get; }

        ContainerNode FreeSpinHolder { get; }

        ContainerNode CustomIndicatorHolder { get; }

        ButtonNode PaytableButton { get; }

        ButtonNode MaxLinesButton { get; }

        ButtonNode BetDecreaseButton { get; }

        ButtonNode BetIncreaseButton { get; }

        ButtonNode LinesDecreaseButton { get; }

        ButtonNode LinesIncreaseButton { get; }

        ButtonNode SpinButton { get; }

        ButtonNode SkinButton { get; }

        /// <summary>
        /// Five spin buttons indexed 0 to 4; SpinsText0 to SpinsText4 below use the same indices,
        /// so adding a sixth means extending both groups and every implementer.
        /// </summary>
        ButtonNode SpinsVal0Button { get; }

        ButtonNode SpinsVal1Button { get; }

        ButtonNode SpinsVal2Button { get; }

        ButtonNode SpinsVal3Button { get; }

        ButtonNode SpinsVal4Button { get; }

        ButtonNode UpgradeButton { get; }

        BitmapTextNode FreeSpinsText { get; }

        BitmapTextNode SpinsCountText { get; }

        BitmapTextNode WinText { get; }

        BitmapTextNode TitleWinText { get; }

        BitmapTextNode TotalBetText { get; }

        BitmapTextNode LinesText { get; }

        BitmapTextNode BetText { get; }

        BitmapTextNode InfoText { get; }

        BitmapTextNode SpinsText0 { get; }

        BitmapTextNode SpinsText1 { get; }

        BitmapTextNode SpinsText2 { get; }

        BitmapTextNode SpinsText3 { get; }

        BitmapTextNode SpinsText4 { get; }

        BitmapTextNode CoinsText { get; }

        ContainerNode CollectiblesHolder { get; }

        ControlNode UpgradeBtnInfoTooltipHolder { get; }

        ButtonNode BetIndexButton { get; }

        BitmapTextNode BetIndexText { get; }

        /// <summary>
        /// Takes a long rather than an int, so totals above 2,147,483,647 pass through without
        /// overflow.
        /// </summary>
        void SetTotalBet(long totalBet);

        /// <summary>
        /// Touchability and visibility of the upgrade button are separate calls; a caller wanting
        /// both changed must make both.
        /// </summary>
        void SetUpgradeButtonTouchable(bool isTouchable);

        void SetUpgradeButtonVisibility(bool isChestButtonEnable);
        
        void HideMaxBetTooltip();

        void ShowBetIndex();

        void HideBetIndex();

        void ApplyGlowingEffectOnBetArea();

        void HighlightBetIndexButton();

        void ShowBetIndexIncreaseAnimation();

        void ShowBetIndexDecreaseAnimation();

        void InterfaceStates_Bigbet();

        void InterfaceStates_Multiplier();

        void WinFolderStates_Bigbet();

        void WinFolderStates_Multiplier();

        /// <summary>
        /// One method per indicator content: empty, free spins, pick stuff or a custom indicator.
        /// </summary>
        void Indicator_Empty();

        void Indicator_Freespins();

        void Indicator_Pickstuff();

        void Indicator_CustomIndicator();

        void BetDecreaseButton_Upbigbet();

        void BetDecreaseButton_Disbigbet();

        void BetButton_Upbigbet();

        void BetButton_Disbigbet();

        void SpinsPanel_HidePanel();

        void SpinsPanel_ShowPanel();

        void MaxBetTooltip_Hide();

        void MaxBetTooltip_Default();

        void SkipTooltip_Default();

        void SkipTooltip_SkipShow();

        void SkipTooltip_SkipHide();

        void UpgradeBtnTooltip_Show();

        void UpgradeBtnTooltip_Default();
    }
}
