/*
 * Drives a pet milestone reward popup whose layout comes from a scene object. InitializeComponents
 * looks up named nodes, and almost every visual change is a string from States sent to one of
 * those nodes' state machines. The central call is ConfigureStatesAndGetRewardContainers. It sorts
 * the default and sweet pass reward counts into a RewardType, decides whether the sweet pass
 * upgrade screen applies, sends the matching layout events, and returns a
 * PetMilestoneRewardContainerMap naming the placeholder nodes that should receive reward icons.
 * SetRewardIconsInPlaceholders fills those placeholders and records each pairing, so
 * ResetRewardIconHolders can detach them later; the other setters adjust buttons, ball counters,
 * bubble text, benefits and the pet name.
 */
using Slots.Common.Analytics.SessionTracking;
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Pet.Model;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using Monosyne.Ext;
using Monosyne.Fsm;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet.V2
{
    /// <summary>
    /// Popup bound to the scene resource named in the attribute; the Unit type argument carries no
    /// data. Fields are filled from the scene in InitializeComponents, and the tables built in the
    /// constructor turn reward counts into state events and placeholder lists.
    /// </summary>
    [SceneResource("PetCommon/RewardPopup/popupCongrats.object", AsyncStates.CompleteFinal)]
    public class PetMilestoneRewardV2Popup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Selects which placeholder set GetContainers returns. The three single-placeholder kinds
        /// ignore the count, while the three RewardContainer kinds index a per-count table.
        /// </summary>
        private enum ContainerType { BasicPlaceholder, SweetPassPlaceholder, SweetPassPlaceholder2, BasicRewardContainer, BasicCloneRewardContainer, SweetPassCloneRewardContainer }
        /// <summary>
        /// Produced by GetRewardType, where the first matching helper check wins and Unknown comes
        /// back only when none match. Unknown has no entry in _stateSetupDict or
        /// _containerSetupDict.
        /// </summary>
        private enum RewardType { OneDefaultReward, OneSweetPassReward, OneDefaultAndOneSweetPassReward,
                                  OnlyDefaultRewards, OnlySweetPassRewards, MoreThanOneDefaultOrSweetPassRewards, Unknown }
        /// <summary>
        /// Chooses which of the three per-count state tables SetStates reads.
        /// </summary>
        private enum StateType { Basic, BasicClone, SweetPassClone }

        /// <summary>
        /// Event names passed to StateMachine.SendEvent. A value is not tied to one node: Init,
        /// Hide, Up, Up2, Ball, NoBall and N1 to N3 go to several different state machines, so
        /// changing one string changes every node that receives it.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string Sweet = "sweet";
            public const string Hide = "hide";
            public const string Regular = "regular";
            public const string Up = "up";
            public const string Up2 = "up2";
            public const string Ball = "ball";
            public const string NoBall = "noBall";
            public const string Inactivate = "inactivate";
            public const string ActivateSweetPass = "activateSweetPass";
            public const string Activate = "activate";
            public const string Left = "left";
            public const string MoveToCenter = "moveToCenter";
            public const string Center = "center";
            public const string Lock = "lock";
            public const string Empty = "empty";
            public const string Two = "two";
            public const string One = "one";
            public const string OneSweet = "oneSweet";
            public const string TwoSweet = "twoSweet";
            public const string CustomReward = "customReward";
            public const string CustomRewardInit1 = "customRewardInit1";
            public const string CustomRewardInit2 = "customRewardInit2";
            public const string OneReward = "oneReward";
            public const string TwoRewards = "twoRewards";
            public const string Disabled = "disabled";
            public const string Enabled = "enabled";
            public const string RewardActivated = "rewardActivated";
            public const string CheckInbox = "checkInbox";
            /// <summary>
            /// Numeric events set how many reward slots a basic or clone group shows; the
            /// BasicRewardStates, BasicCloneStates and SweetPassCloneStates wrappers send them.
            /// </summary>
            public const string N1 = "1";
            public const string N2 = "2";
            public const string N3 = "3";
            public const string Upgrade = "upgrade";
            public const string Enjoy = "enjoy";
            public const string Hope = "hope";
            public const string Show = "show";
        }

        /// <summary>
        /// Raised by the collect button click handler attached in OnInitialize.
        /// </summary>
        public event Action CollectClicked;
        /// <summary>
        /// Raised by the upgrade button click handler attached in OnInitialize.
        /// </summary>
        public event Action UpgradeClicked;

        /// <summary>
        /// Scene nodes resolved by id in InitializeComponents. They stay null until then, so the
        /// setters and state wrappers depend on that method having run. Most are ControlNodes whose
        /// StateMachine receives the States events.
        /// </summary>
        protected ControlNode _animationStates;
        protected ControlNode _coinsAnimationHolder;
        protected RenderStatesNode _backgroundHolder;
        protected ControlNode _upgradeBtnStates;
        protected ControlNode _btnStates;
        protected RenderStatesNode _petCharacterHolder;
        protected ControlNode _awesomeContainerStates;
        protected ControlNode _rewardHolders;
        protected ControlNode _bubleStates;
        protected ContainerNode _benefitsIconsHolder;
        protected ControlNode _showBenefitsState;
        protected ButtonNode _upgradeBtn;
        protected ControlNode _activeStates;
        protected ButtonNode _collectBtn;
        protected ContainerNode _text;
        protected ControlNode _lockStates;
        protected ContainerNode _basicPlaceholder;
        protected ControlNode _sweetPassStates;
        protected ControlNode _rewardActivated;
        protected RenderStatesNode _basic;
        protected RenderStatesNode _sweetPass;
        protected SpriteNode _showBenefitsBtn;
        protected BitmapTextNode _upgradeValue;
        protected BitmapTextNode _ballsUpgradeNumberTxt;
        protected BitmapTextNode _activateText;
        protected BitmapTextNode _ballsCollectNumberTxt;
        protected BitmapTextNode _nameYeti;
        protected ContainerNode _sweetPassPlaceholder;
        protected ContainerNode _sweetPassPlaceholder2;
        protected ControlNode _bubbleTextStates;
        protected ControlNode _basicRewardStates;
        protected ControlNode _sweetPassCloneStates;
        protected ControlNode _basicCloneStates;
        protected ControlNode _upgradeBtnbgStates;
        protected ControlNode _collectBtnbgStates;
        protected ControlNode _upgradeBtntextStates;
        protected ControlNode _collectBtntextStates;
        protected BitmapTextNode _upgradeBallsTxt;
        protected ContainerNode _basicRewardPlaceholder;
        protected ContainerNode _basicRewardPlaceholder2;
        protected ContainerNode _basicRewardPlaceholder3;
        protected ContainerNode _sweetPassClonePlaceholder;
        protected ContainerNode _sweetPassClonePlaceholder2;
        protected ContainerNode _sweetPassClonePlaceholder3;
        protected ContainerNode _basicClonePlaceholder2;
        protected ContainerNode _basicClonePlaceholder;
        protected ContainerNode _basicClonePlaceholder3;

        /// <summary>
        /// Read-only access to three scene nodes for code outside the popup.
        /// </summary>
        public ControlNode CoinsAnimationHolder => _coinsAnimationHolder;

        public RenderStatesNode BackgroundHolder => _backgroundHolder;

        /// <summary>
        /// Returns the RenderStatesNode field typed as ContainerNode, under a property name that
        /// differs from the field's.
        /// </summary>
        public ContainerNode PetCharacterLevelHolder => _petCharacterHolder;

        /// <summary>
        /// Per-count tables keyed 1 to 3. The Action tables send N1, N2 or N3 to the matching
        /// group. The Func tables build the placeholder list for that many rewards, with the
        /// highest-numbered placeholder at index 0. Counts outside 1 to 3 have no entry.
        /// </summary>
        private readonly IDictionary<int, Action> _basicRewardStatesDict;
        private readonly IDictionary<int, Action> _basicCloneRewardStatesDict;
        private readonly IDictionary<int, Action> _sweetPassCloneRewardStatesDict;
        private readonly IDictionary<int, Func<List<ContainerNode>>> _basicRewardContainersDict;
        private readonly IDictionary<int, Func<List<ContainerNode>>> _basicCloneRewardContainersDict;
        private readonly IDictionary<int, Func<List<ContainerNode>>> _sweetPassCloneRewardContainersDict;
        /// <summary>
        /// Per-RewardType recipes. _stateSetupDict sends layout events and _containerSetupDict
        /// builds the container map. Both receive the default count, the sweet pass count and the
        /// upgrade-screen flag.
        /// </summary>
        private readonly IDictionary<RewardType, Action<int, int, bool>> _stateSetupDict;
        private readonly IDictionary<RewardType, Func<int, int, bool, PetMilestoneRewardContainerMap>> _containerSetupDict;
        /// <summary>
        /// Every icon attached by SetRewardIconsInPlaceholders, paired with its container.
        /// ResetRewardIconHolders uses this record to detach exactly those icons and leave other
        /// children of the containers alone.
        /// </summary>
        private readonly List<KeyValuePair<ContainerNode, UiControl>> _containerControlMap = new List<KeyValuePair<ContainerNode, UiControl>>();

        /// <summary>
        /// Only builds lookup tables and touches no scene node. The container lambdas read the
        /// placeholder fields when they are invoked, not when the tables are built, so they see the
        /// nodes that InitializeComponents assigns.
        /// </summary>
        public PetMilestoneRewardV2Popup(ContainerNode node) : base(node)
        {
            _basicRewardStatesDict = new Dictionary<int, Action>
            {
                { 1, BasicRewardStates_1 },
                { 2, BasicRewardStates_2 },
                { 3, BasicRewardStates_3 },
            };

            _basicCloneRewardStatesDict = new Dictionary<int, Action>
            {
                { 1, BasicCloneStates_1 },
                { 2, BasicCloneStates_2 },
                { 3, BasicCloneStates_3 },
            };

            _sweetPassCloneRewardStatesDict = new Dictionary<int, Action>
            {
                { 1, SweetPassCloneStates_1 },
                { 2, SweetPassCloneStates_2 },
                { 3, SweetPassCloneStates_3 },
            };

            // Ordering example: for 2 rewards the list is placeholder2 then placeholder.
            // SetRewardIconsInPlaceholders therefore puts the first icon into
            // _basicRewardPlaceholder2 and the second into _basicRewardPlaceholder.
            _basicRewardContainersDict = new Dictionary<int, Func<List<ContainerNode>>>
            {
                { 1, () => new List<ContainerNode>() { _basicRewardPlaceholder } },
                { 2, () => new List<ContainerNode>() { _basicRewardPlaceholder2, _basicRewardPlaceholder } },
                { 3, () => new List<ContainerNode>() { _basicRewardPlaceholder3, _basicRewardPlaceholder2, _basicRewardPlaceholder } },
            };

            // Unlike the other two tables, a single clone reward goes into _basicClonePlaceholder2
            // rather than _basicClonePlaceholder. For 2 and 3 rewards the order follows the other
            // tables.
            _basicCloneRewardContainersDict = new Dictionary<int, Func<List<ContainerNode>>>
            {
                { 1, () => new List<ContainerNode>() { _basicClonePlaceholder2 } },
                { 2, () => new List<ContainerNode>() { _basicClonePlaceholder2, _basicClonePlaceholder } },
                { 3, () => new List<ContainerNode>() { _basicClonePlaceholder3, _basicClonePlaceholder2, _basicClonePlaceholder } },
            };

            _sweetPassCloneRewardContainersDict = new Dictionary<int, Func<List<ContainerNode>>>
            {
                { 1, () => new List<ContainerNode>() { _sweetPassClonePlaceholder } },
                { 2, () => new List<ContainerNode>() { _sweetPassClonePlaceholder2, _sweetPassClonePlaceholder } },
                { 3, () => new List<ContainerNode>() { _sweetPassClonePlaceholder3, _sweetPassClonePlaceholder2, _sweetPassClonePlaceholder } },
            };

            // Container recipes per type; each sets only the map properties it names. A lone
            // default reward and a lone sweet pass reward both use _basicPlaceholder. One default
            // plus one sweet pass uses the three fixed placeholders, passing 0 as an ignored
            // count. The Only types index the basic per-count table. For MoreThanOne on the
            // upgrade screen, basic and basic clone lists both come from the default count; on the
            // plain screen the default rewards go into the basic clone placeholders and the clone
            // list is empty. Sweet pass rewards there always use the sweet pass clone table.
            _containerSetupDict = new Dictionary<RewardType, Func<int, int, bool, PetMilestoneRewardContainerMap>>
            {
                { RewardType.OneDefaultReward, (int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeScreen) =>
                    new PetMilestoneRewardContainerMap
                    {
                        BasicRewardsContainers = GetContainers(ContainerType.BasicPlaceholder, defaultRewardsAmount),
                    }
                },
                { RewardType.OneSweetPassReward, (int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeScreen) =>
                    new PetMilestoneRewardContainerMap
                    {
                        SweetPassRewardsContainers = GetContainers(ContainerType.BasicPlaceholder, sweetPassRewardsAmount),
                    }
                },
                { RewardType.OneDefaultAndOneSweetPassReward, (int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeScreen) =>
                    new PetMilestoneRewardContainerMap
                    {
                        BasicRewardsContainers = GetContainers(ContainerType.BasicPlaceholder, 0),
                        BasicRewardsCloneContainers = GetContainers(ContainerType.SweetPassPlaceholder2, 0),
                        SweetPassRewardsContainers = GetContainers(ContainerType.SweetPassPlaceholder, 0),
                    }
                },
                { RewardType.OnlyDefaultRewards, (int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeScreen) =>
                    new PetMilestoneRewardContainerMap
                    {
                        BasicRewardsContainers = GetContainers(ContainerType.BasicRewardContainer, defaultRewardsAmount),
                    }
                },
                { RewardType.OnlySweetPassRewards, (int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeScreen) =>
                    new PetMilestoneRewardContainerMap
                    {
                        SweetPassRewardsContainers = GetContainers(ContainerType.BasicRewardContainer, sweetPassRewardsAmount),
                    }
                },
                { RewardType.MoreThanOneDefaultOrSweetPassRewards, (int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeScreen) =>
                    new PetMilestoneRewardContainerMap
                    {
                        BasicRewardsContainers = isSweetPassUpgradeScreen ? GetContainers(ContainerType.BasicRewardContainer, defaultRewardsAmount) : GetContainers(ContainerType.BasicCloneRewardContainer, defaultRewardsAmount),
                        BasicRewardsCloneContainers = isSweetPassUpgradeScreen ? GetContainers(ContainerType.BasicCloneRewardContainer, defaultRewardsAmount) : new List<ContainerNode>(),
                        SweetPassRewardsContainers = GetContainers(ContainerType.SweetPassCloneRewardContainer, sweetPassRewardsAmount),
                    }
                },
            };

            // Layout events per type. They run after SetContainerStates has sent Init or Sweet and
            // TwoSweet, so any _rewardHolders event here follows those. Example:
            // OnlyDefaultRewards with 2 rewards on the upgrade screen sends TwoSweet, then
            // CustomReward, then N2 to _basicRewardStates.
            _stateSetupDict = new Dictionary<RewardType, Action<int, int, bool>>
            {
                { RewardType.OneDefaultReward, (int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeScreen) => { RewardHolders_One(); } },
                { RewardType.OneSweetPassReward, (int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeScreen) => { RewardHolders_One(); } },
                { RewardType.OneDefaultAndOneSweetPassReward, (int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeScreen) => {

                    // On the upgrade screen the reward holders keep TwoSweet from
                    // SetContainerStates and only the sweet pass group switches. The plain screen
                    // sets the holders to Two and the sweet pass group to a single reward.
                    if (isSweetPassUpgradeScreen)
                        SweetPassStates_TwoRewards();
                    else
                    {
                        RewardHolders_Two();
                        SweetPassStates_OneReward();
                    }
                } },
                { RewardType.OnlyDefaultRewards, (int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeScreen) => {
                                                      // The upgrade screen uses the CustomReward holder
                                                      // layout and the plain screen CustomRewardInit1.
                                                      // Either way the basic group then shows one slot per
                                                      // default reward.
                                                      if (isSweetPassUpgradeScreen) RewardHolders_CustomReward();
                                                      else RewardHolders_CustomRewardInit1();
                                                      SetStates(StateType.Basic, defaultRewardsAmount);
                } },
                { RewardType.OnlySweetPassRewards, (int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeScreen) => {
                    // Sweet pass rewards reuse the basic slot group here, sized by the sweet pass
                    // count, matching the BasicRewardContainer lists from _containerSetupDict.
                    if (isSweetPassUpgradeScreen) RewardHolders_CustomReward();
                    else RewardHolders_CustomRewardInit1();
                    SetStates(StateType.Basic, sweetPassRewardsAmount);
                } },
                { RewardType.MoreThanOneDefaultOrSweetPassRewards, (int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeScreen) => {
                    // The upgrade screen shows three groups: basic and basic clone, both sized by
                    // the default count, plus the sweet pass clone group.
                    if (isSweetPassUpgradeScreen)
                    {
                        RewardHolders_CustomReward();
                        SetStates(StateType.Basic, defaultRewardsAmount);
                        SetStates(StateType.BasicClone, defaultRewardsAmount);
                        SetStates(StateType.SweetPassClone, sweetPassRewardsAmount);
                    }
                    else
                    {
                        // The plain screen uses CustomRewardInit2 and only the two clone groups,
                        // matching the recipe that puts default rewards into the basic clone
                        // placeholders.
                        RewardHolders_CustomRewardInit2();
                        SetStates(StateType.BasicClone, defaultRewardsAmount);
                        SetStates(StateType.SweetPassClone, sweetPassRewardsAmount);
                    }

                } },
            };
        }

        /// <summary>
        /// Re-raises button clicks as the popup's events. The null-conditional invoke means a click
        /// with no subscriber does nothing. Handlers are attached on each OnInitialize call and
        /// never detached here.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _collectBtn.Clicked += () =>
            {
                CollectClicked?.Invoke();
            };

            _upgradeBtn.Clicked += () =>
            {
                UpgradeClicked?.Invoke();
            };
        }

        public void SetPetName(string name)
        {
            _nameYeti.TextRenderer.Text = name;
        }

        /// <summary>
        /// The end date text is written whether the ribbon ends up in ActivateSweetPass or plain
        /// Activate. SetContainerStates calls this only on the upgrade screen and only when its
        /// flag has a value.
        /// </summary>
        private void SetActiveStateRibbon(bool isPrizeNookActive, string sweetPassEndDate)
        {
            _activateText.TextRenderer.Text = sweetPassEndDate;

            if (isPrizeNookActive)
                ActiveStates_ActivateSweetPass();
            else
                ActiveStates_Activate();
        }

        /// <summary>
        /// The collect button always gets Up2. The upgrade button gets Up2 only while the sweet
        /// pass is inactive and otherwise keeps its current state.
        /// </summary>
        public void SetPrizeNookButtonState(bool isSweetPassActive)
        {
            CollectBtn_Up2();

            if (isSweetPassActive)
                return;

            UpgradeBtn_Up2();
        }

        /// <summary>
        /// Resets the main animation to Init and the ribbon to Inactivate; reward holders and
        /// buttons are left as they are.
        /// </summary>
        public void SetActiveSweetPassDefaultStates()
        {
            AnimationStates_Init();
            ActiveStates_Inactivate();
        }

        /// <summary>
        /// Any nonzero amount selects the Ball background and text and writes the amount with a
        /// leading plus, so 25 shows as +25. Zero switches to NoBall but leaves the previous number
        /// text in the node.
        /// </summary>
        public void SetBallsAmountOnCollectButton(long prizeNookCollectBallsAmount)
        {
            if (prizeNookCollectBallsAmount != 0)
            {
                CollectBtnbgStates_Ball();
                CollectBtntextStates_Ball();
                _ballsCollectNumberTxt.TextRenderer.Text = $"+{prizeNookCollectBallsAmount}";
            }
            else
            {
                CollectBtnbgStates_NoBall();
                CollectBtntextStates_NoBall();
            }
        }
        
        /// <summary>
        /// Same rule as the collect button, applied to the upgrade button's ball states and
        /// counter.
        /// </summary>
        public void SetBallsAmountOnUpgradeButton(long prizeNookUpgradeBallsAmount)
        {
            if (prizeNookUpgradeBallsAmount != 0)
            {
                UpgradeBtnbgStates_Ball();
                UpgradeBtntextStates_Ball();
                _ballsUpgradeNumberTxt.TextRenderer.Text = $"+{prizeNookUpgradeBallsAmount}";
            }
            else
            {
                UpgradeBtnbgStates_NoBall();
                UpgradeBtntextStates_NoBall();
            }
        }

        /// <summary>
        /// Folds the upgrade bonus into the collect counter by parsing both texts back to numbers.
        /// long.TryParse accepts the leading plus that the setters write, so +30 and +10 give +40.
        /// </summary>
        public void SetBallsAmountAfterSweetPassPurchase()
        {
            // A text that does not parse as a long counts as 0.
            var currentUpgradeBallsAmount = long.TryParse(_ballsUpgradeNumberTxt.TextRenderer.Text, out var upgradeBalls) ? upgradeBalls : 0;
            var currentCollectBallsAmount = long.TryParse(_ballsCollectNumberTxt.TextRenderer.Text, out var collectBalls) ? collectBalls : 0;
            
            var purchaseBallsAmount = currentUpgradeBallsAmount + currentCollectBallsAmount;
            // Only the collect text changes. The Ball and NoBall states are not switched here, so
            // the buttons keep whichever look they had.
            _ballsCollectNumberTxt.TextRenderer.Text = $"+{purchaseBallsAmount}";
        }

        /// <summary>
        /// With the hook available, the collect button goes Left and the upgrade button shows
        /// Regular. Without it, the collect button goes to centre, the upgrade button hides and all
        /// benefit icons are removed.
        /// </summary>
        public void SetHookState(bool hookAvailable, bool withUpdateAnimation = false)
        {
            SetCollectButtonsState(hookAvailable, withUpdateAnimation);
            SetUpgradeButtonState(hookAvailable);

            if (!hookAvailable)
                RemoveBenefits();
        }

        /// <summary>
        /// Upgrade whenever the hook is available, whatever the reward count. Otherwise Hope for a
        /// single default reward and Enjoy for anything else.
        /// </summary>
        public void SetBubbleChatState(bool hookAvailable, bool singleDefaultReward)
        {
            if (hookAvailable)
                BubleStates_Upgrade();
            else
            {
                if (singleDefaultReward)
                   BubleStates_Hope();
                else
                    BubleStates_Enjoy();
            }
        }

        /// <summary>
        /// Pairs containers and icons by index, looping over the container count. Extra icons are
        /// ignored, and a missing or null entry leaves that container empty. The lists from
        /// GetContainers put the highest-numbered placeholder first, so that order decides which
        /// icon lands where.
        /// </summary>
        public void SetRewardIconsInPlaceholders(ICollection<ContainerNode> containers, ICollection<LayoutElementUiControlBase> rewardIcons)
        {
            for (var i = 0; i < containers.Count; i++)
            {
                var container = containers.ElementAtOrDefault(i);
                var rewardIcon = rewardIcons.ElementAtOrDefault(i);

                if (container != null && rewardIcon != null)
                {
                    container.AddChild(rewardIcon);
                    // The record is what ResetRewardIconHolders later walks to detach icons.
                    _containerControlMap.Add(new KeyValuePair<ContainerNode, UiControl>(container, rewardIcon));
                }
            }
        }

        /// <summary>
        /// Detaches only the icons recorded by SetRewardIconsInPlaceholders, then clears the
        /// record, so a second call finds nothing to remove.
        /// </summary>
        public void ResetRewardIconHolders()
        {
            _containerControlMap.ForEach(m => m.Key.RemoveChild(m.Value));
            _containerControlMap.Clear();
        }

        /// <summary>
        /// withUpdateAnimation matters only without the hook, where it picks the animated
        /// MoveToCenter over the immediate Center.
        /// </summary>
        private void SetCollectButtonsState(bool hookAvailable, bool withUpdateAnimation)
        {
            if (hookAvailable)
                BtnStates_Left();
            else if (withUpdateAnimation)
                BtnStates_MoveToCenter();
            else
                BtnStates_Center();
        }

        private void SetUpgradeButtonState(bool hookAvailable)
        {
            if (hookAvailable)
                UpgradeBtnStates_Regular();
            else
                UpgradeBtnStates_Hide();
        }

        /// <summary>
        /// Toggles the benefits label state. SetBenefits turns it on and RemoveBenefits turns it
        /// off.
        /// </summary>
        private void SetBenefitsTextVisible(bool value)
        {
            if (value)
                ShowBenefitsState_Show();
            else
                ShowBenefitsState_Hide();
        }

        /// <summary>
        /// Writes the same formatted price into both the upgrade value text and the ball text
        /// inside the upgrade button's text states.
        /// </summary>
        public void SetUpgradePrice(double price)
        {
            _upgradeValue.TextRenderer.Text = price.ToCommaSeparatedStringWithFractional();
            _upgradeBallsTxt.TextRenderer.Text = price.ToCommaSeparatedStringWithFractional();
        }

        /// <summary>
        /// Shows the benefits label, switches the given control to its button-only layout, then
        /// adds it under _benefitsIconsHolder. Nothing is removed first; RemoveBenefits clears the
        /// holder.
        /// </summary>
        public void SetBenefits(BenefitIconsUiControl benefits)
        {
            SetBenefitsTextVisible(true);

            benefits.BenefitsIconsContainer_OnlyButton();

            _benefitsIconsHolder.AddChild(benefits);
        }

        /// <summary>
        /// Called from SetHookState when the hook is unavailable. It removes every child of the
        /// holder, not only controls added through SetBenefits.
        /// </summary>
        private void RemoveBenefits()
        {
            SetBenefitsTextVisible(false);
            _benefitsIconsHolder.RemoveAllChildren();
        }

        /// <summary>
        /// Sets Disabled on the collect button; nothing in this class sets it back.
        /// </summary>
        public void DeactivateCollectBtn()
        {
            _collectBtn.Disabled = true;
        }

        /// <summary>
        /// Entry point for laying out rewards. States are sent first, then the map is built, and
        /// its lists match the slot counts just activated; a null isPrizeNookActive leaves the
        /// ribbon untouched. Example: 2 default and 1 sweet pass rewards classed as
        /// MoreThanOneDefaultOrSweetPassRewards on the plain screen send CustomRewardInit2, N2 to
        /// the basic clone group and N1 to the sweet pass clone group. The map then holds
        /// basicClonePlaceholder2 and basicClonePlaceholder for defaults and
        /// sweetPassClonePlaceholder for sweet pass.
        /// </summary>
        public PetMilestoneRewardContainerMap ConfigureStatesAndGetRewardContainers(int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeOfferAvailable,
                                                                                            bool? isPrizeNookActive, string sweetPassEndDate, bool hookAvailable)
        {
            // The upgrade screen applies only when hookAvailable and
            // isSweetPassUpgradeOfferAvailable are both true.
            var isSweetPassUpgradeScreen = GetPromotionType(hookAvailable, isSweetPassUpgradeOfferAvailable);
            var rewardType = GetRewardType(defaultRewardsAmount, sweetPassRewardsAmount);
            SetContainerStates(rewardType, defaultRewardsAmount, sweetPassRewardsAmount, isSweetPassUpgradeScreen, isPrizeNookActive, sweetPassEndDate);
            return GetContainerMap(rewardType, defaultRewardsAmount, sweetPassRewardsAmount, isSweetPassUpgradeScreen);
        }

        /// <summary>
        /// Looks up the N1, N2 or N3 sender for the chosen group by count. Only counts 1 to 3 have
        /// entries in these tables.
        /// </summary>
        private void SetStates(StateType type, int count)
        {
            switch (type)
            {
                case StateType.Basic: 
                    _basicRewardStatesDict.GetWithDefault(count, null).Invoke();
                    break;
                case StateType.BasicClone:
                    _basicCloneRewardStatesDict.GetWithDefault(count, null).Invoke();
                    break;
                case StateType.SweetPassClone:
                    _sweetPassCloneRewardStatesDict.GetWithDefault(count, null).Invoke();
                    break;
            }
        }

        /// <summary>
        /// count is read only by the three table-backed kinds. The single-placeholder kinds return
        /// a new one-element list on each call.
        /// </summary>
        private List<ContainerNode> GetContainers(ContainerType type, int count = 0)
        {
            switch (type)
            {
                case ContainerType.BasicPlaceholder:
                    return GetBasicPlaceholderContainer();
                case ContainerType.SweetPassPlaceholder:
                    return GetSweetPassPlaceholderContainer();
                case ContainerType.SweetPassPlaceholder2:
                    return GetSweetPassPlaceholder2Container();
                case ContainerType.BasicRewardContainer:
                    return _basicRewardContainersDict.GetWithDefault(count, null).Invoke();
                case ContainerType.BasicCloneRewardContainer:
                    return _basicCloneRewardContainersDict.GetWithDefault(count, null).Invoke();
                case ContainerType.SweetPassCloneRewardContainer:
                    return _sweetPassCloneRewardContainersDict.GetWithDefault(count, null).Invoke();
                default:
                    return new List<ContainerNode>();
            }
        }

        /// <summary>
        /// On the upgrade screen this sends Sweet and TwoSweet, then the ribbon if
        /// isPrizeNookActive has a value; otherwise it sends Init. The per-type action runs last,
        /// so its events come after these.
        /// </summary>
        private void SetContainerStates(RewardType rewardType, int defaultRewardsAmount, int sweetPassRewardsAmount, 
                                        bool isSweetPassUpgradeScreen, bool? isPrizeNookActive, string sweetPassEndDate)
        {
            if (isSweetPassUpgradeScreen)
            {
                AnimationStates_Sweet();
                RewardHolders_TwoSweet();

                if (isPrizeNookActive != null)
                    SetActiveStateRibbon(isPrizeNookActive.Value, sweetPassEndDate);
            }
            else
                AnimationStates_Init();
            
            _stateSetupDict.GetWithDefault(rewardType, null).Invoke(defaultRewardsAmount, sweetPassRewardsAmount, isSweetPassUpgradeScreen);
        }

        /// <summary>
        /// Builds a new map on each call from the per-type recipe; nothing is cached.
        /// </summary>
        private PetMilestoneRewardContainerMap GetContainerMap(RewardType rewardType, int defaultRewardsAmount, int sweetPassRewardsAmount, bool isSweetPassUpgradeScreen)
        {
            return _containerSetupDict.GetWithDefault(rewardType, null).Invoke(defaultRewardsAmount, sweetPassRewardsAmount, isSweetPassUpgradeScreen);
        }

        private List<ContainerNode> GetBasicPlaceholderContainer()
        {
            return new List<ContainerNode> { _basicPlaceholder };
        }

        private List<ContainerNode> GetSweetPassPlaceholderContainer()
        {
            return new List<ContainerNode> { _sweetPassPlaceholder };
        }

        private List<ContainerNode> GetSweetPassPlaceholder2Container()
        {
            return new List<ContainerNode> { _sweetPassPlaceholder2 };
        }

        /// <summary>
        /// True only when the hook is available and the upgrade offer exists. The rest of the class
        /// calls this flag isSweetPassUpgradeScreen.
        /// </summary>
        private bool GetPromotionType(bool hookAvailable, bool isSweetPassUpgradeOfferAvailable)
        {
            return hookAvailable && isSweetPassUpgradeOfferAvailable;
        }

        /// <summary>
        /// The checks run in a fixed order and the first true one wins. If two helper predicates
        /// both hold for the same counts, the earlier type is chosen, so reordering them can change
        /// the layout.
        /// </summary>
        private RewardType GetRewardType(int defaultRewardsAmount, int sweetPassRewardsAmount)
        {
            if (PetRewardsHelper.HasOnlyOneDefaultReward(defaultRewardsAmount, sweetPassRewardsAmount))
                return RewardType.OneDefaultReward;
            else if (PetRewardsHelper.HasOnlyOneSweetPassReward(defaultRewardsAmount, sweetPassRewardsAmount))
                return RewardType.OneSweetPassReward;
            else if (PetRewardsHelper.HasOneDefaultAndOneSweetPassReward(defaultRewardsAmount, sweetPassRewardsAmount))
                return RewardType.OneDefaultAndOneSweetPassReward;
            else if (PetRewardsHelper.HasOnlyDefaultRewards(defaultRewardsAmount, sweetPassRewardsAmount))
                return RewardType.OnlyDefaultRewards;
            else if (PetRewardsHelper.HasOnlySweetPassRewards(defaultRewardsAmount, sweetPassRewardsAmount))
                return RewardType.OnlySweetPassRewards;
            else if (PetRewardsHelper.HasMoreThanOneDefaultOrSweetPassRewards(defaultRewardsAmount, sweetPassRewardsAmount))
                return RewardType.MoreThanOneDefaultOrSweetPassRewards;
            else
                return RewardType.Unknown;
        }

        /// <summary>
        /// Each wrapper from here on sends one States event to one node's state machine. The name
        /// prefix gives the node and the suffix gives the event.
        /// </summary>
        public void AnimationStates_Init()
        {
            _animationStates.StateMachine.SendEvent(States.Init);
        }

        public void AnimationStates_Sweet()
        {
            _animationStates.StateMachine.SendEvent(States.Sweet);
        }

        public void AnimationStates_Hide()
        {
            _animationStates.StateMachine.SendEvent(States.Hide);
        }

        public void UpgradeBtnStates_Regular()
        {
            _upgradeBtnStates.StateMachine.SendEvent(States.Regular);
        }

        public void UpgradeBtnStates_Hide()
        {
            _upgradeBtnStates.StateMachine.SendEvent(States.Hide);
        }

        public void UpgradeBtn_Up()
        {
            _upgradeBtn.StateMachine.SendEvent(States.Up);
        }

        public void UpgradeBtn_Up2()
        {
            _upgradeBtn.StateMachine.SendEvent(States.Up2);
        }

        public void UpgradeBtnbgStates_Ball()
        {
            _upgradeBtnbgStates.StateMachine.SendEvent(States.Ball);
        }

        public void UpgradeBtnbgStates_NoBall()
        {
            _upgradeBtnbgStates.StateMachine.SendEvent(States.NoBall);
        }

        public void UpgradeBtntextStates_Ball()
        {
            _upgradeBtntextStates.StateMachine.SendEvent(States.Ball);
        }

        public void UpgradeBtntextStates_NoBall()
        {
            _upgradeBtntextStates.StateMachine.SendEvent(States.NoBall);
        }

        /// <summary>
        /// Ribbon states. Inactivate comes from SetActiveSweetPassDefaultStates and the other two
        /// from SetActiveStateRibbon.
        /// </summary>
        public void ActiveStates_Inactivate()
        {
            _activeStates.StateMachine.SendEvent(States.Inactivate);
        }

        public void ActiveStates_ActivateSweetPass()
        {
            _activeStates.StateMachine.SendEvent(States.ActivateSweetPass);
        }

        public void ActiveStates_Activate()
        {
            _activeStates.StateMachine.SendEvent(States.Activate);
        }

        /// <summary>
        /// Collect button position, chosen by SetCollectButtonsState.
        /// </summary>
        public void BtnStates_Left()
        {
            _btnStates.StateMachine.SendEvent(States.Left);
        }

        public void BtnStates_MoveToCenter()
        {
            _btnStates.StateMachine.SendEvent(States.MoveToCenter);
        }

        public void BtnStates_Center()
        {
            _btnStates.StateMachine.SendEvent(States.Center);
        }

        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent(States.Up);
        }

        public void CollectBtn_Up2()
        {
            _collectBtn.StateMachine.SendEvent(States.Up2);
        }

        public void CollectBtnbgStates_Ball()
        {
            _collectBtnbgStates.StateMachine.SendEvent(States.Ball);
        }

        public void CollectBtnbgStates_NoBall()
        {
            _collectBtnbgStates.StateMachine.SendEvent(States.NoBall);
        }

        public void CollectBtntextStates_Ball()
        {
            _collectBtntextStates.StateMachine.SendEvent(States.Ball);
        }

        public void CollectBtntextStates_NoBall()
        {
            _collectBtntextStates.StateMachine.SendEvent(States.NoBall);
        }

        public void AwesomeContainerStates_Init()
        {
            _awesomeContainerStates.StateMachine.SendEvent(States.Init);
        }

        public void AwesomeContainerStates_Sweet()
        {
            _awesomeContainerStates.StateMachine.SendEvent(States.Sweet);
        }

        public void LockStates_Lock()
        {
            _lockStates.StateMachine.SendEvent(States.Lock);
        }

        public void LockStates_Empty()
        {
            _lockStates.StateMachine.SendEvent(States.Empty);
        }

        /// <summary>
        /// _rewardHolders receives the most events: Two, One, OneSweet, TwoSweet and three
        /// CustomReward variants. The setup code can send two of them in one configuration,
        /// TwoSweet followed by a per-type event.
        /// </summary>
        public void RewardHolders_Two()
        {
            _rewardHolders.StateMachine.SendEvent(States.Two);
        }

        public void RewardHolders_One()
        {
            _rewardHolders.StateMachine.SendEvent(States.One);
        }

        public void RewardHolders_OneSweet()
        {
            _rewardHolders.StateMachine.SendEvent(States.OneSweet);
        }

        public void RewardHolders_TwoSweet()
        {
            _rewardHolders.StateMachine.SendEvent(States.TwoSweet);
        }

        public void RewardHolders_CustomReward()
        {
            _rewardHolders.StateMachine.SendEvent(States.CustomReward);
        }

        public void RewardHolders_CustomRewardInit1()
        {
            _rewardHolders.StateMachine.SendEvent(States.CustomRewardInit1);
        }

        public void RewardHolders_CustomRewardInit2()
        {
            _rewardHolders.StateMachine.SendEvent(States.CustomRewardInit2);
        }

        /// <summary>
        /// Both are used when there is one default plus one sweet pass reward: OneReward on the
        /// plain screen and TwoRewards on the upgrade screen.
        /// </summary>
        public void SweetPassStates_OneReward()
        {
            _sweetPassStates.StateMachine.SendEvent(States.OneReward);
        }

        public void SweetPassStates_TwoRewards()
        {
            _sweetPassStates.StateMachine.SendEvent(States.TwoRewards);
        }

        public void RewardActivated_Disabled()
        {
            _rewardActivated.StateMachine.SendEvent(States.Disabled);
        }

        public void RewardActivated_Enabled()
        {
            _rewardActivated.StateMachine.SendEvent(States.Enabled);
        }

        public void BubbleTextStates_RewardActivated()
        {
            _bubbleTextStates.StateMachine.SendEvent(States.RewardActivated);
        }

        public void BubbleTextStates_CheckInbox()
        {
            _bubbleTextStates.StateMachine.SendEvent(States.CheckInbox);
        }

        /// <summary>
        /// Sizes the basic slot group; reached through _basicRewardStatesDict and SetStates.
        /// </summary>
        public void BasicRewardStates_1()
        {
            _basicRewardStates.StateMachine.SendEvent(States.N1);
        }

        public void BasicRewardStates_2()
        {
            _basicRewardStates.StateMachine.SendEvent(States.N2);
        }

        public void BasicRewardStates_3()
        {
            _basicRewardStates.StateMachine.SendEvent(States.N3);
        }

        /// <summary>
        /// Sized by the sweet pass count through _sweetPassCloneRewardStatesDict.
        /// </summary>
        public void SweetPassCloneStates_1()
        {
            _sweetPassCloneStates.StateMachine.SendEvent(States.N1);
        }

        public void SweetPassCloneStates_2()
        {
            _sweetPassCloneStates.StateMachine.SendEvent(States.N2);
        }

        public void SweetPassCloneStates_3()
        {
            _sweetPassCloneStates.StateMachine.SendEvent(States.N3);
        }

        /// <summary>
        /// Sized by the default count through _basicCloneRewardStatesDict.
        /// </summary>
        public void BasicCloneStates_1()
        {
            _basicCloneStates.StateMachine.SendEvent(States.N1);
        }

        public void BasicCloneStates_2()
        {
            _basicCloneStates.StateMachine.SendEvent(States.N2);
        }

        public void BasicCloneStates_3()
        {
            _basicCloneStates.StateMachine.SendEvent(States.N3);
        }

        /// <summary>
        /// Chosen by SetBubbleChatState.
        /// </summary>
        public void BubleStates_Upgrade()
        {
            _bubleStates.StateMachine.SendEvent(States.Upgrade);
        }

        public void BubleStates_Enjoy()
        {
            _bubleStates.StateMachine.SendEvent(States.Enjoy);
        }

        public void BubleStates_Hope()
        {
            _bubleStates.StateMachine.SendEvent(States.Hope);
        }

        /// <summary>
        /// Driven by SetBenefitsTextVisible.
        /// </summary>
        public void ShowBenefitsState_Show()
        {
            _showBenefitsState.StateMachine.SendEvent(States.Show);
        }

        public void ShowBenefitsState_Hide()
        {
            _showBenefitsState.StateMachine.SendEvent(States.Hide);
        }
		
		/// <summary>
		/// Resolves nodes by id, with each search scoped to a parent found earlier, so the order of
		/// these lines matters. Scoping also separates the two bgStates and two textStates ids, one
		/// pair under each button. base.InitializeComponents runs only after every field is
		/// assigned.
		/// </summary>
		protected override void InitializeComponents()
        {
            _animationStates = _sceneObject.FindById<ControlNode>("animationStates");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
            _backgroundHolder = _animationStates.FindById<RenderStatesNode>("backgroundHolder");
            _upgradeBtnStates = _animationStates.FindById<ControlNode>("upgradeBtnStates");
            _btnStates = _animationStates.FindById<ControlNode>("btnStates");
            _petCharacterHolder = _animationStates.FindById<RenderStatesNode>("petCharacterHolder");
            _awesomeContainerStates = _animationStates.FindById<ControlNode>("awesomeContainerStates");
            _rewardHolders = _animationStates.FindById<ControlNode>("rewardHolders");
            _bubleStates = _animationStates.FindById<ControlNode>("bubleStates");
            _benefitsIconsHolder = _animationStates.FindById<ContainerNode>("benefitsIconsHolder");
            _showBenefitsState = _animationStates.FindById<ControlNode>("showBenefitsState");
            _upgradeBtn = _upgradeBtnStates.FindById<ButtonNode>("upgradeBtn");
            _activeStates = _upgradeBtnStates.FindById<ControlNode>("activeStates");
            _collectBtn = _btnStates.FindById<ButtonNode>("collectBtn");
            _text = _awesomeContainerStates.FindById<ContainerNode>("text");
            _lockStates = _awesomeContainerStates.FindById<ControlNode>("lockStates");
            _basicPlaceholder = _rewardHolders.FindById<ContainerNode>("basicPlaceholder");
            _sweetPassStates = _rewardHolders.FindById<ControlNode>("sweetPassStates");
            _rewardActivated = _rewardHolders.FindById<ControlNode>("rewardActivated");
            _basic = _rewardHolders.FindById<RenderStatesNode>("basic");
            _sweetPass = _rewardHolders.FindById<RenderStatesNode>("sweetPass");
            _showBenefitsBtn = _showBenefitsState.FindById<SpriteNode>("showBenefitsBtn");
            _upgradeValue = _upgradeBtn.FindById<BitmapTextNode>("upgradeValue");
            _ballsUpgradeNumberTxt = _upgradeBtn.FindById<BitmapTextNode>("ballsUpgradeNumberTxt");
            _activateText = _activeStates.FindById<BitmapTextNode>("activateText");
            _ballsCollectNumberTxt = _collectBtn.FindById<BitmapTextNode>("ballsCollectNumberTxt");
            _nameYeti = _text.FindById<BitmapTextNode>("nameYeti");
            _sweetPassPlaceholder = _sweetPassStates.FindById<ContainerNode>("sweetPassPlaceholder");
            _sweetPassPlaceholder2 = _sweetPassStates.FindById<ContainerNode>("sweetPassPlaceholder2");
            _bubbleTextStates = _rewardActivated.FindById<ControlNode>("bubbleTextStates");
            _basicRewardStates = _basic.FindById<ControlNode>("basicRewardStates");
            _sweetPassCloneStates = _sweetPass.FindById<ControlNode>("sweetPassCloneStates");
            _basicCloneStates = _sweetPass.FindById<ControlNode>("basicCloneStates");
            // The collect button's nodes below use the same ids; only the parent differs.
            _upgradeBtnbgStates = _upgradeBtn.FindById<ControlNode>("bgStates");
            _collectBtnbgStates = _collectBtn.FindById<ControlNode>("bgStates");
            _upgradeBtntextStates = _upgradeBtn.FindById<ControlNode>("textStates");
            _collectBtntextStates = _collectBtn.FindById<ControlNode>("textStates");
            // Sits under the upgrade button's text states and also receives the price in
            // SetUpgradePrice.
            _upgradeBallsTxt = _upgradeBtntextStates.FindById<BitmapTextNode>("upgradeBallsTxt");
            _basicRewardPlaceholder = _basicRewardStates.FindById<ContainerNode>("basicRewardPlaceholder");
            _basicRewardPlaceholder2 = _basicRewardStates.FindById<ContainerNode>("basicRewardPlaceholder2");
            _basicRewardPlaceholder3 = _basicRewardStates.FindById<ContainerNode>("basicRewardPlaceholder3");
            _sweetPassClonePlaceholder = _sweetPassCloneStates.FindById<ContainerNode>("sweetPassClonePlaceholder");
            _sweetPassClonePlaceholder2 = _sweetPassCloneStates.FindById<ContainerNode>("sweetPassClonePlaceholder2");
            _sweetPassClonePlaceholder3 = _sweetPassCloneStates.FindById<ContainerNode>("sweetPassClonePlaceholder3");
            _basicClonePlaceholder2 = _basicCloneStates.FindById<ContainerNode>("basicClonePlaceholder2");
            _basicClonePlaceholder = _basicCloneStates.FindById<ContainerNode>("basicClonePlaceholder");
            _basicClonePlaceholder3 = _basicCloneStates.FindById<ContainerNode>("basicClonePlaceholder3");
            
            base.InitializeComponents();
        }
    }
}
