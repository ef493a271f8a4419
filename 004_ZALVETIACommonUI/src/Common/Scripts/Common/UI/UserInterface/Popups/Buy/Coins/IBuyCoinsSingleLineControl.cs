/*
 * View for one purchase line. It has write-only strings for price, amounts and multiplier, root,
 * checkbox and benefit container nodes, two click events, and switches for line layout and font
 * size. Only the double-line switch returns a Task and takes a CancellationToken.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Buy.Coins
{
    /// <summary>
    /// Контрол одного варианта в попапе "Buy coins"
    /// </summary>
    public interface IBuyCoinsSingleLineControl : IDisposable
    {
        event Action BuyButtonClicked;
        event Action IconsTooltipClicked;

        string Price { set; }
        string Amount { set; }
        string AmountWithDiscount { set; }
        string Multiplier { set; }

        AbstractNode Root { get; }
        CheckBoxNode CheckBox { get; }
        ContainerNode BenefitContainer { get; }

        Task SetDoubleLinesModeAsync(CancellationToken token);
        void SetSingleLineMode();
        void FloatingAnimations();
        void AmountsContainerFloating();
        void SetSmallFontMode();
        void SetBigFontMode();
    }
}
