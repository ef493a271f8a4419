/*
 * Placeholders for dynamically loaded assets in the generic recompletion popup, covering the
 * background, the buttons and the text, plus a call that plays its outro state.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.RecompletionPopup
{
    public interface IDynamicAssetsGenericRecompletionPopup
    {
        ContainerNode BackgroundPlaceHolder { get; }
        ContainerNode NotNowButtonPlaceholder { get; }
        ContainerNode LetsGoButtonPlaceholder { get; }
        ContainerNode TextPlaceHolder { get; }

        void PopupStatesOutro();
    }
}
