/*
 * Builds the end-of-free-spins popup from slot-specific dynamic assets, with the base free-spins
 * popup key as the fallback key. The builder chain binds background and close-button images, spin
 * and win amount texts, and appear and close-click sounds to popup setters. After the base class
 * has built the popup, the logic hook writes the total spin count and win amount from the DTO and
 * switches the popup to a win or lose state.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.DynamicAssets.End;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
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

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.DynamicAssets.End
{
    public class DynamicAssetsFreeSpinsEndPopupController : DynamicAssetsFreeSpinsPopupControllerBase<FreeSpinsEndWithDynamicAssetsPopup>
    {
        private readonly   DynamicAssetsUiControlBuilderFactory _uiBuilder;
        /// <summary>
        /// Result data for the finished free-spins round, read only in FillAdditionalLogicContent.
        /// </summary>
        protected readonly EndFreeSpinsPopupDto                 FreeSpinDto;

        public DynamicAssetsFreeSpinsEndPopupController(IStageHolder stageHolder,
                                                        IRemoteAssetsCommander remoteAssetsCommander,
                                                        IFeaturesErrorsEventStream featuresErrorsEventStream,
                                                        ICurrentSlotIdStorage slotIdStorage,
                                                        IDynamicAssetsService assetsService,
                                                        IUiControlFactory controlFactory,
                                                        DynamicAssetsUiControlBuilderFactory uiBuilder,
                                                        EndFreeSpinsPopupDto freeSpinDto) : base(stageHolder,
                                                                                                 remoteAssetsCommander,
                                                                                                 featuresErrorsEventStream,
                                                                                                 controlFactory,
                                                                                                 assetsService,
                                                                                                 slotIdStorage)
        {
            _uiBuilder = uiBuilder;
            FreeSpinDto = freeSpinDto;
        }

        protected override Task<FreeSpinsEndWithDynamicAssetsPopup> CreateAndConfigurePopupAsync()
        {
            // Both images use the same asset type and group and differ only in the item names
            // "background" and "closebutton"; both texts use the same amount-message asset type
            // but bind to different holders and text properties. The two sounds differ only in the
            // last flag, true for the appear sound and false for the close-click sound. BuildAsync
            // receives the controller's DisposeToken.
            return _uiBuilder.Create<FreeSpinsEndWithDynamicAssetsPopup>(AssetKey)
                             .WithFallBackAssetKey(DynamicAssetKey.FreeSpins_Popup_Base.String())
                             .WithImage(SlotDynamicAssetType.FreeSpinsEnd_Background.String(),
                                        SlotAssetItemGroup.Free_Spins.String(),
                                        "background",
                                        (p, s) => { p.SetBackgroundImage(s); })
                             .WithImage(SlotDynamicAssetType.FreeSpinsEnd_Background.String(),
                                        SlotAssetItemGroup.Free_Spins.String(),
                                        "closebutton",
                                        (p, s) => { p.SetCloseButtonImage(s); })
                             .WithText(SlotDynamicAssetType.FreeSpinsEnd_AmountMessage.String(),
                                       p => p.SpinAmountHolder,
                                       (p, t) => { p.SpinAmountText = t; })
                             .WithText(SlotDynamicAssetType.FreeSpinsEnd_AmountMessage.String(),
                                       p => p.WinAmountHolder,
                                       (p, t) => { p.WinAmountText = t; })
                             .WithSound(SlotDynamicAssetType.FreeSpinsEnd_AppearSound.String(),
                                        (p, s) => { p.SetBackgroundSound(s); }, true, true)
                             .WithSound(SlotDynamicAssetType.FreeSpinsEnd_CloseButtonClickSound.String(),
                                        (p, s) => { p.SetCloseButtonClickSound(s); }, true, false)
                             .BuildAsync(DisposeToken);
        }

        /// <summary>
        /// Runs after FillAdditionalResContent, which this class leaves as the base no-op.
        /// </summary>
        protected override Task FillAdditionalLogicContent(FreeSpinsEndWithDynamicAssetsPopup popup)
        {
            popup.SetFreeSpinCount(FreeSpinDto.TotalFreeSpinsCount);
            popup.SetWinAmount(FreeSpinDto.FreeSpinsWinAmount);

            // Only a strictly positive win selects the win state; for example 10 spins with a win
            // of 0 set count 10 and amount 0 and show the lose state, as does a negative amount.
            if (FreeSpinDto.FreeSpinsWinAmount > 0)
            {
                popup.ShowWinState();
            }
            else
            {
                popup.ShowLoseState();
            }

            return Task.CompletedTask;
        }
    }
}
