/*
 * Renders one benefit icon by acting as a visitor over benefit states. Each Visit overload gets a
 * UI control for its benefit, either from the factory or from the state itself, and puts it into
 * the top holder as the only child. It also posts an event naming the top visual state to the top
 * state node. Where the benefit has a caption, it writes the caption text and posts "txt" to the
 * bottom icon. Most overloads go through TrySetIconAsync and do their follow-up only when it
 * returns true, so a failed or late fetch leaves the previous icon and caption in place. Every
 * Visit is async void and catches and logs its own exceptions, and Dispose tears down the nodes
 * that later visits check.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.Model.Utils;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Factory;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons;
using ZALVETIA.Common.UserInterface.Popups.Buy.Coins;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Utils;
using XLog;

namespace ZALVETIA.Common.UserInterface.BenefitIcons
{
    /// <summary>
    /// Holds scene nodes passed in by its creator rather than building them, and reuses one shared
    /// caption node across every benefit kind.
    /// </summary>
    internal class BenefitIcon : IBenefitIcon, IBenefitIconsStateVisitor, IDisposable
    {
        private readonly IBenefitIconsUiControlFactory _benefitIconsUiControlFactory;
        /// <summary>
        /// Receives string state-machine events such as "chest" or "gems" that select the top
        /// visual. Each event name is passed in by the calling Visit method.
        /// </summary>
        private readonly ControlNode _topIconState;
        /// <summary>
        /// Holds the single control produced for the current benefit. Its IsDisposed flag is
        /// re-read after awaits to detect that the icon was torn down while a fetch was in flight.
        /// </summary>
        private readonly ContainerNode _topIconHolder;
        private readonly ControlNode _bottomIcon;
        /// <summary>
        /// Shared caption written by most visits, some through TextRenderer and some through
        /// TextLineRenderer. A new visit overwrites whatever the previous one left.
        /// </summary>
        private readonly BitmapTextNode _text;
        private readonly BitmapTextNode _ticketText;
        private readonly LayeredBitmap2TextNode _ticketAmountText;
        private readonly ContainerNode _ticketAmountBalloon;
        /// <summary>
        /// Count bubble node, used only by the crafting visit. It arrives as a ControlNode and is
        /// cast back to ControlNode when handed to UIUtils.SetTipCount.
        /// </summary>
        private readonly ContainerNode _bubbleAmount;
        private readonly BitmapTextNode _bubbleAmountText;
        /// <summary>
        /// Guards only the post of the top state event inside TrySetIconAsync. Swapping the holder
        /// child and writing the caption happen outside it.
        /// </summary>
        private readonly object _topIconStateLock = new object();

        /// <summary>
        /// Static logger shared by all instances, and the destination of every exception caught by
        /// the Visit methods.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger("BenefitIcon", null);

        /// <summary>
        /// Only stores the given nodes and factory, so the caller owns creating them and must pass
        /// them in a usable state.
        /// </summary>
        internal BenefitIcon(ControlNode topIconState, ContainerNode topIconHolder, ControlNode bottomIcon, BitmapTextNode text, BitmapTextNode ticketText, LayeredBitmap2TextNode ticketAmountText, ContainerNode ticketAmountBalloon, BitmapTextNode bubbleAmountText, ControlNode bubbleAmount, IBenefitIconsUiControlFactory benefitIconsUiControlFactory)
        {
            _benefitIconsUiControlFactory = benefitIconsUiControlFactory;
            _topIconState = topIconState;
            _topIconHolder = topIconHolder;
            _bottomIcon = bottomIcon;
            _text = text;
            _ticketText = ticketText;
            _ticketAmountText = ticketAmountText;
            _ticketAmountBalloon = ticketAmountBalloon;
            _bubbleAmountText = bubbleAmountText;
            _bubbleAmount = bubbleAmount;
            // Starts with an empty caption, so visits that never write text, such as hyper power,
            // boost mode and golden wheel, show no text on a fresh icon.
            _text.TextRenderer.Text = string.Empty;
        }

        /// <summary>
        /// The chest type id is passed to the factory as typeId. The star event is posted only
        /// after the icon was actually set.
        /// </summary>
        public async void Visit(CollectiblesBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.Chest, "chest", state.ChestInfo.ChestTypeId))
                {
                    // Shows potential rareness when DisplayPotential is set and actual rareness
                    // otherwise. For example, a potential of 4 yields the bottom event "4stars".
                    int ChestRareness = state.ChestInfo.DisplayPotential ? state.ChestInfo.PotentialRareness : state.ChestInfo.Rareness;
                    _bottomIcon.PostStateMachineEvent(string.Format("{0}stars", ChestRareness));
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(CollectiblesBenefitIconState).", ex);
            }
        }

        public async void Visit(CraftingBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.CraftingBox, "box", state.BoxInfo.Type))
                {
                    // The bottom event name embeds the rareness, so a rareness of 2 posts
                    // "2rarity". The box total count then goes to the count bubble.
                    _bottomIcon.PostStateMachineEvent(string.Format("{0}rarity", state.BoxInfo.Rareness));
                    UIUtils.SetTipCount((ControlNode)_bubbleAmount, _bubbleAmountText, state.BoxInfo.TotalCount, true);
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(CraftingBenefitIconState).", ex);
            }
        }

        public async void Visit(TrsBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.StatusPoints, "status_points"))
                {
                    // Prefixes the points with a plus sign, so 150 status points shows "+150 SP".
                    _text.TextRenderer.Text = string.Format("+{0} SP", state.StatusPoints);
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(TrsBenefitIconState).", ex);
            }
        }

        public async void Visit(HpBenefitIconState state)
        {
            try
            {
                // Sets only the icon and leaves the caption untouched, so text from an earlier
                // visit on this instance stays visible.
                await TrySetIconAsync(BenefitIconType.HyperPower, "hyper_power");
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(HpBenefitIconState).", ex);
            }
        }

        public async void Visit(BoostBenefitIconState state)
        {
            try
            {
                await TrySetIconAsync(BenefitIconType.BoostMode, "boost_mode");
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(BoostBenefitIconState).", ex);
            }
        }

        public async void Visit(ExtraPicksBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.ExtraPicks, "extra_picks"))
                {
                    // The picks amount is formatted with ToCommaSeparatedString. "txt" is then
                    // posted so the bottom icon shows the caption.
                    _text.TextRenderer.Text = state.PicksAmount.ToCommaSeparatedString();
                    _bottomIcon.PostStateMachineEvent("txt");
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(ExtraPicksBenefitIconState).", ex);
            }
        }

        public async void Visit(TokensBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.Tokens, "tokens"))
                {
                    _text.TextRenderer.Text = state.Amount.ToCommaSeparatedString();
                    _bottomIcon.PostStateMachineEvent("txt");
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(TokensBenefitIconState).", ex);
            }
        }

        public async void Visit(NewExtraPicksBenefitIconState state)
        {
            try
            {
                string type;
                // Maps the state's own icon type to a top state name. ExtraPicks and ExtraKeys get
                // dedicated names, and every other type falls back to "newExtraPicks". The same
                // type is also what the factory receives.
                switch (state.BenefitIconType)
                {
                    case BenefitIconType.ExtraPicks:
                        type = "extra_picks";
                        break;
                    case BenefitIconType.ExtraKeys:
                        type = "extra_key";
                        break;
                    default:
                        type = "newExtraPicks";
                        break;
                }
                if (await TrySetIconAsync(state.BenefitIconType, type))
                {
                    // Uses plain ToString for the amount, unlike the comma-formatted counts in
                    // other visits.
                    _text.TextRenderer.Text = state.PicksAmount.ToString();
                    _bottomIcon.PostStateMachineEvent("txt");
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(NewExtraPicksBenefitIconState).", ex);
            }
        }

        public async void Visit(StampCardBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.StampCard, "mgap"))
                {
                    // Fetches the control just placed in the holder. The null-conditional skips
                    // Init when the first child is not a StampCardBenefitUiControl.
                    _topIconHolder.GetFirstChild<StampCardBenefitUiControl>()?.Init(state.Status);
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(StampCardBenefitIconState).", ex);
            }
        }

        public async void Visit(TreatPointsBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.TreatPoints, "treatPoints"))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    _text.TextRenderer.Text = state.Amount.ToCommaSeparatedString();
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(TreatPointsBenefitIconState).", ex);
            }
        }

        public async void Visit(CraftingPointsBoosterBenefitsIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.CraftingPointsBooster, "craftingPointsBooster"))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    _text.TextRenderer.Text = state.DurationInHoursTxt;
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(CraftingPointsBoosterBenefitsIconState).", ex);
            }
        }

        public async void Visit(PetProgressBoostBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.PetProgressBoost, "petProgressBoost"))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    // Rounds total minutes to two decimals, so a 90-minute boost shows "90 Mins"
                    // and 1.5 minutes shows "1.5 Mins".
                    _text.TextRenderer.Text = string.Format("{0} Mins", Math.Round(state.Duration.TotalMinutes, 2));
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(PetProgressBoostBenefitIconState).", ex);
            }
        }

        public async void Visit(DigitDashBoosterBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.DigitDashBooster, "digitDash"))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    // Under one hour shows minutes, for example 45 minutes gives "45 Mins".
                    // Exactly 1.0 hour by double equality gives "1 Hr". Anything longer gives
                    // hours, for example 2.5 hours gives "2.5 Hrs".
                    if (state.Duration.TotalHours < 1)
                    {
                        _text.TextRenderer.Text = $"{Math.Round(state.Duration.TotalMinutes, 2)} Mins";
                    }
                    else if (state.Duration.TotalHours == 1)
                    {
                        _text.TextRenderer.Text = $"{Math.Round(state.Duration.TotalHours, 2)} Hr";
                    }
                    else
                    {
                        _text.TextRenderer.Text = $"{Math.Round(state.Duration.TotalHours, 2)} Hrs";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(DigitDashBoosterBenefitIconState).", ex);
            }
        }

        public async void Visit(MachineFeatureBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.MachineFeature, "machineFeatures"))
                {
                    _topIconHolder.GetFirstChild<MachineFeatureBenefitIconUiControl>()?.Init(state.BenefitInfo);
                    _bottomIcon.PostStateMachineEvent("txt");
                    // Only free-spin benefit info has a spin count to show, and it is written
                    // through the Number property. Any other benefit info clears the caption.
                    if (state.BenefitInfo is Slots.Common.MachinePurchase.MachineFreeSpinsBenefitInfo freeSpinsInfo)
                    {
                        _text.TextRenderer.Number = freeSpinsInfo.SpinAmount;
                    }
                    else
                    {
                        _text.TextRenderer.Text = String.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(MachineFeatureBenefitIconState).", ex);
            }
        }

        public async void Visit(CraftingJokerBoxBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.CraftingJokerBox, "CraftingJokerBox"))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    _text.TextRenderer.Text = state.Quantity.ToCommaSeparatedString();
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(CraftingJokerBoxBenefitIconState).", ex);
            }
        }

        public async void Visit(WheelBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.PromotionWheel, "promotionWheel"))
                {
                    _topIconHolder.GetFirstChild<PromotionWheelBenefitIconUiControl>()?.Init(state.Info);
                    _bottomIcon.PostStateMachineEvent("txt");
                    _text.TextRenderer.Text = String.Empty;
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(WheelBenefitIconState).", ex);
            }
        }

        public async void Visit(ExpressSuperBonusBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.ExpressSuperBonus, "ExpressSuperBonus"))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    // Floors total hours, so 47.9 hours shows "47 H".
                    _text.TextRenderer.Text = $"{Math.Floor(state.Duration.TotalHours)} H";
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(ExpressSuperBonusBenefitIconState).", ex);
            }
        }

        public async void Visit(ExternalBonusGameBenefitIconState state)
        {
            try
            {
                // A disabled state returns before anything is touched, leaving the current icon
                // and caption as they were.
                if (!state.IsEnabled)
                {
                    return;
                }

                // The control comes from the state rather than the factory, so the null and
                // disposed checks that TrySetIconAsync normally performs are repeated here by
                // hand.
                Slots.Common.Screen.UiControl icon = await state.GetBenefitIconAsync();
                if (icon is null)
                {
                    return;
                }

                // The holder was disposed during the await, so the freshly fetched control is
                // disposed here instead of being attached to a dead node.
                if (_topIconHolder.IsDisposed)
                {
                    icon.Dispose();
                    return;
                }
                // Posts the state event without taking _topIconStateLock, unlike TrySetIconAsync.
                _topIconState.PostStateMachineEvent("ExternalBonusGame");
                _topIconHolder.SetSingleChild(icon);
                _text.TextRenderer.Text = string.Empty;
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(ExternalBonusGameBenefitIconState).", ex);
            }
        }

        public async void Visit(PetWashMeBenefitIconState state)
        {
            try
            {
                if (!state.IsEnabled)
                {
                    return;
                }

                if (await TrySetIconAsync(BenefitIconType.PetWashMe, "washMe"))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    // Uses unrounded total minutes, so 30 minutes shows "30 min" and 2.5 minutes
                    // shows "2.5 min".
                    _text.TextRenderer.Text = $"{state.Duration.TotalMinutes} min";
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(PetWashMeBenefitIconState).", ex);
            }
        }

        public async void Visit(PetAccessoryBenefitIconState state)
        {
            try
            {
                // A zero or negative accessory id returns with nothing changed. A positive id is
                // passed to the factory as typeId.
                if (state.AccessoryId <= 0)
                {
                    return;
                }
                if (await TrySetIconAsync(BenefitIconType.PetAccessory, "petAccessory", state.AccessoryId))
                {
                    _text.TextRenderer.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(PetAccessoryBenefitIconState).", ex);
            }
        }

        public async void Visit(PalaceScapesBoxBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.PalaceScapesBox, "scapeBox", state.ScapesBoxInfo.Type))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    // Writes through TextLineRenderer rather than TextRenderer and prefixes the
                    // minimum value with "%".
                    _text.TextLineRenderer.Text = $"%{state.ScapesBoxInfo.MinValue.ToCommaSeparatedString()}";
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(PalaceScapesBoxBenefitIconState).", ex);
            }
        }

        public async void Visit(PalaceGoldiesBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.PalaceGoldies, "goldies"))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    _text.TextLineRenderer.Text = $"{state.GoldiesInfo.Amount.ToCommaSeparatedString()}";
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(PalaceGoldiesBenefitIconState).", ex);
            }
        }

        public async void Visit(DoubleGoldiesIconState state)
        {
            try
            {
                // Checks disposal before the fetch. TrySetIconAsync checks again after its await,
                // because disposal can also happen while the fetch runs.
                if (_topIconHolder.IsDisposed)
                {
                    return;
                }

                if (await TrySetIconAsync(BenefitIconType.DoubleGoldies, "goldies"))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    // The duration arrives in milliseconds and is converted to a TimeSpan before
                    // ToLowerUnitIntervals formats it.
                    var timeTxt = TimeSpan.FromMilliseconds(state.DurationInMillis).ToLowerUnitIntervals(2, false);
                    _text.TextLineRenderer.Text = $"{timeTxt}";
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(DoubleGoldiesIconState).", ex);
            }
        }

        public async void Visit(SkinSpinBenefitIconState state)
        {
            try
            {
                if (_topIconHolder.IsDisposed)
                {
                    return;
                }

                // The state event is posted before the icon is awaited. The icon from
                // SkinSpinInfo.GetIcon then goes straight into the holder without passing through
                // TrySetIconAsync.
                _topIconState.PostStateMachineEvent("skinSpin");
                SpriteNode icon = await state.SkinSpinInfo.GetIcon();
                _topIconHolder.SetSingleChild(icon);
                _bottomIcon.PostStateMachineEvent("txt");
                _text.TextLineRenderer.Text = $"{state.SkinSpinInfo.Name}";
            }
            catch (Exception ex)
            {
                Log.Error("Error during getting skin spin icon, error occured", ex);
            }
        }

        public async void Visit(SkuBoxBenefitIconState state)
        {
            try
            {
                // Continues only when the box model is transparent or its type is Unknown. An
                // opaque box of a known type returns with nothing changed.
                if (!state.SkuBoxInfo.BoxModel.Transparent && state.SkuBoxInfo.BoxModel.Type != Slots.Common.API.Model.SkuBox.SkuBoxTypeEnum.Unknown)
                {
                    return;
                }
                // The box type enum is cast to int and passed as typeId, together with the Large
                // control size.
                if (await TrySetIconAsync(BenefitIconType.SkuBox, "skinSpinSkuBox", (int)state.SkuBoxInfo.BoxModel.Type, BenefitIconUiControlSize.Large))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    _text.TextLineRenderer.Text = "Sku Box";
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error during getting sku box icon, error occured", ex);
            }
        }

        public async void Visit(GoldenWheelBenefitIconState state)
        {
            try
            {
                // Sets only the icon and writes no caption.
                await TrySetIconAsync(BenefitIconType.GoldenWheel, "goldenWheelBonus");
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(DoubleGoldiesIconState).", ex);
            }
        }

        public async void Visit(GamePassBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(state.BenefitIconType, "gamePass"))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    // Converts minutes to a TimeSpan and lets SetDuration pick the unit, so 180
                    // minutes shows "3 Hrs".
                    SetDuration(TimeSpan.FromMinutes(state.DurationMinutes));
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(GamePassBenefitIconState).", ex);
            }
        }

        /// <summary>
        /// Awaits the factory and returns false when it yields null. If the holder was disposed
        /// during the await, it disposes the new control and returns false. Otherwise it posts the
        /// top state under the lock, replaces the holder's child and returns true. Callers write
        /// captions only on true.
        /// </summary>
        private async Task<bool> TrySetIconAsync(BenefitIconType type, string state, int typeId = 0, BenefitIconUiControlSize size = BenefitIconUiControlSize.Default, double additionalValue = 0)
        {
            Slots.Common.Screen.UiControl icon = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(type, typeId, size, additionalValue);
            if (icon is null)
            {
                return false;
            }

            if (_topIconHolder.IsDisposed)
            {
                icon.Dispose();
                return false;
            }

            // Only the event post is serialized. Overlapping visits can still interleave their
            // SetSingleChild and caption writes, so the last one to finish decides what is shown.
            lock (_topIconStateLock)
            {
                _topIconState.PostStateMachineEvent(state);
            }

            // Replaces whatever control the holder had with the new one.
            _topIconHolder.SetSingleChild(icon);
            return true;
        }

        public async void Visit(SnapsBoostersBenefitIconState state)
        {
            try
            {
                // Calls the factory directly with only the icon type instead of going through
                // TrySetIconAsync.
                Slots.Common.Screen.UiControl icon = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.SnapsBoosters);
                if (_topIconHolder.IsDisposed)
                {
                    icon?.Dispose();
                    return;
                }
                _topIconHolder.SetSingleChild(icon);
                // Sets the holder child first and posts the state event second, the reverse of the
                // order in TrySetIconAsync.
                _topIconState.PostStateMachineEvent("snapsBoosters");
                _text.TextRenderer.Text = state.BoostersAmount.ToCommaSeparatedString();
                _bottomIcon.PostStateMachineEvent("txt");
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(SnapsBoostersBenefitIconState).", ex);
            }
        }

        public async void Visit(ReelTravelersBoosterBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.ReelTravelersBooster, "reelTravelersBooster"))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    // The duration arrives in milliseconds.
                    var duration = TimeSpan.FromMilliseconds(state.Duration);
                    // Exactly 1.0 hour shows "1 Hr". Any other value under 2 hours shows minutes,
                    // so 90 minutes gives "90 Mins". Two hours or more shows hours, so 3 hours
                    // gives "3 Hrs".
                    if (duration.TotalHours == 1)
                    {
                        _text.TextRenderer.Text = $"{Math.Round(duration.TotalHours, 2)} Hr";
                    }
                    else if (duration.TotalHours < 2)
                    {
                        _text.TextRenderer.Text = $"{Math.Round(duration.TotalMinutes, 2)} Mins";
                    }
                    else
                    {
                        _text.TextRenderer.Text = $"{Math.Round(duration.TotalHours, 2)} Hrs";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(ReelTravelersBoosterBenefitIconState).", ex);
            }
        }

        public async void Visit(LuckyItemBenefitIconState state)
        {
            try
            {
                Slots.Common.Screen.UiControl icon = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.AlbumLuckyItem);
                if (_topIconHolder.IsDisposed)
                {
                    icon?.Dispose();
                    return;
                }
                _topIconHolder.SetSingleChild(icon);
                _topIconState.PostStateMachineEvent("luckyItemBooster");
                _text.TextRenderer.Text = state.FreeAttempts.ToCommaSeparatedString();
                _bottomIcon.PostStateMachineEvent("txt");
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(LuckyItemBenefitIconState).", ex);
            }
        }

        public async void Visit(ProgressiveChestBenefitIconState state)
        {
            try
            {
                Slots.Common.Screen.UiControl icon = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.ProgressiveChest);
                if (_topIconHolder.IsDisposed)
                {
                    icon?.Dispose();
                    return;
                }

                _topIconHolder.SetSingleChild(icon);
                // Posts the "petProgressBoost" top state, the same event name the pet progress
                // boost visit uses.
                _topIconState.PostStateMachineEvent("petProgressBoost");
                _text.TextRenderer.Text = string.Empty;
                _bottomIcon.PostStateMachineEvent("txt");
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(ProgressiveChestBenefitIconState).", ex);
            }
        }

        public async void Visit(BaseGameSkuBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.BaseGameSku, "machineFeatures"))
                {
                    _topIconHolder.GetFirstChild<BaseGameSkuBenefitIconUiControl>()?.Init(state.BenefitInfo);
                    _bottomIcon.PostStateMachineEvent("txt");
                    if (state.BenefitInfo is Slots.Common.BaseGameSku.BaseGameSkuBenefitInfo baseGameSpinsInfo)
                    {
                        _text.TextRenderer.Number = baseGameSpinsInfo.SpinAmount;
                    }
                    else
                    {
                        _text.TextRenderer.Text = String.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(BaseGameSkuBenefitIconState).", ex);
            }
        }

        public async void Visit(ScratchCardBenefitIconState state)
        {
            try
            {
                // Short-circuits, so TrySetIconAsync is not called at all when the holder is
                // already disposed.
                if (_topIconHolder.IsDisposed || !await TrySetIconAsync(BenefitIconType.ScratchCard, "winnerCard"))
                {
                    return;
                }

                // Passes the state's custom-icon flag and its SetIconToHolder member straight
                // through to the scratch card control's Init.
                _topIconHolder.GetFirstChild<ScratchCardBenefitIconUiControl>()?.Init(state.ShouldShowCustomIcon, state.SetIconToHolder);
                _bottomIcon.PostStateMachineEvent("txt");
                _text.TextRenderer.Text = string.Empty;
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(ScratchCardBenefitIconState).", ex);
            }
        }

        public async void Visit(PetExtraTimeBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.PetExtraTime, "petBarExtender"))
                {
                    _bottomIcon.PostStateMachineEvent("txt");
                    SetDuration(state.Duration);
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(PetExtraTimeBenefitIconState).", ex);
            }
        }

        public async void Visit(StdTilesBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.StdTiles, "std"))
                {
                    _text.TextRenderer.Text = state.Amount.ToCommaSeparatedString();
                    _bottomIcon.PostStateMachineEvent("txt");
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(StdTilesBenefitIconState).", ex);
            }
        }

        public async void Visit(CoinDozerChipsBenefitIconState state)
        {
            try
            {
                // Coin dozer chips reuse the "tokens" top state with their own factory icon type.
                // Slot factory crates below do the same.
                if (await TrySetIconAsync(BenefitIconType.CoinDozerChips, "tokens"))
                {
                    _text.TextRenderer.Text = state.Amount.ToCommaSeparatedString();
                    _bottomIcon.PostStateMachineEvent("txt");
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(CoinDozerChipsBenefitIconState).", ex);
            }
        }

        public async void Visit(SlotFactoryCratesBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.SlotFactoryCrates, "tokens"))
                {
                    _text.TextRenderer.Text = state.Amount.ToCommaSeparatedString();
                    _bottomIcon.PostStateMachineEvent("txt");
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred on Visit(SlotFactoryCratesBenefitIconState).", ex);
            }
        }

        public async void Visit(GemsBenefitIconState state)
        {
            try
            {
                if (await TrySetIconAsync(BenefitIconType.Gems, "gems"))
                {
                    _text.TextRenderer.Text = state.Amount.ToCommaSeparatedString();
                    _bottomIcon.PostStateMachineEvent("txt");
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while setting gems benefit icon.", ex);
            }
        }

        /// <summary>
        /// Two days or more shows floored days, so 3.5 days gives "3 Days". One hour or more shows
        /// floored hours, so 36 hours gives "36 Hrs", with singular "Hr" only when IsDoubleEquals
        /// judges TotalHours equal to 1. Anything shorter falls through to minutes.
        /// </summary>
        private void SetDuration(TimeSpan timeSpan)
        {
            if (timeSpan.TotalDays >= 2)
            {
                _text.TextRenderer.Text = string.Format("{0} Days", Math.Floor(timeSpan.TotalDays));
            }
            else if (timeSpan.TotalHours >= 1)
            {
                _text.TextRenderer.Text = timeSpan.TotalHours.IsDoubleEquals(1) ? string.Format("{0} Hr", Math.Floor(timeSpan.TotalHours)) : string.Format("{0} Hrs", Math.Floor(timeSpan.TotalHours));
            }
            else
            {
                // Uses the Minutes component rather than TotalMinutes. Below one hour they agree
                // on whole minutes and seconds are dropped, so 45m30s shows "45 Min".
                _text.TextRenderer.Text = $"{timeSpan.Minutes} Min";
            }
        }

        /// <summary>
        /// Disposes the top state, holder, bottom icon, caption and ticket text nodes. Any visit
        /// still awaiting a fetch then sees the holder as disposed and disposes the control it
        /// receives.
        /// </summary>
        public void Dispose()
        {
            _topIconState?.Dispose();
            _topIconHolder?.Dispose();
            _bottomIcon?.Dispose();
            _text?.Dispose();
            _ticketText?.Dispose();
        }
    }
}
