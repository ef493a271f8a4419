/*
 * Fills a benefit tooltip with the content for one benefit icon. Each Visit overload handles one
 * icon state type. It awaits an icon control, usually from the factory and for a few states from
 * the state itself. It then switches the tooltipContentStates state machine to that benefit's
 * layout, writes the benefit's values into the shared text nodes and adds the icon under the icon
 * holder. InitializeComponents must run before any Visit, because it looks up by id every node the
 * overloads write to. Most overloads check _iconHolder.IsDisposed after an await and dispose the
 * new icon instead of attaching it when the tooltip is already gone.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UI.Model.PromotionWheel;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Factory;
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons;
using ZALVETIA.Common.UI.UserInterface.Pet;
using ZALVETIA.Common.UserInterface.Popups.Buy.Coins;
using Monosyne;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.SkuBox;
using Slots.Common.BaseGameSku;
using Slots.Common.MachinePurchase;
using Slots.Common.RewardsCommon.TooltipDescription;
using Slots.Common.Screen;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons
{
    [SceneResource("BenefitIcons/BenefitIcons/tooltipsContent.object")]
    [NotUniquePerMoment]
    public class BenefitTooltipContentUiControl : UiControl, IBenefitIconsStateVisitor
    {
        /// <summary>
        /// Hours value formatted into the HyperPower hours template. It is a fixed number and is
        /// not read from the icon state.
        /// </summary>
        private const int HpHoursValue = 2;
        /// <summary>
        /// Days value formatted into the HyperPower days template. Like the hours value, it is
        /// fixed rather than taken from the state.
        /// </summary>
        private const int HpDaysValue = 7;
        
        /// <summary>
        /// Shared by all instances. It is written to only by the skin spin, sku box and gems
        /// overloads, which catch and log exceptions from loading their icons.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BenefitTooltipContentUiControl));
        /// <summary>
        /// Builds icon controls from a BenefitIconType, an integer id and, in one case, a size.
        /// Almost every Visit overload awaits it first; a zero id is passed for types that have no
        /// variants.
        /// </summary>
        private readonly IBenefitIconsUiControlFactory _benefitIconsUiControlFactory;   
        /// <summary>
        /// Used only for ordinary collectible chests, to build the multi-line description from the
        /// chest's counts and rareness values.
        /// </summary>
        private readonly ITooltipDescriptionFormatter _tooltipDescriptionFormatter;
        
        /// <summary>
        /// Only stores the two dependencies. The node fields stay unset until InitializeComponents
        /// runs, and every Visit overload relies on them.
        /// </summary>
        public BenefitTooltipContentUiControl(
            AbstractNode root,
            IBenefitIconsUiControlFactory benefitIconsUiControlFactory,
            ITooltipDescriptionFormatter tooltipDescriptionFormatter) : base(root)
        {
            _benefitIconsUiControlFactory = benefitIconsUiControlFactory;
            _tooltipDescriptionFormatter = tooltipDescriptionFormatter;
        }

        /// <summary>
        /// Loads the chest icon using the chest type id as the variant id. The type id then picks
        /// between three layouts: 25 selects the joker chest layout, 50 the gold joker chest
        /// layout, and any other id the ordinary chest layout.
        /// </summary>
        public async void Visit(CollectiblesBenefitIconState iconState)
        {
            var benefitIconUiControl =
                await
                    _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.Chest,
                        iconState.ChestInfo.ChestTypeId);

            // The two joker layouts only switch state, so their text nodes keep whatever the scene
            // authored.
            if (iconState.ChestInfo.ChestTypeId == 25)
            {
                TooltipContentStates_JokerChest();
            }
            else if (iconState.ChestInfo.ChestTypeId == 50)
            {
                TooltipContentStates_GoldJokerChest();
            }
            else
            {
                TooltipContentStates_Chest();
                // The formatter receives count, total count, rareness, potential rareness and the
                // display-potential flag, and its result replaces the item text outright.
                _itemText.TextRenderer.Text = _tooltipDescriptionFormatter.GetDescription(iconState.ChestInfo.Count,
                    iconState.ChestInfo.TotalCount, iconState.ChestInfo.Rareness, iconState.ChestInfo.PotentialRareness,
                    iconState.ChestInfo.DisplayPotential);
                // The chest name is upper-cased before display, so "Silver Chest" shows as "SILVER
                // CHEST".
                _chestName.TextRenderer.Text = iconState.ChestInfo.ChestName.ToUpper();
            }

            // The icon is attached after the layout is chosen, in all three chest branches.
            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Loads a crafting box icon using the box type as the variant id. It then fills the box
        /// layout with rarity, counts and name.
        /// </summary>
        public async void Visit(CraftingBenefitIconState iconState)
        {
            var benefitIconUiControl =
                await
                    _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.CraftingBox,
                        iconState.BoxInfo.Type);
            TooltipContentStates_Box();
            // Builds the rarity event name from the box rareness. For example, Rareness 3 gives
            // "3_rarity", which matches States.N3Rarity and what Rarity_3Rarity sends.
            _rarity.StateMachine.SendEvent(new ParamEvent<string>($"{iconState.BoxInfo.Rareness}_rarity"));
            // Uses the node's current authored text as the format string. With a template of "{0}"
            // and Count 4, the result is "4". Once replaced, the text no longer holds the
            // placeholder, so this instance expects to be filled once.
            _count.TextRenderer.Text = string.Format(_count.TextRenderer.Text, iconState.BoxInfo.Count);
            // Same template approach as the count: the authored text of totalCount supplies the
            // format, and TotalCount fills its {0}.
            _totalCount.TextRenderer.Text = string.Format(_totalCount.TextRenderer.Text, iconState.BoxInfo.TotalCount);
            _boxName.TextRenderer.Text = iconState.BoxInfo.Name.ToUpper();
            _iconHolder.AddChild(benefitIconUiControl);
        }
        /// <summary>
        /// Status points layout. It shows the level, a percentage reward and the status string from
        /// the state.
        /// </summary>
        public async void Visit(TrsBenefitIconState iconState)
        {
            var benefitIconUiControl =
                await
                    _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.StatusPoints, 0);
            _tooltipContentStates.PostStateMachineEvent(States.StatusPoints);
            _iconHolder.AddChild(benefitIconUiControl);

            _levelTxt.TextRenderer.Text = iconState.Level.ToString();
            // Scales the reward by 100 and prefixes a plus sign. For example, a RewardText of 0.25
            // displays as "+25%".
            _rewardTxt.TextRenderer.Text = string.Format("+{0}%", iconState.RewardText * 100);
            _statusTxt.TextRenderer.Text = iconState.Status;
        }
        /// <summary>
        /// HyperPower layout. Unlike most overloads, it takes no values from the state and formats
        /// the fixed hour and day constants into the authored templates.
        /// </summary>
        public async void Visit(HpBenefitIconState iconState)
        {
            var benefitIconUiControl =
                await
                    _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.HyperPower, 0);
            _tooltipContentStates.PostStateMachineEvent(States.HyperPower);
            _iconHolder.AddChild(benefitIconUiControl);
            _hoursTxt.TextRenderer.Text = string.Format(_hoursTxt.TextRenderer.Text, HpHoursValue);
            // A space is prepended to the authored template before formatting. With a template of
            // "{0} days", the result is " 7 days".
            _daysTxt.TextRenderer.Text = string.Format(" " + _daysTxt.TextRenderer.Text, HpDaysValue);
        }
        /// <summary>
        /// Boost mode has no dynamic text. The overload only loads the icon, switches the layout
        /// and attaches the icon.
        /// </summary>
        public async void Visit(BoostBenefitIconState iconState)
        {
            var benefitIconUiControl =
                await
                    _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.BoostMode, 0);
            _tooltipContentStates.PostStateMachineEvent(States.Boostmode);
            _iconHolder.AddChild(benefitIconUiControl);
        }
        /// <summary>
        /// Shows the number of extra picks in the extra pick count node, formatted with
        /// ToCommaSeparatedString.
        /// </summary>
        public async void Visit(ExtraPicksBenefitIconState iconState)
        {
            var benefitIconUiControl =
                await
                    _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.ExtraPicks, 0);
            _tooltipContentStates.PostStateMachineEvent(States.ExtraPick);
            _extraPickTotalCount.TextRenderer.Text = iconState.PicksAmount.ToCommaSeparatedString();
            _iconHolder.AddChild(benefitIconUiControl);
        }
        /// <summary>
        /// The state itself supplies the icon type, and the switch maps that type to a layout and a
        /// target text node. Water, mail and wheel share _totalCount, written through its
        /// TextLineRenderer. Picks and keys each have their own node, and SwapPass only switches
        /// the layout.
        /// </summary>
        public async void Visit(NewExtraPicksBenefitIconState iconState)
        {
            var benefitIconUiControl = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(iconState.BenefitIconType, 0);
            switch (iconState.BenefitIconType)
            {
                case BenefitIconType.ExtraWater:
                    _tooltipContentStates.PostStateMachineEvent(States.ExtraWater);
                    _totalCount.TextLineRenderer.Text = iconState.PicksAmount.ToCommaSeparatedString();
                    break;
                case BenefitIconType.ExtraMails:
                    _tooltipContentStates.PostStateMachineEvent(States.ExtraMail);
                    _totalCount.TextLineRenderer.Text = iconState.PicksAmount.ToCommaSeparatedString();
                    break;
                case BenefitIconType.ExtraWheels:
                    _tooltipContentStates.PostStateMachineEvent(States.ExtraWheel);
                    _totalCount.TextLineRenderer.Text = iconState.PicksAmount.ToCommaSeparatedString();
                    break;
                case BenefitIconType.ExtraPicks:
                    _tooltipContentStates.PostStateMachineEvent(States.ExtraPick);
                    _extraPickTotalCount.TextRenderer.Text = iconState.PicksAmount.ToCommaSeparatedString();
                    break;
                case BenefitIconType.ExtraKeys:
                    _tooltipContentStates.PostStateMachineEvent( States.ExtraKey);
                    _extraKeyTotalCount.TextRenderer.Text = iconState.PicksAmount.ToCommaSeparatedString();
                    break;
                case BenefitIconType.SwapPass:
                    _tooltipContentStates.PostStateMachineEvent( States.SwapPass);
                    break;
                // For any other type, no layout event is sent and no text is written. The icon is
                // still attached below. When a debugger is attached, execution stops here so the
                // unmapped type is noticed.
                default:
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    break;
            }
            _iconHolder.AddChild(benefitIconUiControl);
        }
        
        /// <summary>
        /// Stamp card needs no text. It loads the icon, posts the layout and attaches the icon.
        /// </summary>
        public async void Visit(StampCardBenefitIconState state)
        {
            var benefitIconUiControl =
                await
                    _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.StampCard, 0);
            _tooltipContentStates.PostStateMachineEvent(States.StampCard);
            _iconHolder.AddChild(benefitIconUiControl);
        }
        
        /// <summary>
        /// Writes the treat points amount into _barCount. The snaps boosters and tokens layouts
        /// also write to this node.
        /// </summary>
        public async void Visit(TreatPointsBenefitIconState state)
        {
            var benefitIconUiControl =
                await
                    _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.TreatPoints, 0);
            _tooltipContentStates.PostStateMachineEvent(States.TreatPoints);
            _barCount.TextRenderer.Text = state.Amount.ToString();
            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Converts the booster duration from milliseconds to hours and pairs it with the dish cap.
        /// </summary>
        public async void Visit(CraftingPointsBoosterBenefitsIconState state)
        {
            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.CraftingPointsBooster,
                    0);
            _tooltipContentStates.PostStateMachineEvent(States.CraftingPointsBooster);
            var hours = TimeSpan.FromMilliseconds(state.DurationInMillis).TotalHours;
            // Exactly one hour gets the singular. For example, 3,600,000 ms gives "1 hour", while
            // 5,400,000 ms gives 1.5 and "1.5 hours".
            var durationText = hours == 1 ? $"{hours} hour" : $"{hours} hours";
            // The cap is shown as plain text, for example DishesCap 20 displays as "20 dishes".
            var dishesText = $"{state.DishesCap} dishes";
            _craftingPointsBoosterHours.TextRenderer.Text = durationText;
            _craftingPointsBoosterDishes.TextRenderer.Text = dishesText;
            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Shows the pet progress boost duration in minutes, rounded to two decimals. For example,
        /// 90 seconds displays as "1.5 minutes".
        /// </summary>
        public async void Visit(PetProgressBoostBenefitIconState state)
        {
            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.PetProgressBoost, 0);
            _tooltipContentStates.PostStateMachineEvent(States.PetProgressBoost);
            _treat_booster.TextRenderer.Text = $"{Math.Round(state.Duration.TotalMinutes, 2)} minutes";
            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Digit dash layout. It fills a two-argument authored template: {0} receives state.Value
        /// and {1} receives the formatted duration.
        /// </summary>
        public async void Visit(DigitDashBoosterBenefitIconState state)
        {
            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.DigitDashBooster, 0);
            _tooltipContentStates.PostStateMachineEvent(States.DigitDash);
            // Durations under one hour are expressed in minutes and longer ones in hours, rounded
            // to two decimals. Invariant culture keeps the decimal separator a dot whatever the
            // device culture is.
            var duration = Math.Round(state.Duration.TotalHours < 1 ? state.Duration.TotalMinutes : state.Duration.TotalHours, 2).ToString(CultureInfo.InvariantCulture);
            // Picks the unit word to match the number chosen above. For example, 45 minutes gives
            // "45 minutes", 60 minutes gives "1 hour" and 90 minutes gives "1.5 hours".
            if (state.Duration.TotalHours < 1)
            {
                duration += " minutes";
            }
            else
            {
                // IsDoubleEquals compares the hour total to 1 instead of using ==, and only that
                // case takes the singular "hour".
                duration += state.Duration.TotalHours.IsDoubleEquals(1) ? " hour" : " hours";
            }

            _digitDashTimeTxt.TextRenderer.Text = string.Format(_digitDashTimeTxt.TextRenderer.Text, state.Value, duration);
            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Machine feature layout. It passes the benefit info to the icon and fills the title and
        /// text for free-spin benefits.
        /// </summary>
        public async void Visit(MachineFeatureBenefitIconState state)
        {
            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.MachineFeature, 0);

            // The awaited factory call can complete after the tooltip has been torn down. The
            // freshly built icon is then disposed rather than added to a dead holder, and nothing
            // else is written.
            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }
            
            // Only a MachineFeatureBenefitIconUiControl is initialised with the benefit info. An
            // icon of another type is still attached, just without this call.
            if (benefitIconUiControl is MachineFeatureBenefitIconUiControl machineFeatureBenefitIconUiControl)
            {
                machineFeatureBenefitIconUiControl.Init(state.BenefitInfo);
            }

            _tooltipContentStates.PostStateMachineEvent(States.MachineFeatures);
            _iconHolder.AddChild(benefitIconUiControl);
            
            
            // For other benefit info types, the machine title and text nodes keep their previous
            // or authored content.
            if (state.BenefitInfo is MachineFreeSpinsBenefitInfo machineFreeSpinsBenefitInfo)
            {
                _machine_title.TextRenderer.Text = machineFreeSpinsBenefitInfo.MachineLabel.TooltipTitle;
                // The label's TooltipText is itself the format string, and SpinAmount fills its
                // {0}. For example, "Play {0} free spins" with 10 gives "Play 10 free spins".
                _machine_text.TextRenderer.Text = string.Format(machineFreeSpinsBenefitInfo.MachineLabel.TooltipText, machineFreeSpinsBenefitInfo.SpinAmount);
            }
        }

        /// <summary>
        /// Crafting joker box layout. It writes the quantity into _pick_amount, a node the external
        /// bonus game overload also uses.
        /// </summary>
        public async void Visit(CraftingJokerBoxBenefitIconState state)
        {
            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.CraftingJokerBox, 0);
            
            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }
            
            _tooltipContentStates.PostStateMachineEvent(States.CraftingJokerBox);
            _iconHolder.AddChild(benefitIconUiControl);
            _pick_amount.TextRenderer.Text = state.Quantity.ToCommaSeparatedString();
        }

        /// <summary>
        /// Promotion wheel layout. Unlike the machine feature overload, the icon is attached before
        /// its Init call, and the title and text come from the first wheel info.
        /// </summary>
        public async void Visit(WheelBenefitIconState state)
        {
            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.PromotionWheel, 0);

            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }

            _tooltipContentStates.PostStateMachineEvent(States.PromotionWheel);
            _iconHolder.AddChild(benefitIconUiControl);

            if (benefitIconUiControl is PromotionWheelBenefitIconUiControl wheelBenefitIconUiControl)
            {
                wheelBenefitIconUiControl.Init(state.Info);
            }

            // Only the first entry of state.Info supplies text. An empty list gives null, and the
            // title and text nodes are left as they were.
            var info = state.Info.FirstOrDefault();
            if (info?.Label != null)
            {
                _machine_title.TextRenderer.Text = info.Label.Title;
                _machine_text.TextRenderer.Text = info.Label.Text;
            }
        }

        /// <summary>
        /// Express super bonus layout. It shows only the duration, as a bare hour count.
        /// </summary>
        public async void Visit(ExpressSuperBonusBenefitIconState state)
        {
            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.ExpressSuperBonus, 0);

            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }
            
            _tooltipContentStates.PostStateMachineEvent(States.ExpressSuperBonus);
            _iconHolder.AddChild(benefitIconUiControl);
            // TotalHours is converted with the current culture. For example, 90 minutes shows as
            // "1.5", or "1,5" under a comma-decimal culture.
            _expressDurationTxt.TextRenderer.Text = state.Duration.TotalHours.ToString();
        }

        /// <summary>
        /// External bonus game layout. The icon and texts come from the state's own async getters
        /// instead of the factory. The layout is switched before any await, and disposal is
        /// rechecked after each await.
        /// </summary>
        public async void Visit(ExternalBonusGameBenefitIconState state)
        {
            // Stops before touching the state machine if the tooltip has already been disposed.
            if (_iconHolder.IsDisposed)
            {
                return;
            }
            
            TooltipContentStates_ExternalBonusGame();
            
            var benefitIconUiControl =
                await state.GetBenefitIconAsync();

            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }
            
            _iconHolder.AddChild(benefitIconUiControl);
            
            // Expects at least three strings, in order: name, amount and duration. A shorter list,
            // or a holder disposed during the second await, leaves those nodes untouched.
            var infoList = await state.GetBenefitTextAsync();
            if (infoList.Count < 3 || _iconHolder.IsDisposed)
            {
                return;
            }
            
            // Reuses nodes named for other layouts: the chest name, the pick amount and the
            // express duration nodes carry the three strings here.
            _chestName.TextRenderer.Text = infoList[0];
            _pick_amount.TextRenderer.Text = infoList[1];
            _expressDurationTxt.TextRenderer.Text = infoList[2];
        }

        /// <summary>
        /// Pet accessory layout. The accessory id is both the icon variant and the source of the
        /// displayed name.
        /// </summary>
        public async void Visit(PetAccessoryBenefitIconState state)
        {
            // Ids of zero or below return before any icon load or layout change, so the tooltip
            // shows whatever state it was already in.
            if (state.AccessoryId <= 0)
            {
                return;
            }

            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.PetAccessory, (int)state.AccessoryId);

            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }

            // The id is cast to the PetAccessory enum, and that value's String() text is
            // upper-cased. The name is set before the layout event is posted.
            _accessoryName.TextRenderer.Text = ((PetAccessory)state.AccessoryId).String().ToUpper();
            _tooltipContentStates.PostStateMachineEvent(States.PetAccessory);
            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Wash me layout. It shows the duration as a bare minute count, for example 30 minutes
        /// shows as "30".
        /// </summary>
        public async void Visit(PetWashMeBenefitIconState state)
        {
            var benefitIconUiControl = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.PetWashMe, 0);

            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }

            _tooltipContentStates.PostStateMachineEvent(States.WashMe);
            _iconHolder.AddChild(benefitIconUiControl);

            _washMeTimeTxt.TextRenderer.Text = state.Duration.TotalMinutes.ToString();
        }

        /// <summary>
        /// Scapes box layout. It uses the box type as the icon variant and shows the minimum leaves
        /// amount.
        /// </summary>
        public async void Visit(PalaceScapesBoxBenefitIconState state)
        {
            var benefitIconUiControl = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.PalaceScapesBox, state.ScapesBoxInfo.Type);

            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl.Dispose();
                return;
            }

            TooltipContentStates_ScapeBox();
            // Written through TextLineRenderer rather than TextRenderer, in the same way as the
            // _totalCount writes in the new extra picks overload.
            _scapesBoxMinLeavesAmount.TextLineRenderer.Text = state.ScapesBoxInfo.MinValue.ToCommaSeparatedString();
            _iconHolder.AddChild(benefitIconUiControl);
        }
        
        /// <summary>
        /// Goldies layout carries no dynamic text. Only the icon and the layout change.
        /// </summary>
        public async void Visit(PalaceGoldiesBenefitIconState state)
        {
            var benefitIconUiControl = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.PalaceGoldies, 0);

            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl.Dispose();
                return;
            }

            TooltipContentStates_Goldies();

            _iconHolder.AddChild(benefitIconUiControl);
        }
        
        /// <summary>
        /// Boosted goldies layout. The duration text is written before the layout switch, and both
        /// happen before the icon is attached.
        /// </summary>
        public async void Visit(DoubleGoldiesIconState state)
        {
            var benefitIconUiControl = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.DoubleGoldies, 0);

            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl.Dispose();
                return;
            }

            // Formats the millisecond duration with the ToLowerUnitIntervals extension, passing 2
            // and false, and puts the result on the second description line.
            var durationText = TimeSpan.FromMilliseconds(state.DurationInMillis).ToLowerUnitIntervals(2, false);
            _descriptionLine2.TextRenderer.Text = durationText;

            TooltipContentStates_BoostedGoldies();
            _iconHolder.AddChild(benefitIconUiControl);
        }
        /// <summary>
        /// Skin spin layout. The icon comes from SkinSpinInfo.GetIcon instead of the factory.
        /// </summary>
        public async void Visit(SkinSpinBenefitIconState state)
        {
            if (_iconHolder.IsDisposed)
            {
                return;
            }

            // Exceptions escaping an async void method cannot be caught by the caller, so a failed
            // icon load is logged here. In that case the layout is not switched and nothing is
            // attached.
            try
            {
                var icon = await state.SkinSpinInfo.GetIcon();
                TooltipContentStates_SkinSpin();
                _iconHolder.AddChild(icon);
            }
            catch (Exception e)
            {
                Log.Error($"Error during getting icon for skin spin for benefit tooltip", e);
            }
        }

        /// <summary>
        /// Sku box layout. It uses the large icon size, with the box type as the variant id, and
        /// logs any failure instead of letting it escape the async void method.
        /// </summary>
        public async void Visit(SkuBoxBenefitIconState state)
        {
            try
            {
                // Continues only when the box model is transparent or its type is Unknown. A
                // non-transparent box of a known type returns without changing the tooltip.
                if (!state.SkuBoxInfo.BoxModel.Transparent &&
                    state.SkuBoxInfo.BoxModel.Type != SkuBoxTypeEnum.Unknown)
                {
                    return;
                }

                var icon = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.SkuBox,
                    (int)state.SkuBoxInfo.BoxModel.Type, BenefitIconUiControlSize.Large);

                if (_iconHolder.IsDisposed)
                {
                    icon.Dispose();
                    return;
                }

                // Switched only after the icon loads and the holder is still alive, so a failed
                // load leaves the previous layout showing.
                TooltipContentStates_SkinSpinSkuBox();
                _iconHolder.AddChild(icon);
            }
            catch (Exception e)
            {
                Log.Error($"Error during getting icon for sku box for benefit tooltip", e);
            }
        }

        /// <summary>
        /// Golden wheel layout carries no text. Only the icon and the layout change.
        /// </summary>
        public async void Visit(GoldenWheelBenefitIconState state)
        {
            var icon = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.GoldenWheel, 0);

            if (_iconHolder.IsDisposed)
            {
                icon?.Dispose();
                return;
            }

            _tooltipContentStates.PostStateMachineEvent(States.GoldenWheelBonus);
            _iconHolder.AddChild(icon);
        }

        /// <summary>
        /// Game pass layout. A GameId equal to "QUEST", in any letter case, selects the GamePass
        /// layout with a name and duration. Every other id selects the SweetPass layout with a
        /// fixed name and no duration.
        /// </summary>
        public async void Visit(GamePassBenefitIconState state)
        {
            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(state.BenefitIconType, 0);

            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }

            if (state.GameId.ToUpper() == "QUEST")
            {
                _tooltipContentStates.PostStateMachineEvent(States.GamePass);
                _gamePassName.TextRenderer.Text = "PRIME";
                var time = TimeSpan.FromMinutes(state.DurationMinutes);
                // Two days or more shows floored days. For example, 4,000 minutes is about 2.78
                // days and displays as "2 days".
                if (time.TotalDays >= 2)
                {
                    _gamePassTimeTxt.TextRenderer.Text = $"{Math.Floor(time.TotalDays)} days";
                }
                else if (time.TotalHours >= 1)
                {
                    // From one hour up to two days, the text shows floored hours. For example, 60
                    // minutes gives "1 hour" and 2,000 minutes (about 33.3 hours) gives "33
                    // hours".
                    _gamePassTimeTxt.TextRenderer.Text = time.TotalHours.IsDoubleEquals(1)
                        ? $"{Math.Floor(time.TotalHours)} hour"
                        : $"{Math.Floor(time.TotalHours)} hours";
                }
                else
                {
                    // Under an hour, the text shows the Minutes component of the TimeSpan. For
                    // example, 45 minutes gives "45 minutes".
                    _gamePassTimeTxt.TextRenderer.Text = $"{time.Minutes} minutes";
                }
            }
            else
            {
                _tooltipContentStates.PostStateMachineEvent(States.SweetPass);
                _sweetPassName.TextRenderer.Text = "SWEET";
            }

            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Snaps boosters layout. The booster amount goes into the shared _barCount node.
        /// </summary>
        public async void Visit(SnapsBoostersBenefitIconState state)
        {
            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.SnapsBoosters, 0);

            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }

            _tooltipContentStates.PostStateMachineEvent(States.SnapsBoosters);
            _barCount.TextRenderer.Text = state.BoostersAmount.ToString();
            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Tokens layout. Disposal is checked only before the await, and the amount goes into the
        /// shared _barCount node.
        /// </summary>
        public async void Visit(TokensBenefitIconState state)
        {
            if (_iconHolder.IsDisposed)
            {
                return;
            }

            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.Tokens, 0);

            _tooltipContentStates.PostStateMachineEvent(States.Tokens);
            _barCount.TextRenderer.Text = state.Amount.ToString();
            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Reel travelers booster layout. The duration arrives in milliseconds, and the unit is
        /// picked from its hour total.
        /// </summary>
        public async void Visit(ReelTravelersBoosterBenefitIconState state)
        {
            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.ReelTravelersBooster, 0);

            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }

            _tooltipContentStates.PostStateMachineEvent(States.ReelTravelersBooster);

            var time = TimeSpan.FromMilliseconds(state.Duration);
            // Exactly one hour shows as "1 hour". Below two hours, anything else is shown in
            // minutes: 30 minutes gives "30 minutes" and 90 minutes gives "90 minutes". Two hours
            // or more shows hours, so 150 minutes gives "2.5 hours".
            if (time.TotalHours == 1)
            {
                _speedBoosterTxt.TextRenderer.Text = $"{Math.Round(time.TotalHours, 2)} hour";
            }
            else if (time.TotalHours < 2)
            {
                _speedBoosterTxt.TextRenderer.Text = $"{Math.Round(time.TotalMinutes, 2)} minutes";
            }
            else
            {
                _speedBoosterTxt.TextRenderer.Text = $"{Math.Round(time.TotalHours, 2)} hours";
            }

            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Lucky item layout. The free attempts count goes into _amountTxt, a node the progressive
        /// chest layout also uses.
        /// </summary>
        public async void Visit(LuckyItemBenefitIconState state)
        {
            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.AlbumLuckyItem, 0);

            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }

            _tooltipContentStates.PostStateMachineEvent(States.LuckyItem);
            _amountTxt.TextRenderer.Text = state.FreeAttempts.ToString();
            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Progressive chest layout. Its only text change is clearing the shared amount node.
        /// </summary>
        public async void Visit(ProgressiveChestBenefitIconState state)
        {
            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.ProgressiveChest, 0);

            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }

            _tooltipContentStates.PostStateMachineEvent(States.ProgressiveChest);
            // Clearing the node removes any count written there earlier, for example by the lucky
            // item overload.
            _amountTxt.TextRenderer.Text = string.Empty;
            _iconHolder.AddChild(benefitIconUiControl);
        }
        /// <summary>
        /// Base game sku reuses the machine features layout and its title and text nodes. The icon
        /// is initialised with the benefit info when it is a BaseGameSkuBenefitIconUiControl.
        /// </summary>
        public async void Visit(BaseGameSkuBenefitIconState state)
        {
            var benefitIconUiControl = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.BaseGameSku, 0);
            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }

            if (benefitIconUiControl is BaseGameSkuBenefitIconUiControl baseGameSkuUiControl)
            {
                baseGameSkuUiControl.Init(state.BenefitInfo);
            }

            _tooltipContentStates.PostStateMachineEvent(States.MachineFeatures);
            _iconHolder.AddChild(benefitIconUiControl);
            
            if (state.BenefitInfo is BaseGameSkuBenefitInfo baseGameSkuBenefitInfo)
            {
                _machine_title.TextRenderer.Text = baseGameSkuBenefitInfo.MachineLabel.TooltipTitle;
                // SpinAmount is converted to a string before being passed in. It fills the {0} of
                // the label's TooltipText template.
                _machine_text.TextRenderer.Text = string.Format(baseGameSkuBenefitInfo.MachineLabel.TooltipText, baseGameSkuBenefitInfo.SpinAmount.ToString());
            }
        }
        /// <summary>
        /// Scratch card layout. The icon is attached first and then initialised with the
        /// custom-icon flag and the holder callback from the state.
        /// </summary>
        public async void Visit(ScratchCardBenefitIconState state)
        {
            var benefitIconUiControl = await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.ScratchCard, 0);
            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }

            _tooltipContentStates.PostStateMachineEvent(States.WinnerCard);
            _iconHolder.AddChild(benefitIconUiControl);
            if (benefitIconUiControl is ScratchCardBenefitIconUiControl scratchCardBenefitIconUiControl)
            {
                scratchCardBenefitIconUiControl.Init(state.ShouldShowCustomIcon, state.SetIconToHolder);
            }
            // Both the description and the title are replaced only when the description is
            // non-empty. Otherwise both keep their current text, even if a title is present.
            if (!state.IconDescription.IsNullOrEmpty())
            {
                _winnerCardDescription.TextRenderer.Text = state.IconDescription;
                _winnerCardName.TextRenderer.Text = state.IconTitle;
            }
        }

        /// <summary>
        /// Pet bar extender layout. It uses the same duration rules as the game pass, but starts
        /// from a TimeSpan rather than minutes.
        /// </summary>
        public async void Visit(PetExtraTimeBenefitIconState state)
        {
            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(state.BenefitIconType, 0);
            if (_iconHolder.IsDisposed)
            {
                benefitIconUiControl?.Dispose();
                return;
            }

            _tooltipContentStates.PostStateMachineEvent(States.PetBarExtender);
            var time = state.Duration;
            // Two days or more shows floored days. For example, 50 hours gives "2 days".
            if (time.TotalDays >= 2)
            {
                _petExtraTimeDurationText.TextRenderer.Text = $"{Math.Floor(time.TotalDays)} days";
            }
            else if (time.TotalHours >= 1)
            {
                // From one hour up to two days, the text shows floored hours. For example, exactly
                // 60 minutes gives "1 hour" and 30 hours gives "30 hours".
                _petExtraTimeDurationText.TextRenderer.Text = time.TotalHours.IsDoubleEquals(1)
                    ? $"{Math.Floor(time.TotalHours)} hour"
                    : $"{Math.Floor(time.TotalHours)} hours";
            }
            else
            {
                // Under an hour, the text shows only the Minutes component. For example, 20
                // minutes gives "20 minutes".
                _petExtraTimeDurationText.TextRenderer.Text = $"{time.Minutes} minutes";
            }

            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Std tiles layout. It checks disposal only before the await and writes no text.
        /// </summary>
        public async void Visit(StdTilesBenefitIconState state)
        {
            if (_iconHolder.IsDisposed)
            {
                return;
            }

            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.StdTiles, 0);

            _tooltipContentStates.PostStateMachineEvent(States.Std);
            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Coin dozer chips layout. It checks disposal only before the await and writes no text.
        /// </summary>
        public async void Visit(CoinDozerChipsBenefitIconState state)
        {
            if (_iconHolder.IsDisposed)
            {
                return;
            }

            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.CoinDozerChips, 0);

            _tooltipContentStates.PostStateMachineEvent(States.Chips);
            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Slot factory crates layout. It checks disposal only before the await and writes no text.
        /// </summary>
        public async void Visit(SlotFactoryCratesBenefitIconState state)
        {
            if (_iconHolder.IsDisposed)
            {
                return;
            }

            var benefitIconUiControl =
                await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.SlotFactoryCrates, 0);

            _tooltipContentStates.PostStateMachineEvent(States.Crate);
            _iconHolder.AddChild(benefitIconUiControl);
        }

        /// <summary>
        /// Gems layout. A failure while loading the icon is logged and never reaches the caller.
        /// </summary>
        public async void Visit(GemsBenefitIconState state)
        {
            try
            {
                if (_iconHolder.IsDisposed)
                {
                    return;
                }

                var benefitIconUiControl =
                    await _benefitIconsUiControlFactory.GetBenefitIconUiControl(BenefitIconType.Gems, 0);

                _tooltipContentStates.PostStateMachineEvent(States.Gems);
                _iconHolder.AddChild(benefitIconUiControl);
            }
            catch (Exception e)
            {
                Log.Error("An error occurred while getting gems benefit icon for tooltip.", e);
            }
        }
        
        /// <summary>
        /// Names of the events sent to the tooltipContentStates and rarity state machines. Each
        /// value must match an event name in the scene's state machine, including its letter case,
        /// which varies here ("Crate", "Gems").
        /// </summary>
        public static class States
        {
            public const string Chest = "chest";
            public const string StatusPoints = "status_points";
            public const string HyperPower = "hyperPower";
            public const string Ticket = "ticket";
            public const string Boostmode = "boostmode";
            public const string TimeUnit1 = "timeUnit1";
            public const string TimeUnit2 = "timeUnit2";
            public const string ExtraPick = "extraPick";
            public const string SkipMissionCard = "skipMissionCard";
            public const string ExtraKey = "extraKey";
            public const string JokerChest = "jokerChest";
            public const string GoldJokerChest = "goldJokerChest";
            public const string StampCard = "stampCard";            
            public const string Box = "box";
            public const string ExtraWheel = "extraWheel";
            public const string Bar = "bar";
            public const string ExtraWater = "extraWater";
            public const string TreatPoints = "treatPoints";
            public const string ExtraMail = "extraMail";
            public const string PetProgressBoost = "petProgressBoost";
            public const string ExtraBombs = "extraBombs";
            public const string MegaBombs = "megaBombs";
            public const string MachineFeatures = "machineFeatures";
            public const string PromotionWheel = "promotionWheel";
            public const string CraftingJokerBox = "CraftingJokerBox";
            public const string ExpressSuperBonus  = "ExpressSuperBonus";
            public const string ExternalBonusGame = "ExternalBonusGame";
            public const string DigitDash = "digitDash";
            public const string PetAccessory = "petAccessory";
            public const string WashMe = "washMe";
            public const string ScapeBox = "scapeBox";
            public const string SwapPass = "swapPass";
            public const string GoldenWheelBonus = "goldenWheelBonus";
            public const string GamePass = "gamePass";
            public const string SweetPass = "sweetPass";
            public const string SnapsBoosters = "snapsBoosters";
            public const string ReelTravelersBooster = "reelTravelersBooster";
            public const string LuckyItem = "luckyItem";
            public const string LegionsFlag = "legionsFlag";
            public const string SkinSpin = "skinSpin";
            public const string SkinSpinSkuBox = "skinSpinSkuBox";
            public const string CraftingPointsBooster = " craftingPointsBooster";
            public const string Tokens = "tokens";
            public const string ProgressiveChest = "progressiveChest";
            public const string PetBarExtender = "petBarExtender";
            public const string Std = "std";
            public const string Chips = "chips";
            public const string WinnerCard = "winnerCard";
            public const string Goldies = "goldies";
            public const string BoostedGoldies = "boostedGoldies";
            public const string Crate = "Crate";
            public const string Gems = "Gems";
            
            /// <summary>
            /// Rarity event names. They follow the same "{rareness}_rarity" pattern the crafting
            /// box overload builds at runtime.
            /// </summary>
            public const string N1Rarity = "1_rarity";
            public const string N2Rarity = "2_rarity";
            public const string N3Rarity = "3_rarity";
            public const string N4Rarity = "4_rarity";
            public const string N5Rarity = "5_rarity";
        }

        #region State

        /// <summary>
        /// Root under which InitializeComponents finds every other node. Its state machine decides
        /// which benefit layout is visible.
        /// </summary>
        protected ControlNode _tooltipContentStates;

        /// <summary>
        /// Each helper sends one States name through StateMachine.SendEvent. Most Visit overloads
        /// instead call PostStateMachineEvent on the node with the same names, while the chest,
        /// box, external bonus game, scapes box, goldies, skin spin and sku box overloads use these
        /// helpers.
        /// </summary>
        public void TooltipContentStates_Chest()           {  _tooltipContentStates.StateMachine.SendEvent( States.Chest);}
        public void TooltipContentStates_StatusPoints()    {  _tooltipContentStates.StateMachine.SendEvent( States.StatusPoints);}
        public void TooltipContentStates_HyperPower()      {  _tooltipContentStates.StateMachine.SendEvent( States.HyperPower);}
        public void TooltipContentStates_Ticket()          {  _tooltipContentStates.StateMachine.SendEvent( States.Ticket);}
        public void TooltipContentStates_Boostmode()       {  _tooltipContentStates.StateMachine.SendEvent( States.Boostmode);}
        public void TooltipContentStates_TimeUnit1()       {  _tooltipContentStates.StateMachine.SendEvent( States.TimeUnit1);}
        public void TooltipContentStates_TimeUnit2()       {  _tooltipContentStates.StateMachine.SendEvent( States.TimeUnit2);}
        public void TooltipContentStates_ExtraPick()       {  _tooltipContentStates.StateMachine.SendEvent( States.ExtraPick);}
        public void TooltipContentStates_SkipMissionCard() {  _tooltipContentStates.StateMachine.SendEvent( States.SkipMissionCard);}
        public void TooltipContentStates_ExtraKey()        {  _tooltipContentStates.StateMachine.SendEvent( States.ExtraKey);}
        public void TooltipContentStates_JokerChest()      {  _tooltipContentStates.StateMachine.SendEvent( States.JokerChest);}
        public void TooltipContentStates_GoldJokerChest()  {  _tooltipContentStates.StateMachine.SendEvent( States.GoldJokerChest);}
        public void TooltipContentStates_StampCard()       {  _tooltipContentStates.StateMachine.SendEvent( States.StampCard);}
        public void TooltipContentStates_Box()             {  _tooltipContentStates.StateMachine.SendEvent( States.Box);}
        public void TooltipContentStates_ExtraWheel()      {  _tooltipContentStates.StateMachine.SendEvent( States.ExtraWheel);}
        public void TooltipContentStates_Bar()             {  _tooltipContentStates.StateMachine.SendEvent( States.Bar);}
        public void TooltipContentStates_ExtraWater()      {  _tooltipContentStates.StateMachine.SendEvent( States.ExtraWater);}
        public void TooltipContentStates_TreatPoints()     {  _tooltipContentStates.StateMachine.SendEvent( States.TreatPoints);}
        public void TooltipContentStates_ExtraMail()       {  _tooltipContentStates.StateMachine.SendEvent( States.ExtraMail);}
        public void TooltipContentStates_PetProgressBoost(){  _tooltipContentStates.StateMachine.SendEvent( States.PetProgressBoost);}
        public void TooltipContentStates_ExtraBombs()      {  _tooltipContentStates.StateMachine.SendEvent( States.ExtraBombs);}
        public void TooltipContentStates_MegaBombs()       {  _tooltipContentStates.StateMachine.SendEvent( States.MegaBombs);}
        public void TooltipContentStates_MachineFeatures() {  _tooltipContentStates.StateMachine.SendEvent( States.MachineFeatures);}
        public void TooltipContentStates_PromotionWheel()  {  _tooltipContentStates.StateMachine.SendEvent( States.PromotionWheel);}
        public void TooltipContentStates_CraftingJokerBox() { _tooltipContentStates.StateMachine.SendEvent(States.CraftingJokerBox);}
        public void TooltipContentStates_ExpressSuperBonus() { _tooltipContentStates.StateMachine.SendEvent(States.ExpressSuperBonus); }
        public void TooltipContentStates_ExternalBonusGame() { _tooltipContentStates.StateMachine.SendEvent(States.ExternalBonusGame); }
        public void TooltipContentStates_DigitDash()       {  _tooltipContentStates.StateMachine.SendEvent( States.DigitDash);}
        public void TooltipContentStates_PetAccessory()    {  _tooltipContentStates.StateMachine.SendEvent( States.PetAccessory);}
        public void TooltipContentStates_WashMe()          {  _tooltipContentStates.StateMachine.SendEvent( States.WashMe);}
        public void TooltipContentStates_ScapeBox()        {  _tooltipContentStates.StateMachine.SendEvent( States.ScapeBox);}
        public void TooltipContentStates_SwapPass()        {  _tooltipContentStates.StateMachine.SendEvent( States.SwapPass);}
        public void TooltipContentStates_GoldenWheelBonus() { _tooltipContentStates.StateMachine.SendEvent( States.GoldenWheelBonus);}
        public void TooltipContentStates_GamePass()        {  _tooltipContentStates.StateMachine.SendEvent( States.GamePass);}
        public void TooltipContentStates_SweetPass()       {  _tooltipContentStates.StateMachine.SendEvent( States.SweetPass);}
        public void TooltipContentStates_SnapsBoosters()   {  _tooltipContentStates.StateMachine.SendEvent( States.SnapsBoosters);}
        public void TooltipContentStates_ReelTravelersBooster() {  _tooltipContentStates.StateMachine.SendEvent( States.ReelTravelersBooster);}
        public void TooltipContentStates_LuckyItem()       {  _tooltipContentStates.StateMachine.SendEvent( States.LuckyItem);}
        public void TooltipContentStates_LegionsFlag()     {  _tooltipContentStates.StateMachine.SendEvent( States.LegionsFlag);}
        public void TooltipContentStates_SkinSpin()        {  _tooltipContentStates.StateMachine.SendEvent( States.SkinSpin);}
        public void TooltipContentStates_SkinSpinSkuBox()  {  _tooltipContentStates.StateMachine.SendEvent( States.SkinSpinSkuBox);}
        public void TooltipContentStates_CraftingPointsBooster()  {  _tooltipContentStates.StateMachine.SendEvent( States.CraftingPointsBooster);}
        public void TooltipContentStates_Tokens()  {  _tooltipContentStates.StateMachine.SendEvent( States.Tokens);}
        public void TooltipContentStates_ProgressiveChest()  {  _tooltipContentStates.StateMachine.SendEvent( States.ProgressiveChest);}
        public void TooltipContentStates_PetBarExtender()  {  _tooltipContentStates.StateMachine.SendEvent( States.PetBarExtender);}
        public void TooltipContentStates_Std()     {  _tooltipContentStates.StateMachine.SendEvent( States.Std);}
        public void TooltipContentStates_Chips()     {  _tooltipContentStates.StateMachine.SendEvent( States.Chips);}
        public void TooltipContentStates_WinnerCard()     {  _tooltipContentStates.StateMachine.SendEvent( States.WinnerCard);}
        public void TooltipContentStates_Goldies()     {  _tooltipContentStates.StateMachine.SendEvent( States.Goldies);}
        public void TooltipContentStates_BoostedGoldies()     {  _tooltipContentStates.StateMachine.SendEvent( States.BoostedGoldies);}
        public void TooltipContentStates_Crate()     {  _tooltipContentStates.StateMachine.SendEvent( States.Crate);}
        public void TooltipContentStates_Gems()     {  _tooltipContentStates.StateMachine.SendEvent( States.Gems);}
        #endregion

        #region Rarety

        /// <summary>
        /// Each helper sends one rarity name to the rarity node's state machine.
        /// </summary>
        public void Rarity_1Rarity()  {  _rarity.StateMachine.SendEvent(States.N1Rarity);}
        public void Rarity_2Rarity()  {  _rarity.StateMachine.SendEvent(States.N2Rarity);}
        public void Rarity_3Rarity()  {  _rarity.StateMachine.SendEvent(States.N3Rarity);}
        public void Rarity_4Rarity()  {  _rarity.StateMachine.SendEvent(States.N4Rarity);}
        public void Rarity_5Rarity()  {  _rarity.StateMachine.SendEvent(States.N5Rarity);}

        #endregion
        
        #region Contents

        /// <summary>
        /// Multi-line node that receives the formatted chest description.
        /// </summary>
        protected MultilineBitmapTextNode _itemText;
        /// <summary>
        /// Parent for the loaded icon. Its IsDisposed flag is the signal the Visit overloads check
        /// to tell whether the tooltip still exists after an await.
        /// </summary>
        protected ContainerNode _iconHolder;
        /// <summary>
        /// Written by both the collectible chest and the external bonus game overloads.
        /// </summary>
        protected BitmapTextNode _chestName;
        protected BitmapTextNode _daysTxt;
        protected BitmapTextNode _levelTxt;
        protected BitmapTextNode _rewardTxt;
        protected BitmapTextNode _hoursTxt;
        protected BitmapTextNode _statusTxt;
        protected BitmapTextNode _count;
        /// <summary>
        /// Shared node: the crafting box overload formats its template, and the new extra picks
        /// overload writes water, mail and wheel counts into it.
        /// </summary>
        protected BitmapTextNode _totalCount;
        protected BitmapTextNode _boostDurationTxt;
        protected BitmapTextNode _extraPickTotalCount;
        protected BitmapTextNode _extraKeyTotalCount;
        /// <summary>
        /// State machine node for the rarity indicator. The crafting box overload and the Rarity_*
        /// helpers drive it.
        /// </summary>
        protected ControlNode _rarity;
        protected BitmapTextNode _boxName;
        /// <summary>
        /// Shared count node for treat points, snaps boosters and tokens.
        /// </summary>
        protected BitmapTextNode _barCount;
        protected BitmapTextNode _treat_booster;
        /// <summary>
        /// Together with the title node, it is filled by the machine feature, promotion wheel and
        /// base game sku overloads.
        /// </summary>
        protected MultilineBitmapTextNode _machine_text;
        protected BitmapTextNode _machine_title;
        /// <summary>
        /// Written by the crafting joker box overload and, as its second string, by the external
        /// bonus game overload.
        /// </summary>
        protected BitmapTextNode _pick_amount;
        /// <summary>
        /// Written by the express super bonus overload and, as its third string, by the external
        /// bonus game overload.
        /// </summary>
        protected BitmapTextNode _expressDurationTxt;
        protected BitmapTextNode _digitDashTimeTxt;
        protected BitmapTextNode _accessoryName;
        protected BitmapTextNode _washMeTimeTxt;
        protected BitmapTextNode _scapesBoxMinLeavesAmount;
        protected BitmapTextNode _swapPassTotalCount;
        protected BitmapTextNode _gamePassTimeTxt;
        protected BitmapTextNode _gamePassName;
        protected BitmapTextNode _sweetPassName;
        protected BitmapTextNode _speedBoosterTxt;
        /// <summary>
        /// Shared by the lucky item overload and the progressive chest overload, which clears it.
        /// </summary>
        protected BitmapTextNode _amountTxt;
        protected BitmapTextNode _craftingPointsBoosterDishes;
        protected BitmapTextNode _craftingPointsBoosterHours;
        protected BitmapTextNode _boosterName;
        protected BitmapTextNode _tokensName;
        protected BitmapTextNode _petExtraTimeDurationText;
        protected BitmapTextNode _stdDescription;
        protected BitmapTextNode _stdName;
        protected MultilineBitmapTextNode _chipDescription;
        protected BitmapTextNode _chipName;
        protected MultilineBitmapTextNode _winnerCardDescription;
        protected BitmapTextNode _winnerCardName;
        protected BitmapTextNode _descriptionLine2;
        protected BitmapTextNode _descriptionLine1;
        protected BitmapTextNode _title;
        protected MultilineBitmapTextNode _gemsDescription;
        protected BitmapTextNode _gemsName;
        
        /// <summary>
        /// Looks up tooltipContentStates in the scene object first, then finds every other node
        /// inside it by id. The base implementation runs only after all fields are assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Every later lookup goes through this node, so it must be found first.
            _tooltipContentStates = _sceneObject.FindById<ControlNode>( "tooltipContentStates");
            _itemText = _tooltipContentStates.FindById<MultilineBitmapTextNode>( "itemText");
            _iconHolder =  _tooltipContentStates.FindById<ContainerNode>("iconHolder");
            _chestName =  _tooltipContentStates.FindById<BitmapTextNode>("chestName");
            _daysTxt =  _tooltipContentStates.FindById<BitmapTextNode>("daysTxt");
            _levelTxt =  _tooltipContentStates.FindById<BitmapTextNode>("levelTxt");
            _rewardTxt =  _tooltipContentStates.FindById<BitmapTextNode>("rewardTxt");
            _hoursTxt =  _tooltipContentStates.FindById<BitmapTextNode>("hoursTxt");
            _statusTxt =  _tooltipContentStates.FindById<BitmapTextNode>("statusTxt");
            _count =  _tooltipContentStates.FindById<BitmapTextNode>("count");
            _totalCount = _tooltipContentStates.FindById<BitmapTextNode>("totalCount");
            _boostDurationTxt =  _tooltipContentStates.FindById<BitmapTextNode>("boostDurationTxt");
            _extraPickTotalCount =  _tooltipContentStates.FindById<BitmapTextNode>("extraPickTotalCount");
            _extraKeyTotalCount =  _tooltipContentStates.FindById<BitmapTextNode>("extraKeyTotalCount");
            _rarity =  _tooltipContentStates.FindById<ControlNode>("rarity");
            _boxName =  _tooltipContentStates.FindById<BitmapTextNode>("boxName");
            _barCount =  _tooltipContentStates.FindById<BitmapTextNode>("barCount");
            _treat_booster =  _tooltipContentStates.FindById<BitmapTextNode>("treat_booster");
            _machine_text = _tooltipContentStates.FindById<MultilineBitmapTextNode>("machine_text");
            _machine_title =  _tooltipContentStates.FindById<BitmapTextNode>("machine_title");
            _pick_amount =  _tooltipContentStates.FindById<BitmapTextNode>("pick_amount");
            _expressDurationTxt =  _tooltipContentStates.FindById<BitmapTextNode>("expressDurationTxt");
            _digitDashTimeTxt =  _tooltipContentStates.FindById<BitmapTextNode>("digitDashTimeTxt");
            _accessoryName =  _tooltipContentStates.FindById<BitmapTextNode>("accessoryName");
            _washMeTimeTxt =  _tooltipContentStates.FindById<BitmapTextNode>("washMeTimeTxt");
            _scapesBoxMinLeavesAmount =  _tooltipContentStates.FindById<BitmapTextNode>("scapesBoxMinLeavesAmount");
            _swapPassTotalCount =  _tooltipContentStates.FindById<BitmapTextNode>("swapPassTotalCount");
            _gamePassTimeTxt =  _tooltipContentStates.FindById<BitmapTextNode>("gamePassTimeTxt");
            _gamePassName =  _tooltipContentStates.FindById<BitmapTextNode>("gamePassName");
            _sweetPassName =  _tooltipContentStates.FindById<BitmapTextNode>("sweetPassName");
            _speedBoosterTxt =  _tooltipContentStates.FindById<BitmapTextNode>("speedBoosterTxt");
            _amountTxt =  _tooltipContentStates.FindById<BitmapTextNode>("amountTxt");
            _craftingPointsBoosterDishes =  _tooltipContentStates.FindById<BitmapTextNode>("craftingPointsBoosterDishes");
            _craftingPointsBoosterHours =  _tooltipContentStates.FindById<BitmapTextNode>("craftingPointsBoosterHours");
            _boosterName =  _tooltipContentStates.FindById<BitmapTextNode>("boosterName");
            _tokensName =  _tooltipContentStates.FindById<BitmapTextNode>("tokensName");
            _petExtraTimeDurationText =  _tooltipContentStates.FindById<BitmapTextNode>("petExtraTimeDurationText");
            _stdDescription =  _tooltipContentStates.FindById<BitmapTextNode>("stdDescription");
            _stdName =  _tooltipContentStates.FindById<BitmapTextNode>("stdName");
            _chipDescription =  _tooltipContentStates.FindById<MultilineBitmapTextNode>("chipDescription");
            _chipName =  _tooltipContentStates.FindById<BitmapTextNode>("chipName");
            _winnerCardDescription =  _tooltipContentStates.FindById<MultilineBitmapTextNode>("winnerCardDescription");
            _winnerCardName =  _tooltipContentStates.FindById<BitmapTextNode>("winnerCardName");
            _descriptionLine2 =  _tooltipContentStates.FindById<BitmapTextNode>("descriptionLine2");
            _descriptionLine1 =  _tooltipContentStates.FindById<BitmapTextNode>("descriptionLine1");
            _title =  _tooltipContentStates.FindById<BitmapTextNode>("Title");
            _gemsDescription =  _tooltipContentStates.FindById<MultilineBitmapTextNode>("gemsDescription");
            _gemsName =  _tooltipContentStates.FindById<BitmapTextNode>("gemsName");
            // Runs after the lookups, so anything the base initialisation triggers already sees
            // the fields assigned.
            base.InitializeComponents();
        }

        #endregion

    }
}
