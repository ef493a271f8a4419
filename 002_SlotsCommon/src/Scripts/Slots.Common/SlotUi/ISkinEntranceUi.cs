/*
 * Entry control for spin skins that raises SkinClicked and shows or clears a notification text. It
 * moves between locked, loading, ready and maintenance looks. Unlock is its only asynchronous step
 * and takes a cancellation token; SetReady defaults to the SpinSkin button type.
 */
namespace Slots.Common.SlotUi
{
    public interface ISkinEntranceUi
    {
        event System.Action SkinClicked;

        Monosyne.Scene.V3.ContainerNode SkinTooltipHolder { get; }

        void SetNotification(string text);

        void RemoveNotification();

        void Lock();

        System.Threading.Tasks.Task Unlock(System.Threading.CancellationToken token);

        void SetLoading();

        void SetReady(SkinableButtonType buttonType = SkinableButtonType.SpinSkin);

        void WithoutLock();

        void SetMaintenance(bool enable);

        void ShowSkinSpinUi();

        void HideSkinSpinUi();

        void SetReadyAnimation();

        void SetDefaultAnimation();

        void SetProgressAnimation(int progress);
    }
}
