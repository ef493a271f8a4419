/*
 * Drives a single benefit icon on a payment page popup, built from the scene object named in the
 * SceneResource attribute. InitializeComponents looks up child nodes by id beneath the
 * "IconsStates" control and stores them in fields. After that, callers choose the visible variant
 * by sending a state-name event to that control's state machine, either directly through the
 * IconsStates_* methods or through SetIconState, SetXpIconState and SetExtraPicksIconState. They
 * also fill number labels and attach a child UiControl into the icon holder. Most Set*Icon methods
 * end by copying the icons container's size onto this control. The star, rarity and amount-bubble
 * sub-controls each have their own state machine, driven the same way.
 */
using ZALVETIA.Common.Model.Utils;
using ZALVETIA.Common.Utils;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;


namespace ZALVETIA.Common.UserInterface.Popups.Buy.Coins
{
    using Event = Monosyne.Events.Event;
    using ParamEvent = Monosyne.Events.ParamEvent;
    using Log = XLog.Log;

    [NotUniquePerMoment(18)]
    [SceneResource("Popups/PaymentPage/icon.object")]
    public class PaymentPageBenefitIconControl : UiControl
    {
        /// <summary>
        /// Event names sent to the node state machines. The string values, not the constant names,
        /// are what each machine receives, so changing a value changes which state is targeted.
        /// </summary>
        public static class States
        {
            /// <summary>
            /// Sent for BenefitIconType.Default and for any XP multiplier other than 3 or 4.
            /// </summary>
            public const string Empty = "empty";
            public const string EmptyChest = "emptyChest";
            public const string StatusPoints = "status_points";
            public const string HyperPower = "hyper_power";
            public const string Vault = "vault";
            public const string Chest = "chest";
            public const string TripleXp = "triple_xp";
            public const string QuadXp = "quad_xp";
            public const string DoubleFriendsGift = "double_friends_gift ";
            public const string MegaBonus = "mega_bonus";
            public const string TicketsEmpty = "tickets_empty";
            public const string Ticket = "ticket";
            public const string ExtraPicks = "extra_picks";
            public const string SkipMissionCard = "skip_mission_card";
            public const string LuckyScratch = "lucky_scratch";
            public const string ExtraKeys = "extra_keys";
            public const string JokerChest = "jokerChest";
            public const string StampCard = "stamp_card";
            public const string GoldJokerChest = "goldJokerChest";
            public const string Box = "box";
            public const string Bar = "bar";
            public const string Extra = "extra";
            public const string TreatPoints = "treatPoints";
            public const string CraftingJokerBox = "CraftingJokerBox ";
            public const string ExpressSuperBonus = "ExpressSuperBonus";
            public const string ExternalBonusGame = "ExternalBonusGame";
            public const string WashMe = "washMe";
            public const string ScapeBox = "scapeBox";
            public const string GoldenWheel = "goldenWheel";
            public const string SnapsBoosters = "snapsBoosters";
            public const string LuckyItemBoosters = "luckyItemBoosters";
            public const string BoosterCraftPoints = "boosterCraftPoints";
            public const string Tokens = "tokens";
            /// <summary>
            /// Sent by SetStdTilesIconState before it writes the shared booster-point label.
            /// </summary>
            public const string Std = "std";
            /// <summary>
            /// Shared by the star and rarity machines through StatesTxt1_Default and
            /// StatesTxtBox_Default.
            /// </summary>
            public const string Default = "default";

            /// <summary>
            /// These values have the same form as the names SetChestIcon builds from a rareness
            /// number, so rareness 3 produces "3stars", which equals N3stars.
            /// </summary>
            public const string N1stars = "1stars";
            public const string N2stars = "2stars";
            public const string N3stars = "3stars";
            public const string N4stars = "4stars";
            public const string N5stars = "5stars";
            /// <summary>
            /// These values have the same form as the names SetCraftBoxIcon builds, so rarity 2
            /// produces "2rarity", which equals N2rarity.
            /// </summary>
            public const string N1rarity = "1rarity";
            public const string N2rarity = "2rarity";
            public const string N3rarity = "3rarity";
            public const string N4rarity = "4rarity";
            public const string N5rarity = "5rarity";

            /// <summary>
            /// Events for the amount-bubble state machine only, sent by the AmountBubbleStates_*
            /// methods.
            /// </summary>
            public const string Hide = "hide";
            public const string Little = "little";
            public const string Medium = "medium";
            public const string Long = "long";
        }

        /// <summary>
        /// The root sub-control whose state machine selects the icon variant. Every other node
        /// field is found beneath it, directly or through a child.
        /// </summary>
        protected ControlNode _iconsStates;
        protected ContainerNode _icons;
        /// <summary>
        /// Every setter that takes a UiControl adds it here. Nothing in this class removes earlier
        /// children, so each call adds one more.
        /// </summary>
        protected ContainerNode _iconHolder;
        protected BitmapTextNode _txt;
        /// <summary>
        /// Star state machine for chests. It also holds the _minValue label.
        /// </summary>
        protected ControlNode _statesTxt1;
        protected BitmapTextNode _ticketValueTxt;
        /// <summary>
        /// Container holding the _scapeBoxMinValue label.
        /// </summary>
        protected ContainerNode _purchaseTxt;
        protected BitmapTextNode _ticketAmount;
        protected BitmapTextNode _extraPicksAmount;
        protected BitmapTextNode _skipMissionCardAmount;
        protected BitmapTextNode _extraKeysAmount;
        /// <summary>
        /// Rarity state machine for craft boxes. It also holds the _minValueBox label.
        /// </summary>
        protected ControlNode _statesTxtBox;
        /// <summary>
        /// Bubble state machine whose label is _amountBubble. Both are handed together to
        /// UIUtils.SetTipCount.
        /// </summary>
        protected ControlNode _amountBubbleStates;
        protected BitmapTextNode _bar_txt;
        protected BitmapTextNode _treats_txt;
        protected BitmapTextNode _boosters_txt;
        /// <summary>
        /// One label shared by the std-tiles, crafting-points and tokens setters, so the last one
        /// called decides its text.
        /// </summary>
        protected BitmapTextNode _boosterPoint_txt;
        protected BitmapTextNode _minValue;
        protected BitmapTextNode _scapeBoxMinValue;
        protected BitmapTextNode _minValueBox;
        protected BitmapTextNode _amountBubble;
        
        #region Constructor

        /// <summary>
        /// Passes the root node to the UiControl base. Node fields are filled later, in the
        /// InitializeComponents override.
        /// </summary>
        public PaymentPageBenefitIconControl(AbstractNode rootNode) : base(rootNode)
        {            
        }

        #endregion
       
        /// <summary>
        /// Maps a benefit type to an icon-state event on the icons state machine. Some types share
        /// a state: two box kinds send "box", and ExtraFeatures and PromotionWheel both send
        /// "extra". It only switches the visual; labels and attached controls come from the
        /// Set*Icon methods.
        /// </summary>
        public void SetIconState(BenefitIconType iconType)
        {
            switch (iconType)
            {
                case BenefitIconType.LuckyScratch:
                    IconsStates_LuckyScratch();
                    break;
                
                case BenefitIconType.Chest:
                    IconsStates_Chest();
                    break;
                
                case BenefitIconType.Vault:
                    IconsStates_Vault();
                    break;
                
                case BenefitIconType.HyperPower:
                    IconsStates_HyperPower();
                    break;
                
                case BenefitIconType.StatusPoints:
                    IconsStates_StatusPoints();
                    break;
                
                case BenefitIconType.Default:
                    IconsStates_Empty();
                    break;
                
                case BenefitIconType.DefaultChest:
                    IconsStates_EmptyChest();
                    break;
                
                case BenefitIconType.MegaBonus:
                    IconsStates_MegaBonus();
                    break;
                
                case BenefitIconType.DoubleCoinsGift:
                    IconsStates_DoubleFriendsGift();
                    break;
                
                case BenefitIconType.JokerChest:
                    IconsStates_JokerChest();
                    break;
                
                case BenefitIconType.GoldenJokerChest:
                    IconsStates_GoldJokerChest();
                    break;
                
                case BenefitIconType.StampCard:
                    IconsStates_StampCard();
                    break;
                
                // DefaultBox and CraftingBox fall through to the same box state.
                case BenefitIconType.DefaultBox:
                case BenefitIconType.CraftingBox:
                    IconsStates_Box();
                    break;

                case BenefitIconType.ExtraFeatures:
                    IconsStates_Extra();
                    break;

                case BenefitIconType.CraftingJokerBox:
                    IconsStates_CraftingJokerBox();
                    break;
                // PromotionWheel reuses the "extra" state rather than a state of its own.
                case BenefitIconType.PromotionWheel:
                    IconsStates_Extra();
                    break;
                
                case BenefitIconType.ExpressSuperBonus:
                    IconsStates_ExpressSuperBonus();
                    break;
                
                case BenefitIconType.ExternalBonusGame:
                    IconsStates_ExternalBonusGame();
                    break;

                case BenefitIconType.PetWashMe:
                    IconsStates_WashMe();
                    break;

                case BenefitIconType.PalaceScapesBox:
                    IconsStates_ScapeBox();
                    break;

                case BenefitIconType.GoldenWheel:
                    IconsStates_GoldenWheel();
                    break;

                case BenefitIconType.AlbumLuckyItem:
                    IconsStates_LuckyItemBoosters();
                    break;
                
                // These types, and any enum value not listed in this switch, send no event, so the
                // icons state machine keeps whatever state it was in before.
                case BenefitIconType.ExtraPicks:
                case BenefitIconType.Bundles:
                case BenefitIconType.SwapPass:
                case BenefitIconType.PetAccessory:
                case BenefitIconType.Coins:
                case BenefitIconType.Chests:
                case BenefitIconType.GamePassQuest:
                case BenefitIconType.GamePassPet:
                case BenefitIconType.XpMultiplier:
                case BenefitIconType.ExtraKeys:
                case BenefitIconType.BoostMode:
                case BenefitIconType.TreatPoints:
                case BenefitIconType.ProgressiveChest:
                    break;
            }
        }

        /// <summary>
        /// Only multipliers 3 and 4 have their own states. For example, 2 or 5 falls to the default
        /// branch and shows the empty state.
        /// </summary>
        public void SetXpIconState(int multiplier)
        {
            switch (multiplier)
            {
                case 3:
                    IconsStates_TripleXp();
                    break;
                
                case 4:
                    IconsStates_QuadXp();
                    break;
                
                default:
                    IconsStates_Empty();
                    break;
            }            
        }

        /// <summary>
        /// Picks between two icon states. True sends the extra-keys state and false sends the
        /// extra-picks state; the amount labels are filled separately by SetExtraKeysIcon or
        /// SetExtraPicksIcon.
        /// </summary>
        public void SetExtraPicksIconState(bool isMazeEnabled)
        {
            if (isMazeEnabled)
            {
                IconsStates_ExtraKeys();
            }
            else
            {
                IconsStates_ExtraPicks();
            }
        }

        /// <summary>
        /// Writes minValue in comma-separated form into the label under _purchaseTxt, then attaches
        /// the control. It sends no state event and does not call SetRootSize, so the scape-box
        /// state has to be set by another call, such as SetIconState with PalaceScapesBox.
        /// </summary>
        public void SetScapesBoxBoxIcon(int minValue, UiControl benefitUiControl)
        {
            _scapeBoxMinValue.TextRenderer.Text = minValue.ToCommaSeparatedString();
            
            _iconHolder.AddChild(benefitUiControl);
        }

        /// <summary>
        /// Sends the bar state first, then writes the amount in short notation into the bar label.
        /// </summary>
        public void SetBarIconState(string type, long amount)
        {
            IconsStates_Bar();
            _bar_txt.TextRenderer.Text = amount.ToShortNotation();
        }
        
        /// <summary>
        /// Sends the treat-points state, then writes the amount in short notation into the treats
        /// label.
        /// </summary>
        public void SetTreatPointsIconState(long amount)
        {
            IconsStates_TreatPoints();
            _treats_txt.TextRenderer.Text = amount.ToShortNotation();
        }

        /// <summary>
        /// Sends the std state, then writes the short-notation amount into the shared booster-point
        /// label.
        /// </summary>
        public void SetStdTilesIconState(long amount)
        {
            IconsStates_Std();
            _boosterPoint_txt.TextRenderer.Text = amount.ToShortNotation();
        }

        /// <summary>
        /// Same label as the std and tokens setters, but the short-notation text is followed by the
        /// literal suffix " HRS".
        /// </summary>
        public void SetCraftingPointsBoosterIconState(double amount)
        {
            IconsStates_BoosterCraftPoints();
            _boosterPoint_txt.TextRenderer.Text = amount.ToShortNotation() + " HRS";
        }
        
        /// <summary>
        /// Sends the tokens state and writes the short-notation amount into the shared
        /// booster-point label, with no suffix.
        /// </summary>
        public void SetTokensIconState(double amount)
        {
            IconsStates_Tokens();
            _boosterPoint_txt.TextRenderer.Text = amount.ToShortNotation();
        }

        /// <summary>
        /// Copies the width and height of the icons container onto this control's own BoundingRect.
        /// The setters call it last, after attaching their child control.
        /// </summary>
        private void SetRootSize()
        {
            BoundingRect.Width = _icons.BoundingRect.Width;
            BoundingRect.Height = _icons.BoundingRect.Height;
        }

        /// <summary>
        /// Attaches a control with no label or state change, then resizes the root.
        /// </summary>
        public void SetCommonIcon(UiControl iconUiControl)
        {
            _iconHolder.AddChild(iconUiControl);
            SetRootSize();
        }
                
        /// <summary>
        /// Writes the item count as plain ToString with no separators, then sends a star event
        /// built from the rareness. For example, rareness 4 becomes "4stars". A rareness outside 1
        /// to 5, such as 0, gives a name ("0stars") that has no matching constant in States.
        /// </summary>
        public void SetChestIcon(int chestType, int chestRareness, int chestItemsCount, UiControl uiControl)
        {
            _minValue.TextRenderer.Text = chestItemsCount.ToString();
            _statesTxt1.StateMachine.SendEvent(new Monosyne.Events.ParamEvent<string>($"{chestRareness}stars"));
            _iconHolder.AddChild(uiControl);
            SetRootSize();
        }
        
        /// <summary>
        /// Writes the box item count, sends a rarity event built the same way as the chest stars
        /// (rarity 5 becomes "5rarity"), and passes the total count to UIUtils.SetTipCount together
        /// with the bubble state machine and its label. It then attaches the control and resizes.
        /// </summary>
        public void SetCraftBoxIcon(int boxRareness, int boxItemsCount, int boxItemsTotalCount, UiControl uiControl)
        {            
            _minValueBox.TextRenderer.Text = boxItemsCount.ToString();
            _statesTxtBox.StateMachine.SendEvent(new Monosyne.Events.ParamEvent<string>($"{boxRareness}rarity"));
            UIUtils.SetTipCount(_amountBubbleStates, _amountBubble, boxItemsTotalCount, true);
            _iconHolder.AddChild(uiControl);
            SetRootSize();
        }
        
        /// <summary>
        /// Writes the amount with plain ToString, attaches the control and resizes. It does not
        /// change the icon state.
        /// </summary>
        public void SetSkipMissionCardIcon(int amount, UiControl uiControl)
        {
            _skipMissionCardAmount.TextRenderer.Text = amount.ToString();
            _iconHolder.AddChild(uiControl);
            SetRootSize();
        }

        /// <summary>
        /// Prefixes "+ " to the comma-separated points before writing them to the main text label.
        /// </summary>
        public void SetStatusPointsIcon(int statusPoints, UiControl uiControl)
        {
            _txt.TextRenderer.Text = "+ " + statusPoints.ToCommaSeparatedString();
            _iconHolder.AddChild(uiControl);
            SetRootSize();
        }
        
        /// <summary>
        /// Two labels get different formats: the ticket count uses plain ToString, while the value
        /// uses short notation.
        /// </summary>
        public void SetTicketsPackageIcon(long amount, long value, UiControl uiControl)
        {
            _ticketAmount.TextRenderer.Text = amount.ToString();
            _ticketValueTxt.TextRenderer.Text = value.ToShortNotation();
            _iconHolder.AddChild(uiControl);
            SetRootSize();
        }
        
        /// <summary>
        /// Only multipliers 3 and 4 attach the control. Any other value attaches nothing, but the
        /// root is still resized.
        /// </summary>
        public void SetXpMultiplierIcon(int multiplier, UiControl uiControl)
        {
            switch (multiplier)
            {
                case 3:
                    _iconHolder.AddChild(uiControl);
                    break;
                
                case 4:
                    _iconHolder.AddChild(uiControl);
                    break;
            }
            
            SetRootSize();
        }
        
        /// <summary>
        /// Uses the comma-separated form, unlike the plain count in SetSkipMissionCardIcon.
        /// </summary>
        public void SetExtraPicksIcon(int amount, UiControl uiControl)
        {
            _extraPicksAmount.TextRenderer.Text = amount.ToCommaSeparatedString();
            _iconHolder.AddChild(uiControl);
            SetRootSize();
        }
        
        /// <summary>
        /// Same flow as SetExtraPicksIcon, but it writes to the extra-keys label.
        /// </summary>
        public void SetExtraKeysIcon(int amount, UiControl uiControl)
        {
            _extraKeysAmount.TextRenderer.Text = amount.ToCommaSeparatedString();
            _iconHolder.AddChild(uiControl);
            SetRootSize();
        }

        /// <summary>
        /// Sends the external-bonus-game state and attaches the control, without calling
        /// SetRootSize.
        /// </summary>
        public void SetExternalBonusGameIcon(UiControl uiControl)
        {
            IconsStates_ExternalBonusGame();
            _iconHolder.AddChild(uiControl);
        }
        
        #region Icon States
        
        /// <summary>
        /// Each method in this region sends one States constant to the icons state machine. They
        /// are public so callers can set a state directly instead of going through SetIconState.
        /// </summary>
        public void IconsStates_Empty()
        {
            _iconsStates.StateMachine.SendEvent(States.Empty);
        }

        public void IconsStates_EmptyChest()
        {
            _iconsStates.StateMachine.SendEvent(States.EmptyChest);
        }

        public void IconsStates_StatusPoints()
        {
            _iconsStates.StateMachine.SendEvent(States.StatusPoints);
        }

        public void IconsStates_HyperPower()
        {
            _iconsStates.StateMachine.SendEvent(States.HyperPower);
        }

        public void IconsStates_Vault()
        {
            _iconsStates.StateMachine.SendEvent(States.Vault);
        }

        public void IconsStates_Chest()
        {
            _iconsStates.StateMachine.SendEvent(States.Chest);
        }

        public void IconsStates_TripleXp()
        {
            _iconsStates.StateMachine.SendEvent(States.TripleXp);
        }

        public void IconsStates_QuadXp()
        {
            _iconsStates.StateMachine.SendEvent(States.QuadXp);
        }
        
        public void IconsStates_DoubleFriendsGift()
        {
            _iconsStates.StateMachine.SendEvent(States.DoubleFriendsGift);
        }
        
        public void IconsStates_MegaBonus()
        {
            _iconsStates.StateMachine.SendEvent(States.MegaBonus);
        }
        
        public void IconsStates_TicketsEmpty()
        {
            _iconsStates.StateMachine.SendEvent(States.TicketsEmpty);
        }

        public void IconsStates_Ticket()
        {
            _iconsStates.StateMachine.SendEvent(States.Ticket);
        }
        
        public void IconsStates_ExtraPicks()
        {
            _iconsStates.StateMachine.SendEvent(States.ExtraPicks);
        }
        
        public void IconsStates_SkipMissionCard()
        {
            _iconsStates.StateMachine.SendEvent(States.SkipMissionCard);
        }
        
        public void IconsStates_LuckyScratch()
        {
            _iconsStates.StateMachine.SendEvent(States.LuckyScratch);
        }
        
        public void IconsStates_ExtraKeys()
        {
            _iconsStates.StateMachine.SendEvent(States.ExtraKeys);
        }
        
        public void IconsStates_JokerChest()
        {
            _iconsStates.StateMachine.SendEvent(States.JokerChest);
        }
        
        public void IconsStates_StampCard()
        {
            _iconsStates.StateMachine.SendEvent(States.StampCard);
        }
        
        public void IconsStates_GoldJokerChest()
        {
            _iconsStates.StateMachine.SendEvent(States.GoldJokerChest);
        }
        
        public void IconsStates_Box()
        {
            _iconsStates.StateMachine.SendEvent(States.Box);
        }

        public void IconsStates_Bar()
        {
            _iconsStates.StateMachine.SendEvent(States.Bar);
        }

        public void IconsStates_Extra()
        {
            _iconsStates.StateMachine.SendEvent(States.Extra);
        }
        
        public void IconsStates_TreatPoints()
        {
            _iconsStates.StateMachine.SendEvent(States.TreatPoints);
        }

        public void IconsStates_CraftingJokerBox()
        {
            _iconsStates.StateMachine.SendEvent(States.CraftingJokerBox);
        }
        
        public void IconsStates_ExpressSuperBonus()
        {
            _iconsStates.StateMachine.SendEvent(States.ExpressSuperBonus);
        }
        
        public void IconsStates_ExternalBonusGame()
        {
            _iconsStates.StateMachine.SendEvent(States.ExternalBonusGame);
        }

        public void IconsStates_WashMe()
        {
            _iconsStates.StateMachine.SendEvent(States.WashMe);
        }

        public void IconsStates_ScapeBox()
        {
            _iconsStates.StateMachine.SendEvent(States.ScapeBox);
        }

        public void IconsStates_GoldenWheel()
        {
            _iconsStates.StateMachine.SendEvent(States.GoldenWheel);
        }
        
        public void IconsStates_SnapsBoosters()
        {
            _iconsStates.StateMachine.SendEvent(States.SnapsBoosters);
        }

        public void IconsStates_LuckyItemBoosters()
        {
            _iconsStates.StateMachine.SendEvent(States.LuckyItemBoosters);
        }

        public void IconsStates_BoosterCraftPoints()
        {
            _iconsStates.StateMachine.SendEvent(States.BoosterCraftPoints);
        }

        public void IconsStates_Tokens()
        {
            _iconsStates.StateMachine.SendEvent(States.Tokens);
        }

        public void IconsStates_Std()
        {
            _iconsStates.StateMachine.SendEvent(States.Std);
        }
        #endregion
        
        #region Icons Stars
        
        /// <summary>
        /// These drive the star sub-control with plain string events. SetChestIcon reaches the same
        /// names through a ParamEvent built from the rareness.
        /// </summary>
        public void StatesTxt1_Default()
        {
            _statesTxt1.StateMachine.SendEvent(States.Default);
        }

        public void StatesTxt1_1stars()
        {
            _statesTxt1.StateMachine.SendEvent(States.N1stars);
        }

        public void StatesTxt1_2stars()
        {
            _statesTxt1.StateMachine.SendEvent(States.N2stars);
        }

        public void StatesTxt1_3stars()
        {
            _statesTxt1.StateMachine.SendEvent(States.N3stars);
        }

        public void StatesTxt1_4stars()
        {
            _statesTxt1.StateMachine.SendEvent(States.N4stars);
        }

        public void StatesTxt1_5stars()
        {
            _statesTxt1.StateMachine.SendEvent(States.N5stars);
        }
        #endregion

        #region Icons Rarity
        
        /// <summary>
        /// These drive the rarity sub-control. SetCraftBoxIcon builds the same names from the
        /// rarity number.
        /// </summary>
        public void StatesTxtBox_Default()
        {
            _statesTxtBox.StateMachine.SendEvent(States.Default);
        }

        public void StatesTxtBox_1rarity()
        {
            _statesTxtBox.StateMachine.SendEvent(States.N1rarity);
        }

        public void StatesTxtBox_2rarity()
        {
            _statesTxtBox.StateMachine.SendEvent(States.N2rarity);
        }

        public void StatesTxtBox_3rarity()
        {
            _statesTxtBox.StateMachine.SendEvent(States.N3rarity);
        }

        public void StatesTxtBox_4rarity()
        {
            _statesTxtBox.StateMachine.SendEvent(States.N4rarity);
        }

        public void StatesTxtBox_5rarity()
        {
            _statesTxtBox.StateMachine.SendEvent(States.N5rarity);
        }
        #endregion
        
        #region Amount Bubble States
        /// <summary>
        /// These set the amount bubble directly; SetCraftBoxIcon instead hands the bubble to
        /// UIUtils.SetTipCount.
        /// </summary>
        public void AmountBubbleStates_Hide()
        {
            _amountBubbleStates.StateMachine.SendEvent(States.Hide);
        }

        public void AmountBubbleStates_Little()
        {
            _amountBubbleStates.StateMachine.SendEvent(States.Little);
        }

        public void AmountBubbleStates_Medium()
        {
            _amountBubbleStates.StateMachine.SendEvent(States.Medium);
        }

        public void AmountBubbleStates_Long()
        {
            _amountBubbleStates.StateMachine.SendEvent(States.Long);
        }
        #endregion
        
        /// <summary>
        /// Fills the node fields by id before base.InitializeComponents runs. Order matters: the
        /// icons state control is found first under the scene object, and the icons container is
        /// found under it. Most fields are then searched inside that container. Labels nested
        /// deeper, such as _minValue, _scapeBoxMinValue, _minValueBox and _amountBubble, are looked
        /// up only after their parent field is set. Every setter dereferences these fields, so none
        /// can run before this method.
        /// </summary>
        protected override void InitializeComponents()
        {
            _iconsStates = _sceneObject.FindById<ControlNode>("IconsStates");
            _icons = _iconsStates.FindById<ContainerNode>("icons");
            _iconHolder = _icons.FindById<ContainerNode>("iconHolder");
            _txt = _icons.FindById<BitmapTextNode>("txt");
            _statesTxt1 = _icons.FindById<ControlNode>("statesTxt1");
            _ticketValueTxt = _icons.FindById<BitmapTextNode>("ticketValueTxt");
            _purchaseTxt = _icons.FindById<ContainerNode>("purchaseTxt");
            _ticketAmount = _icons.FindById<BitmapTextNode>("ticketAmount");
            _extraPicksAmount = _icons.FindById<BitmapTextNode>("ExtraPicksAmount");
            _skipMissionCardAmount = _icons.FindById<BitmapTextNode>("skipMissionCardAmount");
            _extraKeysAmount = _icons.FindById<BitmapTextNode>("ExtraKeysAmount");
            _statesTxtBox = _icons.FindById<ControlNode>("statesTxtBox");
            _amountBubbleStates = _icons.FindById<ControlNode>("amountBubbleStates");
            _bar_txt = _icons.FindById<BitmapTextNode>("bar_txt");
            _treats_txt = _icons.FindById<BitmapTextNode>("treats_txt");
            _boosters_txt = _icons.FindById<BitmapTextNode>("boosters_txt");
            _boosterPoint_txt = _icons.FindById<BitmapTextNode>("boosterPoint_txt");
            _minValue = _statesTxt1.FindById<BitmapTextNode>("minValue");
            _scapeBoxMinValue = _purchaseTxt.FindById<BitmapTextNode>("scapeBoxMinValue");
            _minValueBox = _statesTxtBox.FindById<BitmapTextNode>("minValueBox");
            _amountBubble= _amountBubbleStates.FindById<BitmapTextNode>("amountBubble");
            base.InitializeComponents();
        }
    }
}
