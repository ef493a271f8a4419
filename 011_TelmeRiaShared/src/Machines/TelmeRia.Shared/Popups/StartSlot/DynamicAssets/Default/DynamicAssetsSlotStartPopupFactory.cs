/*
 * Builds the default start-slot popup for the "StartSlot" content. It loads the background image
 * for the asset key and arranges for the popup to close itself when its "anim" state-machine
 * action reports done, so this layout needs no button.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.DynamicAssets.Builder;
using Slots.Common.DynamicAssets.Templates;
using Slots.Common.Screen;
using Slots.Common.Slot.DynamicAssets;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicAssets.Default
{
    public class DynamicAssetsSlotStartPopupFactory : IDynamicAssetsContentFactory
    {
        private readonly DynamicAssetsUiControlBuilderFactory _uiBuilder;
        
        public string ContentId => "StartSlot";
        public string TemplateId => DynamicAssetsStartPopupTemplates.Default;

        public DynamicAssetsSlotStartPopupFactory(DynamicAssetsUiControlBuilderFactory uiBuilder)
        {
            _uiBuilder = uiBuilder;
        }
        
        public async Task<TUiControl> CreateAsync<TUiControl>(string assetKey, CancellationToken token) where TUiControl : AbstractNode
        {
            var popup = await _uiBuilder
                .Create<DynamicAssetsSlotStartPopup>(assetKey)
                .WithImage(SlotDynamicAssetType.PopupV3.String(), SlotAssetItemGroup.StartSlot.String(),
                           "background", (p, s) => p.SetBackgroundImage(s))
                .BuildRequestedAsync<TUiControl>(token);

            // If TUiControl is not a type the popup converts to, this is null and the subscription
            // below throws.
            var castedPopup = popup as DynamicAssetsSlotStartPopup;

            // Unsubscribes before closing, so the Done event closes this popup only once.
            void OnAnimDone()
            {
                castedPopup.SceneStateMachine.GetStateMachineAction("anim").Done -= OnAnimDone;
                castedPopup.Close();
            }

            castedPopup.SceneStateMachine.GetStateMachineAction("anim").Done += OnAnimDone;

            return popup;
        }
    }
}
