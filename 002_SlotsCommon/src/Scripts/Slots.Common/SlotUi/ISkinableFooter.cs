/*
 * Footer whose look can be reskinned. It exposes one ContainerNode holder per skinnable part:
 * background, spin button and contour, bet and line buttons, decor, info, max bet and effects. The
 * whole panel can be hidden or shown asynchronously with a cancellation token.
 */
namespace Slots.Common.SlotUi
{
    using Monosyne.Scene.V3;

    public interface ISkinableFooter
    {
        ContainerNode BackgroundHolder { get; }

        ContainerNode SpinContourHolder { get; }

        ContainerNode SpinButtonHolder { get; }

        ContainerNode IncreaseBetButtonHolder { get; }

        ContainerNode IncreaseLinesButtonHolder { get; }

        ContainerNode DecreaseBetButtonHolder { get; }

        ContainerNode DecreaseLinesButtonHolder { get; }

        ContainerNode DecorBetLinesHolder { get; }

        ContainerNode DecorBetHolder { get; }

        ContainerNode SkinButtonHolder { get; }

        ContainerNode SkinDecorHolder { get; }

        ContainerNode MaxBetButtonHolder { get; }

        ContainerNode MaxBetDecorHolder { get; }

        ContainerNode SwitchLinesToBetHolder { get; }

        ContainerNode InfoButtonHolder { get;}

        ContainerNode InfoButtonDecorHolder { get; }

        ContainerNode FxHolder { get; }

        System.Threading.Tasks.Task HidePanelAsync(System.Threading.CancellationToken token);

        System.Threading.Tasks.Task ShowPanelAsync(System.Threading.CancellationToken token);
    }

    /// <summary>
    /// SpinSkin is pinned to 1, so HatchingGifts becomes 2 and the value 0, which a
    /// default-initialised field holds, names no member.
    /// </summary>
    public enum SkinableButtonType
    {
        SpinSkin = 1,
        HatchingGifts
    }
}
