/*
 * Builds payment-page benefit icons. Each public method gets an inner control for one benefit kind
 * from the benefit icon factory. It then passes that control to one shared helper, which creates a
 * PaymentPageBenefitIconControl wrapper, sets the wrapper's state, and then places the inner
 * control inside it. Callers always get the wrapper back, never the inner control. Most methods
 * pass the factory task straight through, so the inner control loads while the wrapper is being
 * created. The stamp card, extra features, promotion wheel, treat points, std tiles and golden
 * wheel methods await the inner control first and hand it over as a completed task.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.StampCard;
using ZALVETIA.Common.UI.Model.PromotionWheel;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Factory;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons;
using ZALVETIA.Common.UserInterface.Popups.Buy.Coins;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons
{
    public class BenefitIconUiController : IBenefitIconUiController
    {
        /// <summary>
        /// Creates the PaymentPageBenefitIconControl wrapper inside the shared helper, once per
        /// public call.
        /// </summary>
        protected readonly IUiControlFactory UiControlFactory;
        /// <summary>
        /// Supplies the inner control for each benefit, chosen by icon type, a sub-type number, a
        /// size and a numeric value.
        /// </summary>
        protected readonly IBenefitIconsUiControlFactory BenefitIconsUiControlFactory;

        public BenefitIconUiController(IUiControlFactory uiControlFactory, IBenefitIconsUiControlFactory benefitIconsUiControlFactory)
        {
            UiControlFactory = uiControlFactory;
            BenefitIconsUiControlFactory = benefitIconsUiControlFactory;
        }

        /// <summary>
        /// Shared path for every icon. The callers start getUiControlTask before calling, so the
        /// inner control can load while the wrapper is created here. State is applied before
        /// content, and the wrapper is returned with the inner control embedded.
        /// </summary>
        private async Task<UiControl> GetIconControlInternalAsync(
            Task<UiControl> getUiControlTask,
            Action<PaymentPageBenefitIconControl> initializeIconState,
            Action<PaymentPageBenefitIconControl, UiControl> initializeIconContent)
        {
            var ppIconUiControl = await UiControlFactory.CreateAndInitializeAsync<PaymentPageBenefitIconControl>();
            // Awaited only after the wrapper exists; a task that has already completed returns at
            // once.
            var uiControl = await getUiControlTask;

            // Callers pick the state call that matches their benefit, such as a plain icon type,
            // hours, an amount or a multiplier.
            initializeIconState(ppIconUiControl);
            initializeIconContent(ppIconUiControl, uiControl);

            return ppIconUiControl;
        }

        public async Task<UiControl> GetCommonIconControlAsync(BenefitIconType iconType)
        {
            // Sub-type and value are both zero, so iconType alone selects the inner control.
            return await GetIconControlInternalAsync(
                BenefitIconsUiControlFactory.GetBenefitIconUiControl(iconType, 0, BenefitIconUiControlSize.Default, 0),
                ppIconUiControl =>
                {
                    ppIconUiControl.SetIconState(iconType);
                },
                (ppIconUiControl, benefitUiControl) =>
                {
                    ppIconUiControl.SetCommonIcon(benefitUiControl);
                }
            );
        }

        public async Task<UiControl> GetChestIconControlAsync(int chestType, int chestRareness, int chestItemsCount)
        {
            // The factory always gets BenefitIconType.Chest, with chestType as the sub-type, while
            // the wrapper state can differ. For chestType 25 the state becomes JokerChest, but the
            // inner control is still requested as a Chest.
            return await GetIconControlInternalAsync(
                BenefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.Chest, chestType, BenefitIconUiControlSize.Default, 0),
                ppIconUiControl =>
                {
                    ppIconUiControl.SetIconState(GetIconTypeForChest(chestType));
                },
                (ppIconUiControl, benefitUiControl) =>
                {
                    // Rareness and item count go only to the wrapper, not to the factory.
                    ppIconUiControl.SetChestIcon(chestType, chestRareness, chestItemsCount, benefitUiControl);
                }
            );
        }

        public async Task<UiControl> GetCraftingBoosterIconControlAsync(BenefitIconType iconType, long durationInMillis)
        {
            // Converts to fractional hours. For example, 5400000 ms gives 1.5, which is used both
            // as the factory value and as the wrapper's booster state.
            var hours = TimeSpan.FromMilliseconds(durationInMillis).TotalHours;
            return await GetIconControlInternalAsync(
                BenefitIconsUiControlFactory.GetBenefitIconUiControl(iconType, 0, BenefitIconUiControlSize.Default, hours),
                ppIconUiControl =>
                {
                    ppIconUiControl.SetCraftingPointsBoosterIconState(hours);
                },
                (ppIconUiControl, benefitUiControl) =>
                {
                    ppIconUiControl.SetCommonIcon(benefitUiControl);
                }
            );
        }

        public async Task<UiControl> GetTokensIconControlAsync(long amount)
        {
            // The amount is used twice: as the factory's value argument and as the wrapper's
            // tokens state.
            return await GetIconControlInternalAsync(
                BenefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.Tokens, 0, BenefitIconUiControlSize.Default, amount),
                ppIconUiControl =>
                {
                    ppIconUiControl.SetTokensIconState(amount);
                },
                (ppIconUiControl, benefitUiControl) =>
                {
                    ppIconUiControl.SetCommonIcon(benefitUiControl);
                }
            );
        }

        /// <summary>
        /// Only the exact values 25 and 50 select JokerChest and GoldenJokerChest. Any other
        /// chestType, including 0 or negatives, falls back to Chest.
        /// </summary>
        private BenefitIconType GetIconTypeForChest(int chestType)
        {
            switch (chestType)
            {
                case 25:
                    return BenefitIconType.JokerChest;
                case 50:
                    return BenefitIconType.GoldenJokerChest;
                default:
                    return BenefitIconType.Chest;
            }
        }

        public async Task<UiControl> GetBoxIconControlAsync(int boxType, int boxRareness, int boxItemsCount, int boxItemsTotalCount)
        {
            // boxType picks the inner control as the sub-type. Rareness and both item counts reach
            // only the wrapper content.
            return await GetIconControlInternalAsync(
                BenefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.CraftingBox, boxType, BenefitIconUiControlSize.Default, 0),
                ppIconUiControl =>
                {
                    ppIconUiControl.SetIconState(BenefitIconType.CraftingBox);
                },
                (ppIconUiControl, benefitUiControl) =>
                {
                    ppIconUiControl.SetCraftBoxIcon(boxRareness, boxItemsCount, boxItemsTotalCount, benefitUiControl);
                }
            );
        }

        public async Task<UiControl> GetScapesBoxIconControlAsync(int type, int minValue)
        {
            // type is the sub-type for the inner control, and minValue is shown only through the
            // wrapper content.
            return await GetIconControlInternalAsync(
                BenefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.PalaceScapesBox, type, BenefitIconUiControlSize.Default, 0),
                ppIconUiControl =>
                {
                    ppIconUiControl.SetIconState(BenefitIconType.PalaceScapesBox);
                },
                (ppIconUiControl, benefitUiControl) =>
                {
                    ppIconUiControl.SetScapesBoxBoxIcon(minValue, benefitUiControl);
                }
            );
        }

        public async Task<UiControl> GetStatusPointsIconControlAsync(int statusPoints)
        {
            // statusPoints is not sent to the factory; it only reaches the wrapper content.
            return await GetIconControlInternalAsync(
                BenefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.StatusPoints, 0, BenefitIconUiControlSize.Default, 0),
                ppIconUiControl =>
                {
                    ppIconUiControl.SetIconState(BenefitIconType.StatusPoints);
                },
                (ppIconUiControl, benefitUiControl) =>
                {
                    ppIconUiControl.SetStatusPointsIcon(statusPoints, benefitUiControl);
                }
            );
        }

        public async Task<UiControl> GetXpMultiplierIconControlAsync(int multiplier)
        {
            // The multiplier is the factory sub-type and is also used for both the wrapper state
            // and its content.
            return await GetIconControlInternalAsync(
                BenefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.XpMultiplier, multiplier, BenefitIconUiControlSize.Default, 0),
                ppIconUiControl =>
                {
                    ppIconUiControl.SetXpIconState(multiplier);
                },
                (ppIconUiControl, benefitUiControl) =>
                {
                    ppIconUiControl.SetXpMultiplierIcon(multiplier, benefitUiControl);
                }
            );
        }

        public async Task<UiControl> GetExtraPicksIconControlAsync(int picksAmount)
        {
            // Started before the helper runs, so it overlaps the wrapper creation like the other
            // pass-through methods.
            var extraPicksBenefitUiControl = BenefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.ExtraPicks, 0, BenefitIconUiControlSize.Default, 0);

            return await GetIconControlInternalAsync(
                extraPicksBenefitUiControl,
                ppIconUiControl =>
                {
                    // State is set through a dedicated call rather than SetIconState with an icon
                    // type.
                    ppIconUiControl.IconsStates_ExtraPicks();
                },
                (ppIconUiControl, benefitUiControl) =>
                {
                    ppIconUiControl.SetExtraPicksIcon(picksAmount, benefitUiControl);
                }
            );
        }

        public async Task<UiControl> GetStampCardIconControlAsync(StampCardBenefitStatus status)
        {
            // Awaited before the wrapper is created so the control can be initialised with the
            // status first. Loading is therefore sequential here.
            var uiControl = await BenefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.StampCard, 0, BenefitIconUiControlSize.Default, 0);
            // If the factory returns another control type, Init is skipped and that control is
            // still wrapped as it is.
            if (uiControl is StampCardBenefitUiControl stampCardUiControl)
            {
                stampCardUiControl.Init(status);
            }

            // The ready control goes in as a completed task, so the helper's await returns at
            // once.
            return await GetIconControlInternalAsync(
                Task.FromResult(uiControl),
                ppIconUiControl =>
                {
                    ppIconUiControl.SetIconState(BenefitIconType.StampCard);
                },
                (ppIconUiControl, benefitUiControl) =>
                {
                    ppIconUiControl.SetCommonIcon(benefitUiControl);
                });
        }

        public async Task<UiControl> GetExtraFeaturesControlAsync(ExtraFeaturesBenefitParameters parameters)
        {
            // Awaited first so the parameters can be applied before the control is wrapped.
            var uiControl = await BenefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.ExtraFeatures, 0, BenefitIconUiControlSize.Default, 0);

            // Any other returned type is wrapped without initialisation.
            if (uiControl is ExtraFeaturesBenefitUiControl extraFeaturesUiControl)
            {
                extraFeaturesUiControl.Init(parameters);
            }

            return await GetIconControlInternalAsync(
                Task.FromResult(uiControl),
                ppIconUiControl =>
                {
                    ppIconUiControl.SetIconState(BenefitIconType.ExtraFeatures);
                },
                (ppIconUiControl, benefitUiControl) =>
                {
                    ppIconUiControl.SetCommonIcon(benefitUiControl);
                });
        }

        public async Task<UiControl> GetPromotionWheelIconControlAsync(System.Collections.Generic.IList<IPromotionWheelBenefitInfo> info)
        {
            // Awaited first so the wheel info can be applied before wrapping.
            var uiControl = await BenefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.PromotionWheel, 0, BenefitIconUiControlSize.Default, 0);

            // Any other returned type is wrapped without the info.
            if (uiControl is PromotionWheelBenefitIconUiControl promotionWheelIconUiControl)
            {
                promotionWheelIconUiControl.Init(info);
            }

            return await GetIconControlInternalAsync(
                Task.FromResult(uiControl),
                ppIconUiControl =>
                {
                    ppIconUiControl.SetIconState(BenefitIconType.PromotionWheel);
                },
                (ppIconUiControl, benefitUiControl) =>
                {
                    ppIconUiControl.SetCommonIcon(benefitUiControl);
                });
        }

        public async Task<UiControl> GetTreatPointsIconControlAsync(long amount)
        {
            // The amount reaches only the wrapper state; the factory gets zero as its value.
            var iconUiControl = await BenefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.TreatPoints, 0, BenefitIconUiControlSize.Default, 0);

            return await GetIconControlInternalAsync(
                Task.FromResult(iconUiControl),
                ppIconUiControl => { ppIconUiControl.SetTreatPointsIconState(amount); },
                (ppIconUiControl, benefitUiControl) => { ppIconUiControl.SetCommonIcon(benefitUiControl); });
        }

        public async Task<UiControl> GetStdTilesIconControlAsync(int amount)
        {
            // As with treat points, the amount affects only the wrapper state, not the factory
            // request.
            var iconUiControl = await BenefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.StdTiles, 0, BenefitIconUiControlSize.Default, 0);

            return await GetIconControlInternalAsync(
                Task.FromResult(iconUiControl),
                ppIconUiControl => { ppIconUiControl.SetStdTilesIconState(amount); },
                (ppIconUiControl, benefitUiControl) => { ppIconUiControl.SetCommonIcon(benefitUiControl); });
        }

        public async Task<UiControl> GetGoldenWheelIconControlAsync()
        {
            // Takes no parameters, so the icon type alone selects the inner control and the state.
            var iconUiControl = await BenefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.GoldenWheel, 0, BenefitIconUiControlSize.Default, 0);

            return await GetIconControlInternalAsync(
                Task.FromResult(iconUiControl),
                ppIconUiControl =>
                {
                    ppIconUiControl.SetIconState(BenefitIconType.GoldenWheel);
                },
                (ppIconUiControl, benefitUiControl) =>
                {
                    ppIconUiControl.SetCommonIcon(benefitUiControl);
                });
        }

        /// <summary>
        /// Not async: it returns the helper's task directly. The caller supplies the content task,
        /// so the benefit icon factory is not used here.
        /// </summary>
        public Task<UiControl> GetExternalBonusGameControlAsync(
            Task<UiControl> dynamicAssetsTask)
        {
            return GetIconControlInternalAsync(
                dynamicAssetsTask,
                ppControl => { ppControl.SetIconState(BenefitIconType.ExternalBonusGame); },
                (ppIconUiControl, benefitUiControl) =>
                {
                    ppIconUiControl.SetExternalBonusGameIcon(benefitUiControl);
                });
        }
    }
}
