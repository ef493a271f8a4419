/*
 * Builds the close-button start-slot popup for the "StartSlot" content and the with-close-button
 * template. It loads the background and close-button images for the given asset key, then wires
 * the close button so that pressing it closes the popup.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.DynamicAssets.Builder;
using Slots.Common.DynamicAssets.Templates;
using Slots.Common.Screen;
using Slots.Common.Slot.DynamicAssets;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicAssets.CloseButton
{
    public class DynamicAssetsSlotStartWithCloseButtonPopupFactory : IDynamicAssetsContentFactory
    {
        private readonly DynamicAssetsUiControlBuilderFactory _uiBuilder;
        
        public string ContentId => "StartSlot";
        public string TemplateId => DynamicAssetsStartPopupTemplates.WithCloseButton;

        public DynamicAssetsSlotStartWithCloseButtonPopupFactory(DynamicAssetsUiControlBuilderFactory uiBuilder)
        {
            _uiBuilder = uiBuilder;
        }
        
        public async Task<TUiControl> CreateAsync<TUiControl>(string assetKey, CancellationToken token) where TUiControl : AbstractNode
        {
            var popup = await _uiBuilder
                .Create<DynamicAssetsSlotStartWithCloseButtonPopup>(assetKey)
                .WithImage(SlotDynamicAssetType.PopupV3.String(), SlotAssetItemGroup.StartSlot.String(),
                           "background", (p, s) => p.SetBackgroundImage(s))
                .WithImage(SlotDynamicAssetType.PopupV3.String(), SlotAssetItemGroup.StartSlot.String(),
                           "closebutton", (p, s) => p.SetCloseButtonImage(s))
                .BuildRequestedAsync<TUiControl>(token);

            // The caller must request a type that the built popup converts to; otherwise the
            // as-cast gives null and the subscription below throws.
            var castedPopup = popup as DynamicAssetsSlotStartWithCloseButtonPopup;

            // The handler removes itself before closing, so a second click cannot close the same
            // popup again, and the event no longer holds this closure.
            void OnCloseButtonPressed()
            {
                castedPopup.CloseButtonPressed -= OnCloseButtonPressed;
                castedPopup.Close();
            }

            castedPopup.CloseButtonPressed += OnCloseButtonPressed;

            return popup;
        }
    }
}
