/*
 * Builds the start-of-free-spins popup from slot-specific dynamic assets, with the base free-spins
 * popup key as the fallback key. The builder chain binds background and close-button images, one
 * amount text, and appear and close-click sounds to popup setters. After the base class builds the
 * popup, the logic hook writes the current free-spins count from the DTO; there is no win or lose
 * state here.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.DynamicAssets.Start;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Slot;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.API;
using Slots.Common.API.Model;
using Slots.Common.DynamicAssets.Builder;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.Screen;
using Slots.Common.Slot.DynamicAssets;
using Slots.Common.StagesBase;
using Monosyne.Ext;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.DynamicAssets.Start
{
    public class DynamicAssetsFreeSpinsStartPopupController : DynamicAssetsFreeSpinsPopupControllerBase<FreeSpinsStartWithDynamicAssetsPopup>
    {
        private readonly   DynamicAssetsUiControlBuilderFactory _uiBuilder;
        /// <summary>
        /// Supplies only CurrentFreeSpinsCount, read in FillAdditionalLogicContent.
        /// </summary>
        protected readonly StartFreeSpinsPopupDto               SpinDto;

        public DynamicAssetsFreeSpinsStartPopupController(IStageHolder stageHolder,
                                                          IRemoteAssetsCommander remoteAssetsCommander,
                                                          IFeaturesErrorsEventStream featuresErrorsEventStream,
                                                          IUiControlFactory controlFactory,
                                                          IDynamicAssetsService assetsService,
                                                          ICurrentSlotIdStorage slotIdStorage,
                                                          DynamicAssetsUiControlBuilderFactory uiBuilder,
                                                          StartFreeSpinsPopupDto spinDto) : base(stageHolder, remoteAssetsCommander, featuresErrorsEventStream, controlFactory, assetsService,
                                                                                                 slotIdStorage)
        {
            _uiBuilder = uiBuilder;
            SpinDto = spinDto;
        }

        protected override Task<FreeSpinsStartWithDynamicAssetsPopup> CreateAndConfigurePopupAsync()
        {
            // Both images share one asset type and group and are told apart by the item names
            // "background" and "closebutton". The single text binds SpinAmountHolder to
            // SpinAmountHolderText. The sounds differ only in the last flag, true for the appear
            // sound and false for the close-click sound, and BuildAsync is given the controller's
            // DisposeToken.
            return _uiBuilder.Create<FreeSpinsStartWithDynamicAssetsPopup>(AssetKey)
                             .WithFallBackAssetKey(DynamicAssetKey.FreeSpins_Popup_Base.String())
                             .WithImage(SlotDynamicAssetType.FreeSpinsStart_Background.String(),
                                        SlotAssetItemGroup.Free_Spins.String(),
                                        "background",
                                        (p, s) => p.SetBackgroundImage(s))
                             .WithImage(SlotDynamicAssetType.FreeSpinsStart_Background.String(),
                                        SlotAssetItemGroup.Free_Spins.String(),
                                        "closebutton",
                                        (p, s) => p.SetCloseButtonImage(s))
                             .WithText(SlotDynamicAssetType.FreeSpinsStart_AmountMessage.String(),
                                       p => p.SpinAmountHolder,
                                       (p, t) => p.SpinAmountHolderText = t)
                             .WithSound(SlotDynamicAssetType.FreeSpinsStart_AppearSound.String(), (p, s) => p.SetBackgroundSound(s), true, true)
                             .WithSound(SlotDynamicAssetType.FreeSpinsStart_CloseButtonClickSound.String(), (p, s) => p.SetCloseButtonClickSound(s), true, false)
                             .BuildAsync(DisposeToken);
        }

        /// <summary>
        /// The count is written after asset binding, so it overrides nothing the builder set and is
        /// the only data-driven content on this popup.
        /// </summary>
        protected override Task FillAdditionalLogicContent(FreeSpinsStartWithDynamicAssetsPopup popup)
        {
            popup.SetFreeSpinsCount(SpinDto.CurrentFreeSpinsCount);
            return Task.CompletedTask;
        }
    }
}
