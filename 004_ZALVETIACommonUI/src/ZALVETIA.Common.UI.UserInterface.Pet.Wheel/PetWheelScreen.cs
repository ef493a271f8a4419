/*
 * Drives a ten-sector prize wheel popup loaded from a scene file. It finds named scene nodes,
 * groups them into lists ordered by index, and turns high-level calls into event strings sent to
 * each node's state machine. InitializeComponents must fill the node fields before OnInitialize
 * runs, because OnInitialize uses them to build the regular and upgraded sector views, the
 * captured sector angles and the per-index action lists. Callers write rewards and coins into the
 * current sector view, subscribe to the events raised by button clicks, and run the highlight, win
 * and upgrade sequences. A shared cancellation source lets each new wedge highlight cancel the
 * pending auto-hide of the one before, and UpgradeWheelAsync depends on this when it starts
 * sectors 400 ms apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Wheel;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Wheel
{
    /// <summary>
    /// The scene is loaded as an asynchronous dynamic resource. Every id looked up in
    /// InitializeComponents must exist in that scene under the expected parent. Every string in
    /// States must name an event or state that the matching node's state machine defines, or the
    /// sends and IsInState checks here will not do what the method names suggest.
    /// </summary>
    [DynamicSceneResource("PetCommon/Wheel/wheelScene{Final}.object", AsyncStates.IS_ASYNCHRONOUS)]
    public class PetWheelScreen : PopupV3Layout<Unit>, IWheelScreen
    {
        /// <summary>
        /// Step between sector starts in UpgradeWheelAsync. The sector at animation position n
        /// waits n × 400 ms, so ten sectors start at 0, 400, … 3600 ms after the call. Changing
        /// this value changes how the highlights overlap with FadeOutDelayMs.
        /// </summary>
        private const int TransitionDelayMs = 400;
        /// <summary>
        /// How long an auto-hiding wedge highlight stays before the fade is hidden. Because 450 is
        /// longer than the 400 ms step, each next highlight during an upgrade arrives 50 ms before
        /// the previous hide would fire and cancels it. The fade therefore stays up until the last
        /// sector's timer runs out. If this is made shorter than TransitionDelayMs, the fade
        /// flickers off between sectors.
        /// </summary>
        private const int FadeOutDelayMs = 450;

        /// <summary>
        /// Event and state names shared with the scene's state machines. Several of them are used
        /// both as events sent with SendEvent or PostStateMachineEventAsync and as names checked
        /// with IsInState, for example Jackpot, Diamond, DiamondAnim, SpinHide, DiamondJackpot and
        /// DiamondJackpotIdle. Renaming a value breaks both uses unless the scene is renamed to
        /// match.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string Hide = "hide";
            public const string SpinWheel = "spin_wheel";
            public const string SpinHide = "spin_hide";
            public const string Default = "default";
            public const string Anim = "anim";
            public const string Static = "static";
            public const string Upgrade = "upgrade";
            public const string Jackpot = "jackpot";
            public const string Diamond = "diamond";
            public const string DiamondIntro = "diamondIntro";
            public const string DiamondAnim = "diamondAnim";
            /// <summary>
            /// Sent to the jackpot child of a win_1 node, through _jackpotWinAnimations, when the
            /// regular sector at the winning index is in the Jackpot state.
            /// </summary>
            public const string Win = "win";
            public const string Show = "show";
            /// <summary>
            /// Wedge1 to Wedge10 are sent to the fade_sectors node. _fadeSwitchActions puts Wedge1
            /// at index 0, so the zero-based sector index passed to ShowWedgeHighlight selects the
            /// matching wedge event.
            /// </summary>
            public const string Wedge1 = "wedge1";
            public const string Wedge2 = "wedge2";
            public const string Wedge3 = "wedge3";
            public const string Wedge4 = "wedge4";
            public const string Wedge5 = "wedge5";
            public const string Wedge6 = "wedge6";
            public const string Wedge7 = "wedge7";
            public const string Wedge8 = "wedge8";
            public const string Wedge9 = "wedge9";
            public const string Wedge10 = "wedge10";
            /// <summary>
            /// Arrow speed events. This class only wraps them; whoever animates the spin decides
            /// when to send each one.
            /// </summary>
            public const string HighSpeed = "highSpeed";
            public const string MiddleSpeed = "middleSpeed";
            public const string Finish = "finish";
            public const string Up = "up";
            public const string Disable = "disable";
            public const string Off = "off";
            public const string IntroRespin = "introRespin";
            public const string Up2 = "up2";
            public const string Disable2 = "disable2";
            public const string HideJackpot = "hide_jackpot";
            public const string Lower = "lower";
            public const string LowerHide = "lower_hide";
            public const string ShowRestart = "show_restart";
            public const string PurchaseBenefitsIntro = "purchaseBenefitsIntro";
            public const string PurchaseBenefitsOutro = "purchaseBenefitsOutro";
            public const string Inbox = "inbox";
            public const string Activate = "activate";
            public const string ShowDiamond = "showDiamond";
            public const string UpgradeDiamond = "upgradeDiamond";
            public const string Jackpots = "jackpots";
            public const string DiamondJackpot = "diamondJackpot";
            public const string DiamondJackpots = "diamondJackpots";
            public const string BoostedRewards = "boostedRewards";
            
            /// <summary>
            /// The jackpot-total node is given both JackpotIddle and JackpotIdle. These are
            /// different strings, so each wrapper reaches only the scene event with that exact
            /// spelling, and the two cannot be swapped.
            /// </summary>
            public const string JackpotIn = "jackpotIn";
            public const string JackpotIddle = "jackpotIddle";
            public const string JackpotChange = "jackpotChange";
            public const string JackpotOut = "jackpotOut";
            /// <summary>
            /// Of the diamond-prefixed states, IsDiamondActive counts only DiamondJackpot and
            /// DiamondJackpotIdle as diamond mode. While the node is in DiamondJackpotUpgrade,
            /// DiamondWin or any other state, the regular jackpot outro and win events are chosen
            /// instead.
            /// </summary>
            public const string DiamondJackpotIdle = "diamondJackpotIdle";
            public const string DiamondJackpotUpgrade = "diamondJackpotUpgrade";
            public const string DiamondWin = "diamondWin";
            public const string DiamondJackpotWin = "diamondJackpotWin";
            public const string DiamondJackpotOutro = "diamondJackpotOutro";
            public const string JackpotIdle = "jackpotIdle";
            public const string JackpotWin = "jackpotWin";
            public const string JackpotOutro = "jackpotOutro";
            
            /// <summary>
            /// Events for the sound node of the wedge upgrade. UpgradeWheelAsync sends the play
            /// event as soon as it has started all sector tasks. In this class the stop event is
            /// sent only from its public wrapper, never from UpgradeWheelAsync.
            /// </summary>
            public const string WedgesUpgradingStop = "wedgesUpgradingStop";
            public const string WedgesUpgradingSoundPlay = "wedgesUpgradingSoundPlay";
        }

        /// <summary>
        /// Sector view made from each wedge's win_1 node, txt1 coin text and win_1 holder. It stays
        /// the reference view for the Diamond and Jackpot checks in HighlightWinningWedge and
        /// UpgradeWheelAsync even after SectorsView has been switched away from it.
        /// </summary>
        private PetWheelSectorsView _regularSectors;
        /// <summary>
        /// Sector view made from the win_2 counterparts. It becomes SectorsView after
        /// SwitchToUpgradedSectors, and UpgradeWheelAsync compares its nodes with the regular ones
        /// index by index to pick each sector's upgrade animation.
        /// </summary>
        private PetWheelSectorsView _upgradedSectors;

        /// <summary>
        /// Angle of each sector node, read once in OnInitialize with index 0 for sector1. Later
        /// changes to those node transforms are not reflected in what GetSectorAngle returns.
        /// </summary>
        private IList<float> _sectorAngles;
        /// <summary>
        /// Wedge nodes, in order 1 to 10, that receive the Upgrade event during UpgradeWheelAsync.
        /// </summary>
        private IList<ControlNode> _wedgeUpgradeNodes;
        /// <summary>
        /// Sector nodes, in order 1 to 10, that receive the Anim event together with the wedge
        /// Upgrade when a sector is not a jackpot in both views.
        /// </summary>
        private IList<ControlNode> _sectorsUpgradeNodes;
        /// <summary>
        /// Per-index delegate lists, each holding ten entries ordered 1 to 10, so one zero-based
        /// index reaches the same wedge in every list. An index outside 0 to 9 throws from the list
        /// indexer before any animation starts.
        /// </summary>
        private IList<Action> _fadeSwitchActions;
        private IList<Action> _wedgeWinAnimations;
        private IList<Action> _jackpotWinAnimations;
        private IList<Action> _diamondWinAnimations;

        /// <summary>
        /// Source of the pending auto-hide for the latest wedge highlight. Every ShowWedgeHighlight
        /// call cancels and clears it. It is set again only when the new highlight auto-hides, so
        /// it is null after a highlight that stays shown.
        /// </summary>
        private CancellationTokenSource _fadeCts;

        /// <summary>
        /// Scene node references filled by InitializeComponents. They are null until it runs, and
        /// OnInitialize reads them to build its lists.
        /// </summary>
        protected BoundsLayoutElementNode _bg;
        protected BoundsLayoutElementNode _wheel;
        protected ControlNode _bgbg;
        protected ControlNode _wheelwheel;
        protected ControlNode _flyCoins;
        protected ControlNode _wedgesUpgradingSound;
        protected ContainerNode _sectors_anim;
        protected ContainerNode _frame;
        protected ButtonNode _spinBtn;
        protected ButtonNode _respinBtn;
        protected ButtonNode _closeBtn;
        protected ButtonNode _closeRespinPP;
        protected ControlNode _panel;
        protected ControlNode _ribbon;
        protected ControlNode _sweetPass;
        protected ControlNode _jackpotTotalAmount;
        protected ContainerNode _sectors;
        protected ControlNode _arrow;
        protected MultilineBitmapTextNode _respinTxt;
        protected BitmapTextNode _respinAmount;
        protected ContainerNode _purchaseBenefitsIntro;
        protected ControlNode _ribbon_bg;
        protected ContainerNode _level_txt;
        protected ControlNode _next_ribbon_bg;
        protected ContainerNode _next_level_txt;
        protected ContainerNode _sP_logo;
        protected ContainerNode _br;
        protected ContainerNode _diamond_ICON;
        protected BitmapTextNode _diamondText;
        protected BitmapTextNode _jackpotText;
        protected BitmapTextNode _jackpotWinValue;
        /// <summary>
        /// Per-wedge win overlays. HighlightWinningWedge plays their Anim event through
        /// _wedgeWinAnimations.
        /// </summary>
        protected ControlNode _win_sector_1, _win_sector_2, _win_sector_3, _win_sector_4, _win_sector_5,
            _win_sector_6, _win_sector_7, _win_sector_8, _win_sector_9, _win_sector_10;
        /// <summary>
        /// The declaration order here is not numeric. Indexes used elsewhere come from the lists
        /// built in OnInitialize, which put sector1 through sector10 in order 0 to 9.
        /// </summary>
        protected ControlNode _sector1, _sector2, _sector3, _sector5, _sector6,
            _sector7, _sector8, _sector9, _sector10, _sector4;
        /// <summary>
        /// Declared from 10 down to 1, but _wedgeUpgradeNodes orders them 1 to 10, so index 0 is
        /// wedge1.
        /// </summary>
        protected ControlNode _wedge10, _wedge9, _wedge8, _wedge7, _wedge6,
            _wedge5, _wedge4, _wedge3, _wedge2, _wedge1;
        /// <summary>
        /// Overlay toggled by Fade_Show, Fade_Hide and Fade_Default. Its child fade_sectors chooses
        /// which wedge the highlight singles out.
        /// </summary>
        protected ControlNode _fade;
        protected ContainerNode _benefitsHolder;
        protected ContainerNode _txt_left;
        protected ButtonNode _collectButton;
        protected ContainerNode _rewardtxt;
        protected BitmapTextNode _txt_coins;
        protected ControlNode _reward_tooltip;
        protected ButtonNode _greatBtn;
        protected BitmapTextNode _jackpot_txt;
        protected ButtonNode _restartButton;
        protected BitmapTextNode _level_txttxt_jackpots;
        protected BitmapTextNode _next_level_txttxt_jackpots;
        protected ControlNode _fade_sectors;
        protected MultilineBitmapTextNode _txt;
        protected LinearLayoutGroupNode _collectRewardHolder;
        /// <summary>
        /// Each sector holds a txt_reward container with txt1 and txt2 children. Their coinsTxt
        /// texts feed the regular and upgraded views respectively.
        /// </summary>
        protected ContainerNode _sector1txt_reward, _sector2txt_reward, _sector3txt_reward, _sector5txt_reward, _sector6txt_reward,
            _sector7txt_reward, _sector8txt_reward, _sector9txt_reward, _sector10txt_reward, _sector4txt_reward;
        protected ContainerNode _wedge10icons, _wedge9icons, _wedge8icons, _wedge7icons, _wedge6icons,
            _wedge5icons, _wedge4icons, _wedge3icons, _wedge2icons, _wedge1icons;
        protected ControlNode _sector1txt_rewardtxt1, _sector2txt_rewardtxt1, _sector3txt_rewardtxt1, _sector5txt_rewardtxt1, _sector6txt_rewardtxt1,
            _sector7txt_rewardtxt1, _sector8txt_rewardtxt1, _sector9txt_rewardtxt1, _sector10txt_rewardtxt1, _sector4txt_rewardtxt1;
        protected ControlNode _sector1txt_rewardtxt2, _sector2txt_rewardtxt2, _sector3txt_rewardtxt2, _sector5txt_rewardtxt2, _sector6txt_rewardtxt2,
            _sector7txt_rewardtxt2, _sector8txt_rewardtxt2, _sector9txt_rewardtxt2, _sector10txt_rewardtxt2, _sector4txt_rewardtxt2;
        /// <summary>
        /// The win_1 node of each wedge. These are the sector nodes of the regular view, and their
        /// current state (Diamond, DiamondAnim or Jackpot) decides the win and upgrade animations.
        /// </summary>
        protected ControlNode _wedge10iconswin_1, _wedge9iconswin_1, _wedge8iconswin_1, _wedge7iconswin_1, _wedge6iconswin_1,
            _wedge5iconswin_1, _wedge4iconswin_1, _wedge3iconswin_1, _wedge2iconswin_1, _wedge1iconswin_1;
        /// <summary>
        /// The win_2 node of each wedge, forming the upgraded view. Its state is compared with the
        /// win_1 node at the same index during an upgrade.
        /// </summary>
        protected ControlNode _wedge10iconswin_2, _wedge9iconswin_2, _wedge8iconswin_2, _wedge7iconswin_2, _wedge6iconswin_2,
            _wedge5iconswin_2, _wedge4iconswin_2, _wedge3iconswin_2, _wedge2iconswin_2, _wedge1iconswin_2;
        /// <summary>
        /// Coin amount texts. txt1 versions go to the regular view and txt2 versions to the
        /// upgraded one, and RenderWheelCoins writes them through whichever view is current.
        /// </summary>
        protected BitmapTextNode _sector1txt_rewardtxt1coinsTxt, _sector1txt_rewardtxt2coinsTxt,
            _sector2txt_rewardtxt1coinsTxt, _sector2txt_rewardtxt2coinsTxt,
            _sector3txt_rewardtxt1coinsTxt, _sector3txt_rewardtxt2coinsTxt,
            _sector5txt_rewardtxt1coinsTxt, _sector5txt_rewardtxt2coinsTxt,
            _sector6txt_rewardtxt1coinsTxt, _sector6txt_rewardtxt2coinsTxt,
            _sector7txt_rewardtxt1coinsTxt, _sector7txt_rewardtxt2coinsTxt,
            _sector8txt_rewardtxt1coinsTxt, _sector8txt_rewardtxt2coinsTxt,
            _sector9txt_rewardtxt1coinsTxt, _sector9txt_rewardtxt2coinsTxt,
            _sector10txt_rewardtxt1coinsTxt, _sector10txt_rewardtxt2coinsTxt,
            _sector4txt_rewardtxt1coinsTxt, _sector4txt_rewardtxt2coinsTxt;
        /// <summary>
        /// Holders under win_1 and win_2 that receive reward icons from RenderWheelIcon, again
        /// picked through the current view.
        /// </summary>
        protected ContainerNode _wedge10iconswin_1holder, _wedge10iconswin_2holder,
            _wedge9iconswin_1holder, _wedge9iconswin_2holder,
            _wedge8iconswin_1holder, _wedge8iconswin_2holder,
            _wedge7iconswin_1holder, _wedge7iconswin_2holder,
            _wedge6iconswin_1holder, _wedge6iconswin_2holder,
            _wedge5iconswin_1holder, _wedge5iconswin_2holder,
            _wedge4iconswin_1holder, _wedge4iconswin_2holder,
            _wedge3iconswin_1holder, _wedge3iconswin_2holder,
            _wedge2iconswin_1holder, _wedge2iconswin_2holder,
            _wedge1iconswin_1holder, _wedge1iconswin_2holder;
        /// <summary>
        /// Jackpot children of the win nodes. Only the win_1 ones are placed in
        /// _jackpotWinAnimations and get the Win event when a jackpot sector wins.
        /// </summary>
        protected ControlNode _wedge10iconswin_1jackpot, _wedge10iconswin_2jackpot,
            _wedge9iconswin_1jackpot, _wedge9iconswin_2jackpot,
            _wedge8iconswin_1jackpot, _wedge8iconswin_2jackpot,
            _wedge7iconswin_1jackpot, _wedge7iconswin_2jackpot,
            _wedge6iconswin_1jackpot, _wedge6iconswin_2jackpot,
            _wedge5iconswin_1jackpot, _wedge5iconswin_2jackpot,
            _wedge4iconswin_1jackpot, _wedge4iconswin_2jackpot,
            _wedge3iconswin_1jackpot, _wedge3iconswin_2jackpot,
            _wedge2iconswin_1jackpot, _wedge2iconswin_2jackpot,
            _wedge1iconswin_1jackpot, _wedge1iconswin_2jackpot;
        protected ContainerNode _wedge10iconswin_1diamond_sector, _wedge10iconswin_2diamond_sector,
            _wedge9iconswin_1diamond_sector, _wedge9iconswin_2diamond_sector,
            _wedge8iconswin_1diamond_sector, _wedge8iconswin_2diamond_sector,
            _wedge7iconswin_1diamond_sector, _wedge7iconswin_2diamond_sector,
            _wedge6iconswin_1diamond_sector, _wedge6iconswin_2diamond_sector,
            _wedge5iconswin_1diamond_sector, _wedge5iconswin_2diamond_sector,
            _wedge4iconswin_1diamond_sector, _wedge4iconswin_2diamond_sector,
            _wedge3iconswin_1diamond_sector, _wedge3iconswin_2diamond_sector,
            _wedge2iconswin_1diamond_sector, _wedge2iconswin_2diamond_sector,
            _wedge1iconswin_1diamond_sector, _wedge1iconswin_2diamond_sector;
        protected ContainerNode _wedge10iconswin_1jackpotjackpot, _wedge10iconswin_2jackpotjackpot,
            _wedge9iconswin_1jackpotjackpot, _wedge9iconswin_2jackpotjackpot,
            _wedge8iconswin_1jackpotjackpot, _wedge8iconswin_2jackpotjackpot,
            _wedge7iconswin_1jackpotjackpot, _wedge7iconswin_2jackpotjackpot,
            _wedge6iconswin_1jackpotjackpot, _wedge6iconswin_2jackpotjackpot,
            _wedge5iconswin_1jackpotjackpot, _wedge5iconswin_2jackpotjackpot,
            _wedge4iconswin_1jackpotjackpot, _wedge4iconswin_2jackpotjackpot,
            _wedge3iconswin_1jackpotjackpot, _wedge3iconswin_2jackpotjackpot,
            _wedge2iconswin_1jackpotjackpot, _wedge2iconswin_2jackpotjackpot,
            _wedge1iconswin_1jackpotjackpot, _wedge1iconswin_2jackpotjackpot;
        protected BitmapTextNode _wedge10iconswin_1diamond_sectordiamondCoinsTxt, _wedge10iconswin_2diamond_sectordiamondCoinsTxt,
            _wedge9iconswin_1diamond_sectordiamondCoinsTxt, _wedge9iconswin_2diamond_sectordiamondCoinsTxt,
            _wedge8iconswin_1diamond_sectordiamondCoinsTxt, _wedge8iconswin_2diamond_sectordiamondCoinsTxt,
            _wedge7iconswin_1diamond_sectordiamondCoinsTxt, _wedge7iconswin_2diamond_sectordiamondCoinsTxt,
            _wedge6iconswin_1diamond_sectordiamondCoinsTxt, _wedge6iconswin_2diamond_sectordiamondCoinsTxt,
            _wedge5iconswin_1diamond_sectordiamondCoinsTxt, _wedge5iconswin_2diamond_sectordiamondCoinsTxt,
            _wedge4iconswin_1diamond_sectordiamondCoinsTxt, _wedge4iconswin_2diamond_sectordiamondCoinsTxt,
            _wedge3iconswin_1diamond_sectordiamondCoinsTxt, _wedge3iconswin_2diamond_sectordiamondCoinsTxt,
            _wedge2iconswin_1diamond_sectordiamondCoinsTxt, _wedge2iconswin_2diamond_sectordiamondCoinsTxt,
            _wedge1iconswin_1diamond_sectordiamondCoinsTxt, _wedge1iconswin_2diamond_sectordiamondCoinsTxt;
        protected ContainerNode _wedge10iconswin_1jackpotjackpottxt, _wedge10iconswin_2jackpotjackpottxt,
            _wedge9iconswin_1jackpotjackpottxt, _wedge9iconswin_2jackpotjackpottxt,
            _wedge8iconswin_1jackpotjackpottxt, _wedge8iconswin_2jackpotjackpottxt,
            _wedge7iconswin_1jackpotjackpottxt, _wedge7iconswin_2jackpotjackpottxt,
            _wedge6iconswin_1jackpotjackpottxt, _wedge6iconswin_2jackpotjackpottxt,
            _wedge5iconswin_1jackpotjackpottxt, _wedge5iconswin_2jackpotjackpottxt,
            _wedge4iconswin_1jackpotjackpottxt, _wedge4iconswin_2jackpotjackpottxt,
            _wedge3iconswin_1jackpotjackpottxt, _wedge3iconswin_2jackpotjackpottxt,
            _wedge2iconswin_1jackpotjackpottxt, _wedge2iconswin_2jackpotjackpottxt,
            _wedge1iconswin_1jackpotjackpottxt, _wedge1iconswin_2jackpotjackpottxt;

        /// <summary>
        /// Raised from the button click handlers set up in OnInitialize. Each is invoked with the
        /// null-conditional operator, so a click with no subscriber does nothing.
        /// </summary>
        public event Action Spin;
        public event Action Collect;
        public event Action TeaseAccept;
        public event Action Restart;
        public event Action Respin;
        public event Action CloseRespinPp;

        /// <summary>
        /// Transform of the container under which the sectors, wedges, win overlays and fade are
        /// looked up. A change made through it applies to that whole subtree together.
        /// </summary>
        public TransformModel WheelTransform => _sectors.TransformModel;
        /// <summary>
        /// Reads the current view, so it counts the upgraded nodes after SwitchToUpgradedSectors.
        /// Both views are built with ten nodes.
        /// </summary>
        public int SectorsCount => SectorsView.Sectors.Count;
        /// <summary>
        /// Starts as the regular view in OnInitialize. Only SwitchToUpgradedSectors changes it, and
        /// nothing here switches it back.
        /// </summary>
        public PetWheelSectorsView SectorsView { get; private set; }
        public ContainerNode FlyCoinsHolder => _flyCoins;
        /// <summary>
        /// Text nodes for the diamond and jackpot totals, exposed so callers can pass them to
        /// SetTotalAmountTextValue.
        /// </summary>
        public BitmapTextNode DiamondAmountText => _diamondText;
        public BitmapTextNode JackpotAmountText => _jackpotText;
        
        /// <summary>
        /// Hands the scene node to the popup base. Node lookup happens later in
        /// InitializeComponents, not here.
        /// </summary>
        public PetWheelScreen(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Builds all index-based structures from the resolved node fields and wires the buttons.
        /// If it ran before InitializeComponents, every list would hold nulls and the button
        /// subscriptions would throw.
        /// </summary>
        protected override void OnInitialize()
        {
            // The base initialization runs first, so anything it prepares is in place before the
            // sector views and handlers are built.
            base.OnInitialize();
            // The three lists passed to each view are aligned by index: position k holds the win
            // node, coin text and icon holder of wedge k+1. Adding or reordering an entry in one
            // list without the others would make icons and coins land on different wedges.
            _regularSectors = new PetWheelSectorsView(
                sectors: new List<ControlNode>
                    { _wedge1iconswin_1, _wedge2iconswin_1, _wedge3iconswin_1, _wedge4iconswin_1, _wedge5iconswin_1, _wedge6iconswin_1, _wedge7iconswin_1, _wedge8iconswin_1, _wedge9iconswin_1, _wedge10iconswin_1 },
                coinsNodes: new List<BitmapTextNode>
                    { _sector1txt_rewardtxt1coinsTxt, _sector2txt_rewardtxt1coinsTxt, _sector3txt_rewardtxt1coinsTxt, _sector4txt_rewardtxt1coinsTxt, _sector5txt_rewardtxt1coinsTxt, _sector6txt_rewardtxt1coinsTxt, _sector7txt_rewardtxt1coinsTxt, _sector8txt_rewardtxt1coinsTxt, _sector9txt_rewardtxt1coinsTxt, _sector10txt_rewardtxt1coinsTxt },
                rewardNodes: new List<ContainerNode>
                    { _wedge1iconswin_1holder, _wedge2iconswin_1holder, _wedge3iconswin_1holder, _wedge4iconswin_1holder, _wedge5iconswin_1holder, _wedge6iconswin_1holder, _wedge7iconswin_1holder, _wedge8iconswin_1holder, _wedge9iconswin_1holder, _wedge10iconswin_1holder }
                );

            // Same layout as the regular view but made of the win_2, txt2 and win_2 holder nodes.
            // It stays unused for rendering until SwitchToUpgradedSectors.
            _upgradedSectors = new PetWheelSectorsView(
                sectors: new List<ControlNode>
                    { _wedge1iconswin_2, _wedge2iconswin_2, _wedge3iconswin_2, _wedge4iconswin_2, _wedge5iconswin_2, _wedge6iconswin_2, _wedge7iconswin_2, _wedge8iconswin_2, _wedge9iconswin_2, _wedge10iconswin_2 },
                coinsNodes: new List<BitmapTextNode>
                    { _sector1txt_rewardtxt2coinsTxt, _sector2txt_rewardtxt2coinsTxt, _sector3txt_rewardtxt2coinsTxt, _sector4txt_rewardtxt2coinsTxt, _sector5txt_rewardtxt2coinsTxt, _sector6txt_rewardtxt2coinsTxt, _sector7txt_rewardtxt2coinsTxt, _sector8txt_rewardtxt2coinsTxt, _sector9txt_rewardtxt2coinsTxt, _sector10txt_rewardtxt2coinsTxt },
                rewardNodes: new List<ContainerNode>
                    { _wedge1iconswin_2holder, _wedge2iconswin_2holder, _wedge3iconswin_2holder, _wedge4iconswin_2holder, _wedge5iconswin_2holder, _wedge6iconswin_2holder, _wedge7iconswin_2holder, _wedge8iconswin_2holder, _wedge9iconswin_2holder, _wedge10iconswin_2holder }
                );

            // Rendering calls target the regular nodes until the caller switches views.
            SectorsView = _regularSectors;

            // Each sector's current angle is captured now. GetSectorAngle returns these stored
            // values instead of reading the nodes again, so it keeps answering with the layout as
            // it was at initialization.
            _sectorAngles = new List<float>
            {
                _sector1.TransformModel.Angle,
                _sector2.TransformModel.Angle,
                _sector3.TransformModel.Angle,
                _sector4.TransformModel.Angle,
                _sector5.TransformModel.Angle,
                _sector6.TransformModel.Angle,
                _sector7.TransformModel.Angle,
                _sector8.TransformModel.Angle,
                _sector9.TransformModel.Angle,
                _sector10.TransformModel.Angle
            };
            // Wedge nodes in numeric order, matching every other per-index list, for the Upgrade
            // event in UpgradeWheelAsync.
            _wedgeUpgradeNodes = new List<ControlNode>
            {
                _wedge1,
                _wedge2,
                _wedge3,
                _wedge4,
                _wedge5,
                _wedge6,
                _wedge7,
                _wedge8,
                _wedge9,
                _wedge10
            };

            // Sector nodes in numeric order. Their count also sets the modulo used to order the
            // upgrade animations.
            _sectorsUpgradeNodes = new List<ControlNode>
            {
                _sector1,
                _sector2,
                _sector3,
                _sector4,
                _sector5,
                _sector6,
                _sector7,
                _sector8,
                _sector9,
                _sector10
            };

            // Maps index k to the fade_sectors event for wedge k+1, so ShowWedgeHighlight(2, …)
            // sends Wedge3.
            _fadeSwitchActions = new List<Action>
            {
                FadeSectors_Wedge1,
                FadeSectors_Wedge2,
                FadeSectors_Wedge3,
                FadeSectors_Wedge4,
                FadeSectors_Wedge5,
                FadeSectors_Wedge6,
                FadeSectors_Wedge7,
                FadeSectors_Wedge8,
                FadeSectors_Wedge9,
                FadeSectors_Wedge10
            };

            // Maps index k to the Anim event of win_sector_(k+1). HighlightWinningWedge plays it
            // for every win, whatever the sector type.
            _wedgeWinAnimations = new List<Action>
            {
                WinSector1_Anim,
                WinSector2_Anim,
                WinSector3_Anim,
                WinSector4_Anim,
                WinSector5_Anim,
                WinSector6_Anim,
                WinSector7_Anim,
                WinSector8_Anim,
                WinSector9_Anim,
                WinSector10_Anim
            };

            // Maps index k to the Win event of wedge k+1's win_1 jackpot child, used only when
            // that regular sector is in the Jackpot state.
            _jackpotWinAnimations = new List<Action>
            {
                Wedge1iconswin1jackpot_Win,
                Wedge2iconswin1jackpot_Win,
                Wedge3iconswin1jackpot_Win,
                Wedge4iconswin1jackpot_Win,
                Wedge5iconswin1jackpot_Win,
                Wedge6iconswin1jackpot_Win,
                Wedge7iconswin1jackpot_Win,
                Wedge8iconswin1jackpot_Win,
                Wedge9iconswin1jackpot_Win,
                Wedge10iconswin1jackpot_Win
            };

            // Maps index k to the DiamondAnim event of wedge k+1's win_1 node, used only when that
            // regular sector is in the Diamond state.
            _diamondWinAnimations = new List<Action>
            {
                Wedge1iconswin1_DiamondAnim,
                Wedge2iconswin1_DiamondAnim,
                Wedge3iconswin1_DiamondAnim,
                Wedge4iconswin1_DiamondAnim,
                Wedge5iconswin1_DiamondAnim,
                Wedge6iconswin1_DiamondAnim,
                Wedge7iconswin1_DiamondAnim,
                Wedge8iconswin1_DiamondAnim,
                Wedge9iconswin1_DiamondAnim,
                Wedge10iconswin1_DiamondAnim
            };

            // Spin and respin go through named handlers; the other buttons use inline lambdas,
            // which cannot be unsubscribed later.
            _spinBtn.Clicked += OnSpinClicked;
            _respinBtn.Clicked += OnRespinClicked;
            _collectButton.Clicked += () => Collect?.Invoke();
            _greatBtn.Clicked += () => TeaseAccept?.Invoke();
            _restartButton.Clicked += () => Restart?.Invoke();
            _closeRespinPP.Clicked += () => CloseRespinPp?.Invoke();

            // Both close buttons start hidden. SetLockedState reveals the main one and
            // ShowCloseRespinBtn the respin one.
            _closeBtn.Visible = false;
            _closeRespinPP.Visible = false;
        }
        
        /// <summary>
        /// Adds the icon under the holder of the zero-based sector in the current view. Calling
        /// twice for one sector adds a second child instead of replacing the first.
        /// </summary>
        public void RenderWheelIcon(int sector, AbstractNode icon)
        {
            SectorsView.RewardNodes[sector].AddChild(icon);
        }

        /// <summary>
        /// Writes the amount in short notation into the current view's coin text for that sector.
        /// After SwitchToUpgradedSectors the txt2 texts are written and the txt1 texts keep their
        /// old values.
        /// </summary>
        public void RenderWheelCoins(int sector, long amount)
        {
            SectorsView.CoinsNodes[sector].TextRenderer.Text = amount.ToShortNotation();
        }

        /// <summary>
        /// Only forwards the click to Spin. This handler changes no button state and does not lock
        /// the button itself.
        /// </summary>
        private void OnSpinClicked()
        {
            Spin?.Invoke();
        }
        
        private void OnRespinClicked()
        {
            Respin?.Invoke();
        }

        /// <summary>
        /// Only sets the Disabled flag. The visual Disable state is sent separately by
        /// SetLockedState through SpinBtn_Disable.
        /// </summary>
        public void LockSpinButton()
        {
            _spinBtn.Disabled = true;
        }
        
        public void LockCollectButton()
        {
            _collectButton.Disabled = true;
        }
        
        /// <summary>
        /// Writes a preformatted string into whichever total text the caller passes, typically
        /// DiamondAmountText or JackpotAmountText.
        /// </summary>
        public void SetTotalAmountTextValue(BitmapTextNode amountText, string value) => amountText.TextRenderer.Text = value;
        
        /// <summary>
        /// Returns the angle captured in OnInitialize for the zero-based index. Index 0 is sector1
        /// and an index of 10 or more throws.
        /// </summary>
        public float GetSectorAngle(int sectorIndex)
        {
            return _sectorAngles[sectorIndex];
        }

        /// <summary>
        /// From here on, RenderWheelIcon, RenderWheelCoins and SectorsCount use the win_2 nodes.
        /// HighlightWinningWedge and UpgradeWheelAsync still read the regular view for their state
        /// checks.
        /// </summary>
        public void SwitchToUpgradedSectors()
        {
            SectorsView = _upgradedSectors;
        }

        /// <summary>
        /// Puts the wheel in a locked state. It shows the close button, disables the spin button
        /// both as a flag and as a visual state, and when treats are still needed lowers the panel
        /// to show how many.
        /// </summary>
        public void SetLockedState(int treatsToUnlock)
        {
            _closeBtn.Visible = true;
            LockSpinButton();
            SpinBtn_Disable();

            // When the count is zero or negative, the panel is left in its current state and the
            // counter text is not touched. For example, 3 lowers the panel and shows the number 3.
            if (treatsToUnlock > 0)
            {
                Panel_Lower();
                _txt.TextRenderer.Number = treatsToUnlock;
            }
        }

        /// <summary>
        /// Plays the win presentation for a zero-based wedge index. It runs the win-sector
        /// animation, then highlights the wedge without auto-hide so the fade stays until
        /// HideFadeAsync or another highlight, and finally adds a diamond or jackpot effect if the
        /// regular sector holds one.
        /// </summary>
        public void HighlightWinningWedge(int index)
        {
            // Indexes are checked here first: an out-of-range index throws before any highlight or
            // state change happens.
            _wedgeWinAnimations[index]();
            // Without auto-hide, any earlier pending hide is cancelled and none is scheduled, so
            // the fade stays shown.
            ShowWedgeHighlight(index, false);

            // Diamond
            if (_regularSectors.Sectors[index].IsInState(States.Diamond))
            {
                // The diamond check comes first, so a sector whose regular node reports Diamond
                // never takes the jackpot path. The total-amount node's win event is chosen by
                // IsDiamondActive before the sector's own diamond animation plays.
                DiamondOrJackpotWin();
                _diamondWinAnimations[index]();
            }
            // Jackpot
            else if (_regularSectors.Sectors[index].IsInState(States.Jackpot))
            {
                // Reached only when the regular node is not in Diamond but is in Jackpot. It plays
                // the total-amount win event, then the Win event on that wedge's win_1 jackpot
                // child.
                DiamondOrJackpotWin();
                _jackpotWinAnimations[index]();
            }
        }

        /// <summary>
        /// Highlights one wedge and can hide the fade again after FadeOutDelayMs. Being async void,
        /// it returns to the caller at its first await and cannot be awaited. Each call cancels the
        /// previous call's pending hide, so only the latest highlight can hide the fade.
        /// </summary>
        private async void ShowWedgeHighlight(int index, bool withAutoHide)
        {
            // Cancelling here stops an earlier auto-hide that would otherwise hide the highlight
            // that is about to be shown.
            _fadeCts?.Cancel();
            _fadeCts = null;

            // The fade_sectors event picks the wedge before the fade is shown, so the overlay
            // appears already focused on this index.
            _fadeSwitchActions[index]();
            Fade_Show();

            // When auto-hide is off, the method ends here with no token source stored.
            if (withAutoHide)
            {
                try
                {
                    // A fresh source for each call, stored in the shared field so the next call
                    // can cancel this one's wait.
                    _fadeCts = new CancellationTokenSource();
                    // Waits 450 ms measured on the popup's frame pulse. A cancellation that
                    // surfaces as OperationCanceledException is caught below.
                    await GameTimer.Wait(FadeOutDelayMs, FramePulse, _fadeCts.Token);

                    // Reads the shared field after the wait. The fade is hidden only if the
                    // current source reports no cancellation; the 400 ms upgrade chain cancels
                    // every hide except the last.
                    if (!_fadeCts.IsCancellationRequested)
                    {
                        Fade_Hide();
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }
        }
        
        /// <summary>
        /// Sends the Default event to the fade at once, then posts Hide and returns the posted
        /// event's task so the caller can await it. Any pending auto-hide is not cancelled here.
        /// </summary>
        public Task HideFadeAsync()
        {
            Fade_Default();
            return _fade.PostStateMachineEventAsync(States.Hide);
        }
        
        /// <summary>
        /// Picks the hide event to match how the panel was shown: HideJackpot if it is in the
        /// Jackpot state, plain Hide for every other state.
        /// </summary>
        public void HideCollectPanel()
        {
            if (_panel.IsInState(States.Jackpot))
            {
                Panel_HideJackpot();
            }
            else
            {
                Panel_Hide();
            }
        }
        
        /// <summary>
        /// Plays the upgrade sweep across all sectors, one every 400 ms, starting at the sector
        /// given by the offset and wrapping around. Cancellation through the token ends it quietly
        /// without skipping the catch. The fade is reset to Default only when every sector task
        /// finished without being cancelled.
        /// </summary>
        public async Task UpgradeWheelAsync(int animationIndexOffset, CancellationToken token)
        {
            try
            {
                // ToList starts every sector task now, so all delays count from the same moment.
                // Position = (i − offset + count) % count. With offset 3 and 10 sectors, index 3
                // gets 0 ms, index 4 gets 400 ms, index 9 gets 2400 ms, index 0 gets 2800 ms and
                // index 2 gets 3600 ms. Offsets from 0 to the sector count keep every delay
                // non-negative.
                var animationTasks = _sectorsUpgradeNodes.Select(async (t, i) => await ScheduleAnimation(i, (i - animationIndexOffset + _sectorsUpgradeNodes.Count) % _sectorsUpgradeNodes.Count)).ToList();
                
                // The sound starts after all tasks exist. A sector with a zero delay may already
                // have begun its highlight by then.
                WedgesUpgradingSound_WedgesUpgradingSoundPlay();
                // Waits for every sector, including the awaited state events in each. If the token
                // is cancelled, this await throws OperationCanceledException, which is swallowed
                // below, and Fade_Default is skipped.
                await Task.WhenAll(animationTasks);

                // Resets the fade after the whole sweep. By this time the last highlight may
                // already have hidden the fade through its own 450 ms timer.
                Fade_Default();
            }
            catch (OperationCanceledException)
            {
            }
            
            // Runs one sector's part of the sweep. It waits for its turn, highlights the wedge
            // with auto-hide, then animates the change from the regular to the upgraded sector by
            // comparing the win_1 and win_2 node states at the same index.
            async Task ScheduleAnimation(int index, int animationIndex)
            {
                // Delay is position × 400 ms. For position 5 that is 2000 ms after
                // UpgradeWheelAsync started.
                await GameTimer.Wait(animationIndex * TransitionDelayMs, FramePulse, token);
                // Also covers a wait that returns normally after cancellation, so no highlight or
                // state event is sent for a cancelled sweep.
                if (token.IsCancellationRequested) return;

                // True when the regular node is in Diamond or DiamondAnim and the upgraded node is
                // in Diamond. Such a sector is only highlighted, with no upgrade animation.
                var isPrevSectorDiamond = (_regularSectors.Sectors[index].IsInState(States.Diamond) || _regularSectors.Sectors[index].IsInState(States.DiamondAnim)) && _upgradedSectors.Sectors[index].IsInState(States.Diamond);
                // True unless both the regular and the upgraded node are in Jackpot. For example,
                // regular Jackpot with upgraded Default gives true, so that sector gets the plain
                // wedge and sector animation.
                var isPrevSectorJackpot = !_regularSectors.Sectors[index].IsInState(States.Jackpot) || !_upgradedSectors.Sectors[index].IsInState(States.Jackpot);
                
                // Highlights every reached sector, whatever its type. Its 450 ms auto-hide is
                // cancelled by the next sector's highlight 400 ms later.
                ShowWedgeHighlight(index, true);

                // The diamond-to-diamond case stops after the highlight.
                if (isPrevSectorDiamond)
                {
                    return;
                }

                // A sector becoming diamond only in the upgraded view. Its states are posted one
                // after another, each awaited: the upgraded node is reset to Default, the wedge
                // plays Upgrade, then the upgraded node plays DiamondIntro. Because of the early
                // return above, the regular node here is in neither Diamond nor DiamondAnim.
                if (!_regularSectors.Sectors[index].IsInState(States.Diamond) && _upgradedSectors.Sectors[index].IsInState(States.Diamond))
                {
                    await _upgradedSectors.Sectors[index].PostStateMachineEventAsync(States.Default, token);
                    await _wedgeUpgradeNodes[index].PostStateMachineEventAsync(States.Upgrade, token);
                    await _upgradedSectors.Sectors[index].PostStateMachineEventAsync(States.DiamondIntro, token);
                }
                else if(isPrevSectorJackpot)
                {
                    // For every other case except jackpot in both views, the wedge Upgrade and
                    // sector Anim events are posted together and awaited as a pair. A sector that
                    // is a jackpot in both views gets only the highlight.
                    await Task.WhenAll(
                        _wedgeUpgradeNodes[index].PostStateMachineEventAsync(States.Upgrade, token),
                        _sectorsUpgradeNodes[index].PostStateMachineEventAsync(States.Anim, token));
                }
            }
        }

        /// <summary>
        /// Jackpot amounts go to the jackpot text with comma separators; other amounts go to the
        /// coins text in short notation. Only one of the two texts changes per call.
        /// </summary>
        public void RenderCollectCoins(long coins, bool isJackpot)
        {
            if (!isJackpot)
            {
                _txt_coins.TextRenderer.Text = coins.ToShortNotation();
            }
            else
            {
                _jackpot_txt.TextRenderer.Text = coins.ToCommaSeparatedString();
            }
        }

        /// <summary>
        /// Shows one reward icon in the collect panel. The caller hands the icon over: a null icon
        /// is ignored, and if the holder is already disposed the icon is disposed here instead of
        /// being attached to a dead node.
        /// </summary>
        public void RenderCollectReward(UiControl rewardIcon)
        {
            if (rewardIcon == null)
            {
                return;
            }

            // Prevents adding a child to a disposed holder, for example when the popup closed
            // before the reward icon arrived.
            if (_collectRewardHolder.IsDisposed)
            {
                rewardIcon.Dispose();
                return;
            }

            // SetSingleChild is used rather than AddChild, so repeated calls go through the
            // holder's single-child setter and do not simply stack icons.
            _collectRewardHolder.SetSingleChild(rewardIcon);
        }

        /// <summary>
        /// Shows the panel for true and returns it to Default for false. Calling it again with the
        /// same value re-sends the same event.
        /// </summary>
        public void SetSweetPassEnabled(bool value)
        {
            if (value)
            {
                SweetPass_Show();
            }
            else
            {
                SweetPass_Default();
            }
        }

        /// <summary>
        /// Formats the price with comma separators and its fractional part. If formatting returns
        /// null, an empty string is written instead.
        /// </summary>
        public void SetRespinTxt(double price) => _respinAmount.TextRenderer.Text = price.ToCommaSeparatedStringWithFractional() ?? "";

        public void ShowCloseRespinBtn() => _closeRespinPP.Visible = true;
        
        /// <summary>
        /// Only sets the Disabled flag. Visual respin states are sent separately through
        /// RespinBtnOff or the RespinBtn_ helpers.
        /// </summary>
        public void LockRespinButton() => _respinBtn.Disabled = true;

        public void HideCloseRespinBtn() => _closeRespinPP.Visible = false;

        // Animations

        public void RespinBtnOff() => RespinBtn_Off();

        public void SetBoostedReward() => SweetPass_BoostedRewards();

        /// <summary>
        /// Adds a child each call, so calling it twice shows two sets of benefit icons.
        /// </summary>
        public void AddBenefitIcons(BenefitIconsUiControl benefitIcons) => _benefitsHolder.AddChild(benefitIcons);

        /// <summary>
        /// The cast to Action gives the conditional a delegate type, so whichever method is picked
        /// can be invoked at once. The diamond win is chosen only when IsDiamondActive is true.
        /// </summary>
        public void DiamondOrJackpotWin() => (IsDiamondActive() ? (Action)JackpotTotalAmount_DiamondJackpotWin : JackpotTotalAmount_JackpotWin)();
        
        /// <summary>
        /// Diamond mode is read from the total-amount node's current state, not from any field, so
        /// it follows whatever events were last sent to that node.
        /// </summary>
        private bool IsDiamondActive() => _jackpotTotalAmount.IsInState(States.DiamondJackpot) || _jackpotTotalAmount.IsInState(States.DiamondJackpotIdle);

        /// <summary>
        /// Plays the outro before the popup closes, unless the wheel is already in SpinHide. Being
        /// async void, it returns to the caller at the await, so base.Close can run after Close
        /// itself has returned.
        /// </summary>
        public override async void Close()
        {
            // When the wheel has already reached SpinHide, the outro and the wait are skipped and
            // the popup closes at once.
            if (!_wheelwheel.IsInState(States.SpinHide))
            {
                (IsDiamondActive() ? (Action)JackpotTotalAmount_DiamondJackpotOutro : JackpotTotalAmount_JackpotOutro)();
                // The jackpot outro event is sent first, without waiting. The wheel's SpinHide is
                // awaited before closing so the hide plays on a live scene.
                await _wheelwheel.PostStateMachineEventAsync(States.SpinHide);
            }
            
            // Reached on both paths. In the animated path it runs only after the posted SpinHide
            // task completes.
            base.Close();
        }

        /// <summary>
        /// Returns true and does nothing else, so the base implementation does not run for back
        /// navigation on this popup.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }

        /// <summary>
        /// Every wrapper from here on sends one event from States to one node with SendEvent,
        /// returning nothing and starting no wait. Where the code needs to wait for a state, it
        /// uses PostStateMachineEventAsync instead.
        /// </summary>
        public void Bgbg_Init() => _bgbg.StateMachine.SendEvent(States.Init);
        public void Bgbg_Hide() => _bgbg.StateMachine.SendEvent(States.Hide);
        /// <summary>
        /// SpinHide is also the state Close checks. After Wheelwheel_SpinHide, Close skips its
        /// outro and closes at once.
        /// </summary>
        public void Wheelwheel_SpinWheel() => _wheelwheel.StateMachine.SendEvent(States.SpinWheel);
        public void Wheelwheel_SpinHide() => _wheelwheel.StateMachine.SendEvent(States.SpinHide);

        /// <summary>
        /// Win overlay wrappers. Only the Anim variants are placed in _wedgeWinAnimations; Default
        /// is left to callers to reset an overlay.
        /// </summary>
        public void WinSector1_Default() => _win_sector_1.StateMachine.SendEvent(States.Default);
        public void WinSector1_Anim() => _win_sector_1.StateMachine.SendEvent(States.Anim);
        public void WinSector2_Default() => _win_sector_2.StateMachine.SendEvent(States.Default);
        public void WinSector2_Anim() => _win_sector_2.StateMachine.SendEvent(States.Anim);
        public void WinSector3_Default() => _win_sector_3.StateMachine.SendEvent(States.Default);
        public void WinSector3_Anim() => _win_sector_3.StateMachine.SendEvent(States.Anim);
        public void WinSector4_Default() => _win_sector_4.StateMachine.SendEvent(States.Default);
        public void WinSector4_Anim() => _win_sector_4.StateMachine.SendEvent(States.Anim);
        public void WinSector5_Default() => _win_sector_5.StateMachine.SendEvent(States.Default);
        public void WinSector5_Anim() => _win_sector_5.StateMachine.SendEvent(States.Anim);
        public void WinSector6_Default() => _win_sector_6.StateMachine.SendEvent(States.Default);
        public void WinSector6_Anim() => _win_sector_6.StateMachine.SendEvent(States.Anim);
        public void WinSector7_Default() => _win_sector_7.StateMachine.SendEvent(States.Default);
        public void WinSector7_Anim() => _win_sector_7.StateMachine.SendEvent(States.Anim);
        public void WinSector8_Default() => _win_sector_8.StateMachine.SendEvent(States.Default);
        public void WinSector8_Anim() => _win_sector_8.StateMachine.SendEvent(States.Anim);
        public void WinSector9_Default() => _win_sector_9.StateMachine.SendEvent(States.Default);
        public void WinSector9_Anim() => _win_sector_9.StateMachine.SendEvent(States.Anim);
        public void WinSector10_Default() => _win_sector_10.StateMachine.SendEvent(States.Default);
        public void WinSector10_Anim() => _win_sector_10.StateMachine.SendEvent(States.Anim);

        /// <summary>
        /// Sector wrappers. UpgradeWheelAsync does not use these; it posts Anim to the same nodes
        /// through _sectorsUpgradeNodes so it can await them.
        /// </summary>
        public void Sector1_Static() => _sector1.StateMachine.SendEvent(States.Static);
        public void Sector1_Anim() => _sector1.StateMachine.SendEvent(States.Anim);
        public void Sector2_Static() => _sector2.StateMachine.SendEvent(States.Static);
        public void Sector2_Anim() => _sector2.StateMachine.SendEvent(States.Anim);
        public void Sector3_Static() => _sector3.StateMachine.SendEvent(States.Static);
        public void Sector3_Anim() => _sector3.StateMachine.SendEvent(States.Anim);
        public void Sector5_Static() => _sector5.StateMachine.SendEvent(States.Static);
        public void Sector5_Anim() => _sector5.StateMachine.SendEvent(States.Anim);
        public void Sector6_Static() => _sector6.StateMachine.SendEvent(States.Static);
        public void Sector6_Anim() => _sector6.StateMachine.SendEvent(States.Anim);
        public void Sector7_Static() => _sector7.StateMachine.SendEvent(States.Static);
        public void Sector7_Anim() => _sector7.StateMachine.SendEvent(States.Anim);
        public void Sector8_Static() => _sector8.StateMachine.SendEvent(States.Static);
        public void Sector8_Anim() => _sector8.StateMachine.SendEvent(States.Anim);
        public void Sector9_Static() => _sector9.StateMachine.SendEvent(States.Static);
        public void Sector9_Anim() => _sector9.StateMachine.SendEvent(States.Anim);
        public void Sector10_Static() => _sector10.StateMachine.SendEvent(States.Static);
        public void Sector10_Anim() => _sector10.StateMachine.SendEvent(States.Anim);
        public void Sector4_Static() => _sector4.StateMachine.SendEvent(States.Static);
        public void Sector4_Anim() => _sector4.StateMachine.SendEvent(States.Anim);

        /// <summary>
        /// Wedge wrappers grouped by number. Each wedge has a base node, win_1 and win_2 nodes, and
        /// their jackpot children. The win_1 DiamondAnim and jackpot Win wrappers are the ones
        /// HighlightWinningWedge reaches through its lists.
        /// </summary>
        public void Wedge10_Static() => _wedge10.StateMachine.SendEvent(States.Static);
        public void Wedge10_Upgrade() => _wedge10.StateMachine.SendEvent(States.Upgrade);
        /// <summary>
        /// The state set here by Wedge10iconswin1_Jackpot or _Diamond is what HighlightWinningWedge
        /// and UpgradeWheelAsync later read with IsInState. Callers must set sector types before
        /// those methods run.
        /// </summary>
        public void Wedge10iconswin1_Default() => _wedge10iconswin_1.StateMachine.SendEvent(States.Default);
        public void Wedge10iconswin1_Jackpot() => _wedge10iconswin_1.StateMachine.SendEvent(States.Jackpot);
        public void Wedge10iconswin1_Diamond() => _wedge10iconswin_1.StateMachine.SendEvent(States.Diamond);
        public void Wedge10iconswin1_DiamondIntro() => _wedge10iconswin_1.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge10iconswin1_DiamondAnim() => _wedge10iconswin_1.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge10iconswin1jackpot_Default() => _wedge10iconswin_1jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge10iconswin1jackpot_Win() => _wedge10iconswin_1jackpot.StateMachine.SendEvent(States.Win);
        /// <summary>
        /// win_2 counterparts. Their Diamond or Jackpot state is compared with win_1 during an
        /// upgrade, so they must be set before UpgradeWheelAsync is called.
        /// </summary>
        public void Wedge10iconswin2_Default() => _wedge10iconswin_2.StateMachine.SendEvent(States.Default);
        public void Wedge10iconswin2_Jackpot() => _wedge10iconswin_2.StateMachine.SendEvent(States.Jackpot);
        public void Wedge10iconswin2_Diamond() => _wedge10iconswin_2.StateMachine.SendEvent(States.Diamond);
        public void Wedge10iconswin2_DiamondIntro() => _wedge10iconswin_2.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge10iconswin2_DiamondAnim() => _wedge10iconswin_2.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge10iconswin2jackpot_Default() => _wedge10iconswin_2jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge10iconswin2jackpot_Win() => _wedge10iconswin_2jackpot.StateMachine.SendEvent(States.Win);

        public void Wedge9_Static() => _wedge9.StateMachine.SendEvent(States.Static);
        public void Wedge9_Upgrade() => _wedge9.StateMachine.SendEvent(States.Upgrade);
        public void Wedge9iconswin1_Default() => _wedge9iconswin_1.StateMachine.SendEvent(States.Default);
        public void Wedge9iconswin1_Jackpot() => _wedge9iconswin_1.StateMachine.SendEvent(States.Jackpot);
        public void Wedge9iconswin1_Diamond() => _wedge9iconswin_1.StateMachine.SendEvent(States.Diamond);
        public void Wedge9iconswin1_DiamondIntro() => _wedge9iconswin_1.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge9iconswin1_DiamondAnim() => _wedge9iconswin_1.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge9iconswin1jackpot_Default() => _wedge9iconswin_1jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge9iconswin1jackpot_Win() => _wedge9iconswin_1jackpot.StateMachine.SendEvent(States.Win);
        public void Wedge9iconswin2_Default() => _wedge9iconswin_2.StateMachine.SendEvent(States.Default);
        public void Wedge9iconswin2_Jackpot() => _wedge9iconswin_2.StateMachine.SendEvent(States.Jackpot);
        public void Wedge9iconswin2_Diamond() => _wedge9iconswin_2.StateMachine.SendEvent(States.Diamond);
        public void Wedge9iconswin2_DiamondIntro() => _wedge9iconswin_2.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge9iconswin2_DiamondAnim() => _wedge9iconswin_2.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge9iconswin2jackpot_Default() => _wedge9iconswin_2jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge9iconswin2jackpot_Win() => _wedge9iconswin_2jackpot.StateMachine.SendEvent(States.Win);

        public void Wedge8_Static() => _wedge8.StateMachine.SendEvent(States.Static);
        public void Wedge8_Upgrade() => _wedge8.StateMachine.SendEvent(States.Upgrade);
        public void Wedge8iconswin1_Default() => _wedge8iconswin_1.StateMachine.SendEvent(States.Default);
        public void Wedge8iconswin1_Jackpot() => _wedge8iconswin_1.StateMachine.SendEvent(States.Jackpot);
        public void Wedge8iconswin1_Diamond() => _wedge8iconswin_1.StateMachine.SendEvent(States.Diamond);
        public void Wedge8iconswin1_DiamondIntro() => _wedge8iconswin_1.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge8iconswin1_DiamondAnim() => _wedge8iconswin_1.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge8iconswin1jackpot_Default() => _wedge8iconswin_1jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge8iconswin1jackpot_Win() => _wedge8iconswin_1jackpot.StateMachine.SendEvent(States.Win);
        public void Wedge8iconswin2_Default() => _wedge8iconswin_2.StateMachine.SendEvent(States.Default);
        public void Wedge8iconswin2_Jackpot() => _wedge8iconswin_2.StateMachine.SendEvent(States.Jackpot);
        public void Wedge8iconswin2_Diamond() => _wedge8iconswin_2.StateMachine.SendEvent(States.Diamond);
        public void Wedge8iconswin2_DiamondIntro() => _wedge8iconswin_2.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge8iconswin2_DiamondAnim() => _wedge8iconswin_2.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge8iconswin2jackpot_Default() => _wedge8iconswin_2jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge8iconswin2jackpot_Win() => _wedge8iconswin_2jackpot.StateMachine.SendEvent(States.Win);

        public void Wedge7_Static() => _wedge7.StateMachine.SendEvent(States.Static);
        public void Wedge7_Upgrade() => _wedge7.StateMachine.SendEvent(States.Upgrade);
        public void Wedge7iconswin1_Default() => _wedge7iconswin_1.StateMachine.SendEvent(States.Default);
        public void Wedge7iconswin1_Jackpot() => _wedge7iconswin_1.StateMachine.SendEvent(States.Jackpot);
        public void Wedge7iconswin1_Diamond() => _wedge7iconswin_1.StateMachine.SendEvent(States.Diamond);
        public void Wedge7iconswin1_DiamondIntro() => _wedge7iconswin_1.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge7iconswin1_DiamondAnim() => _wedge7iconswin_1.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge7iconswin1jackpot_Default() => _wedge7iconswin_1jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge7iconswin1jackpot_Win() => _wedge7iconswin_1jackpot.StateMachine.SendEvent(States.Win);
        public void Wedge7iconswin2_Default() => _wedge7iconswin_2.StateMachine.SendEvent(States.Default);
        public void Wedge7iconswin2_Jackpot() => _wedge7iconswin_2.StateMachine.SendEvent(States.Jackpot);
        public void Wedge7iconswin2_Diamond() => _wedge7iconswin_2.StateMachine.SendEvent(States.Diamond);
        public void Wedge7iconswin2_DiamondIntro() => _wedge7iconswin_2.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge7iconswin2_DiamondAnim() => _wedge7iconswin_2.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge7iconswin2jackpot_Default() => _wedge7iconswin_2jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge7iconswin2jackpot_Win() => _wedge7iconswin_2jackpot.StateMachine.SendEvent(States.Win);

        public void Wedge6_Static() => _wedge6.StateMachine.SendEvent(States.Static);
        public void Wedge6_Upgrade() => _wedge6.StateMachine.SendEvent(States.Upgrade);
        public void Wedge6iconswin1_Default() => _wedge6iconswin_1.StateMachine.SendEvent(States.Default);
        public void Wedge6iconswin1_Jackpot() => _wedge6iconswin_1.StateMachine.SendEvent(States.Jackpot);
        public void Wedge6iconswin1_Diamond() => _wedge6iconswin_1.StateMachine.SendEvent(States.Diamond);
        public void Wedge6iconswin1_DiamondIntro() => _wedge6iconswin_1.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge6iconswin1_DiamondAnim() => _wedge6iconswin_1.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge6iconswin1jackpot_Default() => _wedge6iconswin_1jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge6iconswin1jackpot_Win() => _wedge6iconswin_1jackpot.StateMachine.SendEvent(States.Win);
        public void Wedge6iconswin2_Default() => _wedge6iconswin_2.StateMachine.SendEvent(States.Default);
        public void Wedge6iconswin2_Jackpot() => _wedge6iconswin_2.StateMachine.SendEvent(States.Jackpot);
        public void Wedge6iconswin2_Diamond() => _wedge6iconswin_2.StateMachine.SendEvent(States.Diamond);
        public void Wedge6iconswin2_DiamondIntro() => _wedge6iconswin_2.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge6iconswin2_DiamondAnim() => _wedge6iconswin_2.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge6iconswin2jackpot_Default() => _wedge6iconswin_2jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge6iconswin2jackpot_Win() => _wedge6iconswin_2jackpot.StateMachine.SendEvent(States.Win);

        public void Wedge5_Static() => _wedge5.StateMachine.SendEvent(States.Static);
        public void Wedge5_Upgrade() => _wedge5.StateMachine.SendEvent(States.Upgrade);
        public void Wedge5iconswin1_Default() => _wedge5iconswin_1.StateMachine.SendEvent(States.Default);
        public void Wedge5iconswin1_Jackpot() => _wedge5iconswin_1.StateMachine.SendEvent(States.Jackpot);
        public void Wedge5iconswin1_Diamond() => _wedge5iconswin_1.StateMachine.SendEvent(States.Diamond);
        public void Wedge5iconswin1_DiamondIntro() => _wedge5iconswin_1.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge5iconswin1_DiamondAnim() => _wedge5iconswin_1.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge5iconswin1jackpot_Default() => _wedge5iconswin_1jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge5iconswin1jackpot_Win() => _wedge5iconswin_1jackpot.StateMachine.SendEvent(States.Win);
        public void Wedge5iconswin2_Default() => _wedge5iconswin_2.StateMachine.SendEvent(States.Default);
        public void Wedge5iconswin2_Jackpot() => _wedge5iconswin_2.StateMachine.SendEvent(States.Jackpot);
        public void Wedge5iconswin2_Diamond() => _wedge5iconswin_2.StateMachine.SendEvent(States.Diamond);
        public void Wedge5iconswin2_DiamondIntro() => _wedge5iconswin_2.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge5iconswin2_DiamondAnim() => _wedge5iconswin_2.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge5iconswin2jackpot_Default() => _wedge5iconswin_2jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge5iconswin2jackpot_Win() => _wedge5iconswin_2jackpot.StateMachine.SendEvent(States.Win);

        public void Wedge4_Static() => _wedge4.StateMachine.SendEvent(States.Static);
        public void Wedge4_Upgrade() => _wedge4.StateMachine.SendEvent(States.Upgrade);
        public void Wedge4iconswin1_Default() => _wedge4iconswin_1.StateMachine.SendEvent(States.Default);
        public void Wedge4iconswin1_Jackpot() => _wedge4iconswin_1.StateMachine.SendEvent(States.Jackpot);
        public void Wedge4iconswin1_Diamond() => _wedge4iconswin_1.StateMachine.SendEvent(States.Diamond);
        public void Wedge4iconswin1_DiamondIntro() => _wedge4iconswin_1.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge4iconswin1_DiamondAnim() => _wedge4iconswin_1.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge4iconswin1jackpot_Default() => _wedge4iconswin_1jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge4iconswin1jackpot_Win() => _wedge4iconswin_1jackpot.StateMachine.SendEvent(States.Win);
        public void Wedge4iconswin2_Default() => _wedge4iconswin_2.StateMachine.SendEvent(States.Default);
        public void Wedge4iconswin2_Jackpot() => _wedge4iconswin_2.StateMachine.SendEvent(States.Jackpot);
        public void Wedge4iconswin2_Diamond() => _wedge4iconswin_2.StateMachine.SendEvent(States.Diamond);
        public void Wedge4iconswin2_DiamondIntro() => _wedge4iconswin_2.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge4iconswin2_DiamondAnim() => _wedge4iconswin_2.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge4iconswin2jackpot_Default() => _wedge4iconswin_2jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge4iconswin2jackpot_Win() => _wedge4iconswin_2jackpot.StateMachine.SendEvent(States.Win);

        public void Wedge3_Static() => _wedge3.StateMachine.SendEvent(States.Static);
        public void Wedge3_Upgrade() => _wedge3.StateMachine.SendEvent(States.Upgrade);
        public void Wedge3iconswin1_Default() => _wedge3iconswin_1.StateMachine.SendEvent(States.Default);
        public void Wedge3iconswin1_Jackpot() => _wedge3iconswin_1.StateMachine.SendEvent(States.Jackpot);
        public void Wedge3iconswin1_Diamond() => _wedge3iconswin_1.StateMachine.SendEvent(States.Diamond);
        public void Wedge3iconswin1_DiamondIntro() => _wedge3iconswin_1.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge3iconswin1_DiamondAnim() => _wedge3iconswin_1.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge3iconswin1jackpot_Default() => _wedge3iconswin_1jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge3iconswin1jackpot_Win() => _wedge3iconswin_1jackpot.StateMachine.SendEvent(States.Win);
        public void Wedge3iconswin2_Default() => _wedge3iconswin_2.StateMachine.SendEvent(States.Default);
        public void Wedge3iconswin2_Jackpot() => _wedge3iconswin_2.StateMachine.SendEvent(States.Jackpot);
        public void Wedge3iconswin2_Diamond() => _wedge3iconswin_2.StateMachine.SendEvent(States.Diamond);
        public void Wedge3iconswin2_DiamondIntro() => _wedge3iconswin_2.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge3iconswin2_DiamondAnim() => _wedge3iconswin_2.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge3iconswin2jackpot_Default() => _wedge3iconswin_2jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge3iconswin2jackpot_Win() => _wedge3iconswin_2jackpot.StateMachine.SendEvent(States.Win);

        public void Wedge2_Static() => _wedge2.StateMachine.SendEvent(States.Static);
        public void Wedge2_Upgrade() => _wedge2.StateMachine.SendEvent(States.Upgrade);
        public void Wedge2iconswin1_Default() => _wedge2iconswin_1.StateMachine.SendEvent(States.Default);
        public void Wedge2iconswin1_Jackpot() => _wedge2iconswin_1.StateMachine.SendEvent(States.Jackpot);
        public void Wedge2iconswin1_Diamond() => _wedge2iconswin_1.StateMachine.SendEvent(States.Diamond);
        public void Wedge2iconswin1_DiamondIntro() => _wedge2iconswin_1.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge2iconswin1_DiamondAnim() => _wedge2iconswin_1.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge2iconswin1jackpot_Default() => _wedge2iconswin_1jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge2iconswin1jackpot_Win() => _wedge2iconswin_1jackpot.StateMachine.SendEvent(States.Win);
        public void Wedge2iconswin2_Default() => _wedge2iconswin_2.StateMachine.SendEvent(States.Default);
        public void Wedge2iconswin2_Jackpot() => _wedge2iconswin_2.StateMachine.SendEvent(States.Jackpot);
        public void Wedge2iconswin2_Diamond() => _wedge2iconswin_2.StateMachine.SendEvent(States.Diamond);
        public void Wedge2iconswin2_DiamondIntro() => _wedge2iconswin_2.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge2iconswin2_DiamondAnim() => _wedge2iconswin_2.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge2iconswin2jackpot_Default() => _wedge2iconswin_2jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge2iconswin2jackpot_Win() => _wedge2iconswin_2jackpot.StateMachine.SendEvent(States.Win);

        public void Wedge1_Static() => _wedge1.StateMachine.SendEvent(States.Static);
        public void Wedge1_Upgrade() => _wedge1.StateMachine.SendEvent(States.Upgrade);
        public void Wedge1iconswin1_Default() => _wedge1iconswin_1.StateMachine.SendEvent(States.Default);
        public void Wedge1iconswin1_Jackpot() => _wedge1iconswin_1.StateMachine.SendEvent(States.Jackpot);
        public void Wedge1iconswin1_Diamond() => _wedge1iconswin_1.StateMachine.SendEvent(States.Diamond);
        public void Wedge1iconswin1_DiamondIntro() => _wedge1iconswin_1.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge1iconswin1_DiamondAnim() => _wedge1iconswin_1.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge1iconswin1jackpot_Default() => _wedge1iconswin_1jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge1iconswin1jackpot_Win() => _wedge1iconswin_1jackpot.StateMachine.SendEvent(States.Win);
        public void Wedge1iconswin2_Default() => _wedge1iconswin_2.StateMachine.SendEvent(States.Default);
        public void Wedge1iconswin2_Jackpot() => _wedge1iconswin_2.StateMachine.SendEvent(States.Jackpot);
        public void Wedge1iconswin2_Diamond() => _wedge1iconswin_2.StateMachine.SendEvent(States.Diamond);
        public void Wedge1iconswin2_DiamondIntro() => _wedge1iconswin_2.StateMachine.SendEvent(States.DiamondIntro);
        public void Wedge1iconswin2_DiamondAnim() => _wedge1iconswin_2.StateMachine.SendEvent(States.DiamondAnim);
        public void Wedge1iconswin2jackpot_Default() => _wedge1iconswin_2jackpot.StateMachine.SendEvent(States.Default);
        public void Wedge1iconswin2jackpot_Win() => _wedge1iconswin_2jackpot.StateMachine.SendEvent(States.Win);

        /// <summary>
        /// Fade wrappers. Show and Hide are driven by ShowWedgeHighlight, and Default by
        /// HideFadeAsync and the end of UpgradeWheelAsync.
        /// </summary>
        public void Fade_Default() => _fade.StateMachine.SendEvent(States.Default);
        public void Fade_Show() => _fade.StateMachine.SendEvent(States.Show);
        public void Fade_Hide() => _fade.StateMachine.SendEvent(States.Hide);
        public void Fade_Upgrade() => _fade.StateMachine.SendEvent(States.Upgrade);

        /// <summary>
        /// Selects which wedge fade_sectors singles out. Called through _fadeSwitchActions with
        /// zero-based indexes, so index 0 reaches FadeSectors_Wedge1.
        /// </summary>
        public void FadeSectors_Wedge1() => _fade_sectors.StateMachine.SendEvent(States.Wedge1);
        public void FadeSectors_Wedge2() => _fade_sectors.StateMachine.SendEvent(States.Wedge2);
        public void FadeSectors_Wedge3() => _fade_sectors.StateMachine.SendEvent(States.Wedge3);
        public void FadeSectors_Wedge4() => _fade_sectors.StateMachine.SendEvent(States.Wedge4);
        public void FadeSectors_Wedge5() => _fade_sectors.StateMachine.SendEvent(States.Wedge5);
        public void FadeSectors_Wedge6() => _fade_sectors.StateMachine.SendEvent(States.Wedge6);
        public void FadeSectors_Wedge7() => _fade_sectors.StateMachine.SendEvent(States.Wedge7);
        public void FadeSectors_Wedge8() => _fade_sectors.StateMachine.SendEvent(States.Wedge8);
        public void FadeSectors_Wedge9() => _fade_sectors.StateMachine.SendEvent(States.Wedge9);
        public void FadeSectors_Wedge10() => _fade_sectors.StateMachine.SendEvent(States.Wedge10);

        /// <summary>
        /// Arrow speed wrappers. None is called inside this class.
        /// </summary>
        public void Arrow_Static() => _arrow.StateMachine.SendEvent(States.Static);
        public void Arrow_HighSpeed() => _arrow.StateMachine.SendEvent(States.HighSpeed);
        public void Arrow_MiddleSpeed() => _arrow.StateMachine.SendEvent(States.MiddleSpeed);
        public void Arrow_Finish() => _arrow.StateMachine.SendEvent(States.Finish);

        /// <summary>
        /// Visual button states only. They do not change the Disabled flags set by LockSpinButton,
        /// LockCollectButton or LockRespinButton.
        /// </summary>
        public void SpinBtn_Up() => _spinBtn.StateMachine.SendEvent(States.Up);
        public void SpinBtn_Disable() => _spinBtn.StateMachine.SendEvent(States.Disable);
        public void RespinBtn_Off() => _respinBtn.StateMachine.SendEvent(States.Off);
        public void RespinBtn_IntroRespin() => _respinBtn.StateMachine.SendEvent(States.IntroRespin);
        public void RespinBtn_Up() => _respinBtn.StateMachine.SendEvent(States.Up);
        public void RespinBtn_Disable() => _respinBtn.StateMachine.SendEvent(States.Disable);
        public void RespinBtn_Up2() => _respinBtn.StateMachine.SendEvent(States.Up2);
        public void RespinBtn_Disable2() => _respinBtn.StateMachine.SendEvent(States.Disable2);
        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent(States.Up);
        public void CloseBtn_Disable() => _closeBtn.StateMachine.SendEvent(States.Disable);
        public void CloseRespinPP_Up() => _closeRespinPP.StateMachine.SendEvent(States.Up);
        public void CloseRespinPP_Disable() => _closeRespinPP.StateMachine.SendEvent(States.Disable);

        /// <summary>
        /// Panel wrappers. HideCollectPanel checks for the Jackpot state sent by Panel_Jackpot to
        /// choose its hide event, and SetLockedState sends Lower.
        /// </summary>
        public void Panel_Default() => _panel.StateMachine.SendEvent(States.Default);
        public void Panel_Show() => _panel.StateMachine.SendEvent(States.Show);
        public void Panel_Hide() => _panel.StateMachine.SendEvent(States.Hide);
        public void Panel_Upgrade() => _panel.StateMachine.SendEvent(States.Upgrade);
        public void Panel_Jackpot() => _panel.StateMachine.SendEvent(States.Jackpot);
        public void Panel_HideJackpot() => _panel.StateMachine.SendEvent(States.HideJackpot);
        public void Panel_Lower() => _panel.StateMachine.SendEvent(States.Lower);
        public void Panel_LowerHide() => _panel.StateMachine.SendEvent(States.LowerHide);
        public void Panel_ShowRestart() => _panel.StateMachine.SendEvent(States.ShowRestart);
        public void Panel_PurchaseBenefitsIntro() => _panel.StateMachine.SendEvent(States.PurchaseBenefitsIntro);
        public void Panel_PurchaseBenefitsOutro() => _panel.StateMachine.SendEvent(States.PurchaseBenefitsOutro);

        public void CollectButton_Up() => _collectButton.StateMachine.SendEvent(States.Up);
        public void RewardTooltip_Default() => _reward_tooltip.StateMachine.SendEvent(States.Default);
        public void RewardTooltip_Inbox() => _reward_tooltip.StateMachine.SendEvent(States.Inbox);
        public void RewardTooltip_Activate() => _reward_tooltip.StateMachine.SendEvent(States.Activate);
        public void GreatBtn_Up() => _greatBtn.StateMachine.SendEvent(States.Up);
        public void RestartButton_Up() => _restartButton.StateMachine.SendEvent(States.Up);

        /// <summary>
        /// Ribbon and ribbon background wrappers. The current and next backgrounds take the same
        /// four jackpot events.
        /// </summary>
        public void Ribbon_Default() => _ribbon.StateMachine.SendEvent(States.Default);
        public void Ribbon_Show() => _ribbon.StateMachine.SendEvent(States.Show);
        public void Ribbon_Upgrade() => _ribbon.StateMachine.SendEvent(States.Upgrade);
        public void Ribbon_ShowDiamond() => _ribbon.StateMachine.SendEvent(States.ShowDiamond);
        public void Ribbon_UpgradeDiamond() => _ribbon.StateMachine.SendEvent(States.UpgradeDiamond);
        public void RibbonBg_Jackpot() => _ribbon_bg.StateMachine.SendEvent(States.Jackpot);
        public void RibbonBg_Jackpots() => _ribbon_bg.StateMachine.SendEvent(States.Jackpots);
        public void RibbonBg_DiamondJackpot() => _ribbon_bg.StateMachine.SendEvent(States.DiamondJackpot);
        public void RibbonBg_DiamondJackpots() => _ribbon_bg.StateMachine.SendEvent(States.DiamondJackpots);
        public void NextRibbonBg_Jackpot() => _next_ribbon_bg.StateMachine.SendEvent(States.Jackpot);
        public void NextRibbonBg_Jackpots() => _next_ribbon_bg.StateMachine.SendEvent(States.Jackpots);
        public void NextRibbonBg_DiamondJackpot() => _next_ribbon_bg.StateMachine.SendEvent(States.DiamondJackpot);
        public void NextRibbonBg_DiamondJackpots() => _next_ribbon_bg.StateMachine.SendEvent(States.DiamondJackpots);

        /// <summary>
        /// SetSweetPassEnabled and SetBoostedReward route through these three wrappers.
        /// </summary>
        public void SweetPass_Default() => _sweetPass.StateMachine.SendEvent(States.Default);
        public void SweetPass_Show() => _sweetPass.StateMachine.SendEvent(States.Show);
        public void SweetPass_BoostedRewards() => _sweetPass.StateMachine.SendEvent(States.BoostedRewards);

        /// <summary>
        /// The total-amount node's state drives IsDiamondActive. Entering DiamondJackpot or
        /// DiamondJackpotIdle switches later win and outro events to their diamond versions.
        /// </summary>
        public void JackpotTotalAmount_Off() => _jackpotTotalAmount.StateMachine.SendEvent(States.Off);
        public void JackpotTotalAmount_JackpotIn() => _jackpotTotalAmount.StateMachine.SendEvent(States.JackpotIn);
        public void JackpotTotalAmount_JackpotIddle() => _jackpotTotalAmount.StateMachine.SendEvent(States.JackpotIddle);
        public void JackpotTotalAmount_JackpotChange() => _jackpotTotalAmount.StateMachine.SendEvent(States.JackpotChange);
        public void JackpotTotalAmount_JackpotOut() => _jackpotTotalAmount.StateMachine.SendEvent(States.JackpotOut);
        public void JackpotTotalAmount_DiamondJackpot() => _jackpotTotalAmount.StateMachine.SendEvent(States.DiamondJackpot);
        public void JackpotTotalAmount_DiamondJackpotIdle() => _jackpotTotalAmount.StateMachine.SendEvent(States.DiamondJackpotIdle);
        public void JackpotTotalAmount_DiamondJackpotUpgrade() => _jackpotTotalAmount.StateMachine.SendEvent(States.DiamondJackpotUpgrade);
        public void JackpotTotalAmount_DiamondWin() => _jackpotTotalAmount.StateMachine.SendEvent(States.DiamondWin);
        public void JackpotTotalAmount_DiamondJackpotWin() => _jackpotTotalAmount.StateMachine.SendEvent(States.DiamondJackpotWin);
        public void JackpotTotalAmount_DiamondJackpotOutro() => _jackpotTotalAmount.StateMachine.SendEvent(States.DiamondJackpotOutro);
        public void JackpotTotalAmount_Jackpot() => _jackpotTotalAmount.StateMachine.SendEvent(States.Jackpot);
        public void JackpotTotalAmount_JackpotIdle() => _jackpotTotalAmount.StateMachine.SendEvent(States.JackpotIdle);
        public void JackpotTotalAmount_JackpotWin() => _jackpotTotalAmount.StateMachine.SendEvent(States.JackpotWin);
        public void JackpotTotalAmount_JackpotOutro() => _jackpotTotalAmount.StateMachine.SendEvent(States.JackpotOutro);

        /// <summary>
        /// The stop wrapper is public only; the play event is sent by UpgradeWheelAsync.
        /// </summary>
        public void WedgesUpgradingSound_WedgesUpgradingStop() => _wedgesUpgradingSound.StateMachine.SendEvent(States.WedgesUpgradingStop);
        public void WedgesUpgradingSound_WedgesUpgradingSoundPlay() => _wedgesUpgradingSound.StateMachine.SendEvent(States.WedgesUpgradingSoundPlay);

        /// <summary>
        /// Resolves every node field by id, parent first, so each lookup runs on an already found
        /// container. Ids are searched inside the given parent, which is why the same id resolves
        /// to different nodes under different parents. Moving a lookup above the one that resolves
        /// its parent would call FindById on null.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The two top-level roots come from the scene object. Everything else is found inside
            // them or their descendants.
            _bg = _sceneObject.FindById<BoundsLayoutElementNode>("bg");
            _wheel = _sceneObject.FindById<BoundsLayoutElementNode>("wheel");
            // Inner nodes share the ids bg and wheel with their outer containers and are found
            // inside them, giving separate control nodes for state events.
            _bgbg = _bg.FindById<ControlNode>("bg");
            _wheelwheel = _wheel.FindById<ControlNode>("wheel");
            _flyCoins = _wheel.FindById<ControlNode>("flyCoins");
            _wedgesUpgradingSound = _wheel.FindById<ControlNode>("wedgesUpgradingSound");
            _sectors_anim = _wheelwheel.FindById<ContainerNode>("sectors_anim");
            _frame = _wheelwheel.FindById<ContainerNode>("frame");
            _spinBtn = _wheelwheel.FindById<ButtonNode>("spinBtn");
            _respinBtn = _wheelwheel.FindById<ButtonNode>("respinBtn");
            _closeBtn = _wheelwheel.FindById<ButtonNode>("CloseBtn");
            _closeRespinPP = _wheelwheel.FindById<ButtonNode>("closeRespinPP");
            _panel = _wheelwheel.FindById<ControlNode>("panel");
            _ribbon = _wheelwheel.FindById<ControlNode>("ribbon");
            _sweetPass = _wheelwheel.FindById<ControlNode>("sweetPass");
            _jackpotTotalAmount = _wheelwheel.FindById<ControlNode>("jackpotTotalAmount");
            // Sectors sit under sectors_anim, and every sector, wedge, win overlay and the fade
            // are then looked up inside this container.
            _sectors = _sectors_anim.FindById<ContainerNode>("sectors");
            _arrow = _frame.FindById<ControlNode>("arrow");
            _respinTxt = _respinBtn.FindById<MultilineBitmapTextNode>("respinTxt");
            _respinAmount = _respinBtn.FindById<BitmapTextNode>("respinAmount");
            _purchaseBenefitsIntro = _panel.FindById<ContainerNode>("purchaseBenefitsIntro");
            _ribbon_bg = _ribbon.FindById<ControlNode>("ribbon_bg");
            _level_txt = _ribbon.FindById<ContainerNode>("level_txt");
            _next_ribbon_bg = _ribbon.FindById<ControlNode>("next_ribbon_bg");
            _next_level_txt = _ribbon.FindById<ContainerNode>("next_level_txt");
            _sP_logo = _sweetPass.FindById<ContainerNode>("SP_logo");
            _br = _sweetPass.FindById<ContainerNode>("br");
            _diamond_ICON = _jackpotTotalAmount.FindById<ContainerNode>("diamond_ICON");
            _diamondText = _jackpotTotalAmount.FindById<BitmapTextNode>("diamondText");
            _jackpotText = _jackpotTotalAmount.FindById<BitmapTextNode>("jackpotText");
            _jackpotWinValue = _jackpotTotalAmount.FindById<BitmapTextNode>("jackpotWinValue");
            _win_sector_1 = _sectors.FindById<ControlNode>("win_sector_1");
            _win_sector_2 = _sectors.FindById<ControlNode>("win_sector_2");
            _win_sector_3 = _sectors.FindById<ControlNode>("win_sector_3");
            _win_sector_4 = _sectors.FindById<ControlNode>("win_sector_4");
            _win_sector_5 = _sectors.FindById<ControlNode>("win_sector_5");
            _win_sector_6 = _sectors.FindById<ControlNode>("win_sector_6");
            _win_sector_7 = _sectors.FindById<ControlNode>("win_sector_7");
            _win_sector_8 = _sectors.FindById<ControlNode>("win_sector_8");
            _win_sector_9 = _sectors.FindById<ControlNode>("win_sector_9");
            _win_sector_10 = _sectors.FindById<ControlNode>("win_sector_10");
            _sector1 = _sectors.FindById<ControlNode>("sector1");
            _sector2 = _sectors.FindById<ControlNode>("sector2");
            _sector3 = _sectors.FindById<ControlNode>("sector3");
            _sector5 = _sectors.FindById<ControlNode>("sector5");
            _sector6 = _sectors.FindById<ControlNode>("sector6");
            _sector7 = _sectors.FindById<ControlNode>("sector7");
            _sector8 = _sectors.FindById<ControlNode>("sector8");
            _sector9 = _sectors.FindById<ControlNode>("sector9");
            _sector10 = _sectors.FindById<ControlNode>("sector10");
            _sector4 = _sectors.FindById<ControlNode>("sector4");
            _wedge10 = _sectors.FindById<ControlNode>("wedge10");
            _wedge9 = _sectors.FindById<ControlNode>("wedge9");
            _wedge8 = _sectors.FindById<ControlNode>("wedge8");
            _wedge7 = _sectors.FindById<ControlNode>("wedge7");
            _wedge6 = _sectors.FindById<ControlNode>("wedge6");
            _wedge5 = _sectors.FindById<ControlNode>("wedge5");
            _wedge4 = _sectors.FindById<ControlNode>("wedge4");
            _wedge3 = _sectors.FindById<ControlNode>("wedge3");
            _wedge2 = _sectors.FindById<ControlNode>("wedge2");
            _wedge1 = _sectors.FindById<ControlNode>("wedge1");
            // The fade is found inside the sectors container, and fade_sectors inside the fade
            // further down, so this line must stay above that lookup.
            _fade = _sectors.FindById<ControlNode>("fade");
            _benefitsHolder = _purchaseBenefitsIntro.FindById<ContainerNode>("benefitsHolder");
            _txt_left = _purchaseBenefitsIntro.FindById<ContainerNode>("txt_left");
            _collectButton = _purchaseBenefitsIntro.FindById<ButtonNode>("CollectButton");
            _rewardtxt = _purchaseBenefitsIntro.FindById<ContainerNode>("rewardtxt");
            _txt_coins = _purchaseBenefitsIntro.FindById<BitmapTextNode>("txt_coins");
            _reward_tooltip = _purchaseBenefitsIntro.FindById<ControlNode>("reward_tooltip");
            _greatBtn = _purchaseBenefitsIntro.FindById<ButtonNode>("GreatBtn");
            _jackpot_txt = _purchaseBenefitsIntro.FindById<BitmapTextNode>("jackpot_txt");
            _restartButton = _purchaseBenefitsIntro.FindById<ButtonNode>("RestartButton");
            // Both lookups use the id txt_jackpots, but under different parents, so they return
            // two separate text nodes.
            _level_txttxt_jackpots = _level_txt.FindById<BitmapTextNode>("txt_jackpots");
            _next_level_txttxt_jackpots = _next_level_txt.FindById<BitmapTextNode>("txt_jackpots");
            _fade_sectors = _fade.FindById<ControlNode>("fade_sectors");
            _txt = _txt_left.FindById<MultilineBitmapTextNode>("txt");
            _collectRewardHolder = _rewardtxt.FindById<LinearLayoutGroupNode>("collectRewardHolder");
            // Each sector has its own txt_reward child, resolved per sector because the id repeats
            // in all ten.
            _sector1txt_reward = _sector1.FindById<ContainerNode>("txt_reward");
            _sector2txt_reward = _sector2.FindById<ContainerNode>("txt_reward");
            _sector3txt_reward = _sector3.FindById<ContainerNode>("txt_reward");
            _sector5txt_reward = _sector5.FindById<ContainerNode>("txt_reward");
            _sector6txt_reward = _sector6.FindById<ContainerNode>("txt_reward");
            _sector7txt_reward = _sector7.FindById<ContainerNode>("txt_reward");
            _sector8txt_reward = _sector8.FindById<ContainerNode>("txt_reward");
            _sector9txt_reward = _sector9.FindById<ContainerNode>("txt_reward");
            _sector10txt_reward = _sector10.FindById<ContainerNode>("txt_reward");
            _sector4txt_reward = _sector4.FindById<ContainerNode>("txt_reward");
            _wedge10icons = _wedge10.FindById<ContainerNode>("icons");
            _wedge9icons = _wedge9.FindById<ContainerNode>("icons");
            _wedge8icons = _wedge8.FindById<ContainerNode>("icons");
            _wedge7icons = _wedge7.FindById<ContainerNode>("icons");
            _wedge6icons = _wedge6.FindById<ContainerNode>("icons");
            _wedge5icons = _wedge5.FindById<ContainerNode>("icons");
            _wedge4icons = _wedge4.FindById<ContainerNode>("icons");
            _wedge3icons = _wedge3.FindById<ContainerNode>("icons");
            _wedge2icons = _wedge2.FindById<ContainerNode>("icons");
            _wedge1icons = _wedge1.FindById<ContainerNode>("icons");
            _sector1txt_rewardtxt1 = _sector1txt_reward.FindById<ControlNode>("txt1");
            _sector2txt_rewardtxt1 = _sector2txt_reward.FindById<ControlNode>("txt1");
            _sector3txt_rewardtxt1 = _sector3txt_reward.FindById<ControlNode>("txt1");
            _sector5txt_rewardtxt1 = _sector5txt_reward.FindById<ControlNode>("txt1");
            _sector6txt_rewardtxt1 = _sector6txt_reward.FindById<ControlNode>("txt1");
            _sector7txt_rewardtxt1 = _sector7txt_reward.FindById<ControlNode>("txt1");
            _sector8txt_rewardtxt1 = _sector8txt_reward.FindById<ControlNode>("txt1");
            _sector9txt_rewardtxt1 = _sector9txt_reward.FindById<ControlNode>("txt1");
            _sector10txt_rewardtxt1 = _sector10txt_reward.FindById<ControlNode>("txt1");
            _sector4txt_rewardtxt1 = _sector4txt_reward.FindById<ControlNode>("txt1");
            _sector1txt_rewardtxt2 = _sector1txt_reward.FindById<ControlNode>("txt2");
            _sector2txt_rewardtxt2 = _sector2txt_reward.FindById<ControlNode>("txt2");
            _sector3txt_rewardtxt2 = _sector3txt_reward.FindById<ControlNode>("txt2");
            _sector5txt_rewardtxt2 = _sector5txt_reward.FindById<ControlNode>("txt2");
            _sector6txt_rewardtxt2 = _sector6txt_reward.FindById<ControlNode>("txt2");
            _sector7txt_rewardtxt2 = _sector7txt_reward.FindById<ControlNode>("txt2");
            _sector8txt_rewardtxt2 = _sector8txt_reward.FindById<ControlNode>("txt2");
            _sector9txt_rewardtxt2 = _sector9txt_reward.FindById<ControlNode>("txt2");
            _sector10txt_rewardtxt2 = _sector10txt_reward.FindById<ControlNode>("txt2");
            _sector4txt_rewardtxt2 = _sector4txt_reward.FindById<ControlNode>("txt2");
            // Each wedge's icons container holds win_1 and win_2. These become the sector nodes of
            // the regular and upgraded views.
            _wedge10iconswin_1 = _wedge10icons.FindById<ControlNode>("win_1");
            _wedge9iconswin_1 = _wedge9icons.FindById<ControlNode>("win_1");
            _wedge8iconswin_1 = _wedge8icons.FindById<ControlNode>("win_1");
            _wedge7iconswin_1 = _wedge7icons.FindById<ControlNode>("win_1");
            _wedge6iconswin_1 = _wedge6icons.FindById<ControlNode>("win_1");
            _wedge5iconswin_1 = _wedge5icons.FindById<ControlNode>("win_1");
            _wedge4iconswin_1 = _wedge4icons.FindById<ControlNode>("win_1");
            _wedge3iconswin_1 = _wedge3icons.FindById<ControlNode>("win_1");
            _wedge2iconswin_1 = _wedge2icons.FindById<ControlNode>("win_1");
            _wedge1iconswin_1 = _wedge1icons.FindById<ControlNode>("win_1");
            _wedge10iconswin_2 = _wedge10icons.FindById<ControlNode>("win_2");
            _wedge9iconswin_2 = _wedge9icons.FindById<ControlNode>("win_2");
            _wedge8iconswin_2 = _wedge8icons.FindById<ControlNode>("win_2");
            _wedge7iconswin_2 = _wedge7icons.FindById<ControlNode>("win_2");
            _wedge6iconswin_2 = _wedge6icons.FindById<ControlNode>("win_2");
            _wedge5iconswin_2 = _wedge5icons.FindById<ControlNode>("win_2");
            _wedge4iconswin_2 = _wedge4icons.FindById<ControlNode>("win_2");
            _wedge3iconswin_2 = _wedge3icons.FindById<ControlNode>("win_2");
            _wedge2iconswin_2 = _wedge2icons.FindById<ControlNode>("win_2");
            _wedge1iconswin_2 = _wedge1icons.FindById<ControlNode>("win_2");
            // coinsTxt repeats under every txt1 and txt2, so each is resolved inside its own
            // parent. The txt1 results feed the regular view and the txt2 results the upgraded
            // one.
            _sector1txt_rewardtxt1coinsTxt = _sector1txt_rewardtxt1.FindById<BitmapTextNode>("coinsTxt");
            _sector1txt_rewardtxt2coinsTxt = _sector1txt_rewardtxt2.FindById<BitmapTextNode>("coinsTxt");
            _sector2txt_rewardtxt1coinsTxt = _sector2txt_rewardtxt1.FindById<BitmapTextNode>("coinsTxt");
            _sector2txt_rewardtxt2coinsTxt = _sector2txt_rewardtxt2.FindById<BitmapTextNode>("coinsTxt");
            _sector3txt_rewardtxt1coinsTxt = _sector3txt_rewardtxt1.FindById<BitmapTextNode>("coinsTxt");
            _sector3txt_rewardtxt2coinsTxt = _sector3txt_rewardtxt2.FindById<BitmapTextNode>("coinsTxt");
            _sector5txt_rewardtxt1coinsTxt = _sector5txt_rewardtxt1.FindById<BitmapTextNode>("coinsTxt");
            _sector5txt_rewardtxt2coinsTxt = _sector5txt_rewardtxt2.FindById<BitmapTextNode>("coinsTxt");
            _sector6txt_rewardtxt1coinsTxt = _sector6txt_rewardtxt1.FindById<BitmapTextNode>("coinsTxt");
            _sector6txt_rewardtxt2coinsTxt = _sector6txt_rewardtxt2.FindById<BitmapTextNode>("coinsTxt");
            _sector7txt_rewardtxt1coinsTxt = _sector7txt_rewardtxt1.FindById<BitmapTextNode>("coinsTxt");
            _sector7txt_rewardtxt2coinsTxt = _sector7txt_rewardtxt2.FindById<BitmapTextNode>("coinsTxt");
            _sector8txt_rewardtxt1coinsTxt = _sector8txt_rewardtxt1.FindById<BitmapTextNode>("coinsTxt");
            _sector8txt_rewardtxt2coinsTxt = _sector8txt_rewardtxt2.FindById<BitmapTextNode>("coinsTxt");
            _sector9txt_rewardtxt1coinsTxt = _sector9txt_rewardtxt1.FindById<BitmapTextNode>("coinsTxt");
            _sector9txt_rewardtxt2coinsTxt = _sector9txt_rewardtxt2.FindById<BitmapTextNode>("coinsTxt");
            _sector10txt_rewardtxt1coinsTxt = _sector10txt_rewardtxt1.FindById<BitmapTextNode>("coinsTxt");
            _sector10txt_rewardtxt2coinsTxt = _sector10txt_rewardtxt2.FindById<BitmapTextNode>("coinsTxt");
            _sector4txt_rewardtxt1coinsTxt = _sector4txt_rewardtxt1.FindById<BitmapTextNode>("coinsTxt");
            _sector4txt_rewardtxt2coinsTxt = _sector4txt_rewardtxt2.FindById<BitmapTextNode>("coinsTxt");
            // Icon holders, resolved inside each win node. RenderWheelIcon adds children to them
            // through the current view.
            _wedge10iconswin_1holder = _wedge10iconswin_1.FindById<ContainerNode>("holder");
            _wedge10iconswin_2holder = _wedge10iconswin_2.FindById<ContainerNode>("holder");
            _wedge9iconswin_1holder = _wedge9iconswin_1.FindById<ContainerNode>("holder");
            _wedge9iconswin_2holder = _wedge9iconswin_2.FindById<ContainerNode>("holder");
            _wedge8iconswin_1holder = _wedge8iconswin_1.FindById<ContainerNode>("holder");
            _wedge8iconswin_2holder = _wedge8iconswin_2.FindById<ContainerNode>("holder");
            _wedge7iconswin_1holder = _wedge7iconswin_1.FindById<ContainerNode>("holder");
            _wedge7iconswin_2holder = _wedge7iconswin_2.FindById<ContainerNode>("holder");
            _wedge6iconswin_1holder = _wedge6iconswin_1.FindById<ContainerNode>("holder");
            _wedge6iconswin_2holder = _wedge6iconswin_2.FindById<ContainerNode>("holder");
            _wedge5iconswin_1holder = _wedge5iconswin_1.FindById<ContainerNode>("holder");
            _wedge5iconswin_2holder = _wedge5iconswin_2.FindById<ContainerNode>("holder");
            _wedge4iconswin_1holder = _wedge4iconswin_1.FindById<ContainerNode>("holder");
            _wedge4iconswin_2holder = _wedge4iconswin_2.FindById<ContainerNode>("holder");
            _wedge3iconswin_1holder = _wedge3iconswin_1.FindById<ContainerNode>("holder");
            _wedge3iconswin_2holder = _wedge3iconswin_2.FindById<ContainerNode>("holder");
            _wedge2iconswin_1holder = _wedge2iconswin_1.FindById<ContainerNode>("holder");
            _wedge2iconswin_2holder = _wedge2iconswin_2.FindById<ContainerNode>("holder");
            _wedge1iconswin_1holder = _wedge1iconswin_1.FindById<ContainerNode>("holder");
            _wedge1iconswin_2holder = _wedge1iconswin_2.FindById<ContainerNode>("holder");
            // The jackpot node of each win node, found before its own inner jackpot container
            // below, which uses the same id.
            _wedge10iconswin_1jackpot = _wedge10iconswin_1.FindById<ControlNode>("jackpot");
            _wedge10iconswin_2jackpot = _wedge10iconswin_2.FindById<ControlNode>("jackpot");
            _wedge9iconswin_1jackpot = _wedge9iconswin_1.FindById<ControlNode>("jackpot");
            _wedge9iconswin_2jackpot = _wedge9iconswin_2.FindById<ControlNode>("jackpot");
            _wedge8iconswin_1jackpot = _wedge8iconswin_1.FindById<ControlNode>("jackpot");
            _wedge8iconswin_2jackpot = _wedge8iconswin_2.FindById<ControlNode>("jackpot");
            _wedge7iconswin_1jackpot = _wedge7iconswin_1.FindById<ControlNode>("jackpot");
            _wedge7iconswin_2jackpot = _wedge7iconswin_2.FindById<ControlNode>("jackpot");
            _wedge6iconswin_1jackpot = _wedge6iconswin_1.FindById<ControlNode>("jackpot");
            _wedge6iconswin_2jackpot = _wedge6iconswin_2.FindById<ControlNode>("jackpot");
            _wedge5iconswin_1jackpot = _wedge5iconswin_1.FindById<ControlNode>("jackpot");
            _wedge5iconswin_2jackpot = _wedge5iconswin_2.FindById<ControlNode>("jackpot");
            _wedge4iconswin_1jackpot = _wedge4iconswin_1.FindById<ControlNode>("jackpot");
            _wedge4iconswin_2jackpot = _wedge4iconswin_2.FindById<ControlNode>("jackpot");
            _wedge3iconswin_1jackpot = _wedge3iconswin_1.FindById<ControlNode>("jackpot");
            _wedge3iconswin_2jackpot = _wedge3iconswin_2.FindById<ControlNode>("jackpot");
            _wedge2iconswin_1jackpot = _wedge2iconswin_1.FindById<ControlNode>("jackpot");
            _wedge2iconswin_2jackpot = _wedge2iconswin_2.FindById<ControlNode>("jackpot");
            _wedge1iconswin_1jackpot = _wedge1iconswin_1.FindById<ControlNode>("jackpot");
            _wedge1iconswin_2jackpot = _wedge1iconswin_2.FindById<ControlNode>("jackpot");
            _wedge10iconswin_1diamond_sector = _wedge10iconswin_1.FindById<ContainerNode>("diamond_sector");
            _wedge10iconswin_2diamond_sector = _wedge10iconswin_2.FindById<ContainerNode>("diamond_sector");
            _wedge9iconswin_1diamond_sector = _wedge9iconswin_1.FindById<ContainerNode>("diamond_sector");
            _wedge9iconswin_2diamond_sector = _wedge9iconswin_2.FindById<ContainerNode>("diamond_sector");
            _wedge8iconswin_1diamond_sector = _wedge8iconswin_1.FindById<ContainerNode>("diamond_sector");
            _wedge8iconswin_2diamond_sector = _wedge8iconswin_2.FindById<ContainerNode>("diamond_sector");
            _wedge7iconswin_1diamond_sector = _wedge7iconswin_1.FindById<ContainerNode>("diamond_sector");
            _wedge7iconswin_2diamond_sector = _wedge7iconswin_2.FindById<ContainerNode>("diamond_sector");
            _wedge6iconswin_1diamond_sector = _wedge6iconswin_1.FindById<ContainerNode>("diamond_sector");
            _wedge6iconswin_2diamond_sector = _wedge6iconswin_2.FindById<ContainerNode>("diamond_sector");
            _wedge5iconswin_1diamond_sector = _wedge5iconswin_1.FindById<ContainerNode>("diamond_sector");
            _wedge5iconswin_2diamond_sector = _wedge5iconswin_2.FindById<ContainerNode>("diamond_sector");
            _wedge4iconswin_1diamond_sector = _wedge4iconswin_1.FindById<ContainerNode>("diamond_sector");
            _wedge4iconswin_2diamond_sector = _wedge4iconswin_2.FindById<ContainerNode>("diamond_sector");
            _wedge3iconswin_1diamond_sector = _wedge3iconswin_1.FindById<ContainerNode>("diamond_sector");
            _wedge3iconswin_2diamond_sector = _wedge3iconswin_2.FindById<ContainerNode>("diamond_sector");
            _wedge2iconswin_1diamond_sector = _wedge2iconswin_1.FindById<ContainerNode>("diamond_sector");
            _wedge2iconswin_2diamond_sector = _wedge2iconswin_2.FindById<ContainerNode>("diamond_sector");
            _wedge1iconswin_1diamond_sector = _wedge1iconswin_1.FindById<ContainerNode>("diamond_sector");
            _wedge1iconswin_2diamond_sector = _wedge1iconswin_2.FindById<ContainerNode>("diamond_sector");
            // Searches inside the jackpot node found above, so this returns the nested container
            // and not the outer node again.
            _wedge10iconswin_1jackpotjackpot = _wedge10iconswin_1jackpot.FindById<ContainerNode>("jackpot");
            _wedge10iconswin_2jackpotjackpot = _wedge10iconswin_2jackpot.FindById<ContainerNode>("jackpot");
            _wedge9iconswin_1jackpotjackpot = _wedge9iconswin_1jackpot.FindById<ContainerNode>("jackpot");
            _wedge9iconswin_2jackpotjackpot = _wedge9iconswin_2jackpot.FindById<ContainerNode>("jackpot");
            _wedge8iconswin_1jackpotjackpot = _wedge8iconswin_1jackpot.FindById<ContainerNode>("jackpot");
            _wedge8iconswin_2jackpotjackpot = _wedge8iconswin_2jackpot.FindById<ContainerNode>("jackpot");
            _wedge7iconswin_1jackpotjackpot = _wedge7iconswin_1jackpot.FindById<ContainerNode>("jackpot");
            _wedge7iconswin_2jackpotjackpot = _wedge7iconswin_2jackpot.FindById<ContainerNode>("jackpot");
            _wedge6iconswin_1jackpotjackpot = _wedge6iconswin_1jackpot.FindById<ContainerNode>("jackpot");
            _wedge6iconswin_2jackpotjackpot = _wedge6iconswin_2jackpot.FindById<ContainerNode>("jackpot");
            _wedge5iconswin_1jackpotjackpot = _wedge5iconswin_1jackpot.FindById<ContainerNode>("jackpot");
            _wedge5iconswin_2jackpotjackpot = _wedge5iconswin_2jackpot.FindById<ContainerNode>("jackpot");
            _wedge4iconswin_1jackpotjackpot = _wedge4iconswin_1jackpot.FindById<ContainerNode>("jackpot");
            _wedge4iconswin_2jackpotjackpot = _wedge4iconswin_2jackpot.FindById<ContainerNode>("jackpot");
            _wedge3iconswin_1jackpotjackpot = _wedge3iconswin_1jackpot.FindById<ContainerNode>("jackpot");
            _wedge3iconswin_2jackpotjackpot = _wedge3iconswin_2jackpot.FindById<ContainerNode>("jackpot");
            _wedge2iconswin_1jackpotjackpot = _wedge2iconswin_1jackpot.FindById<ContainerNode>("jackpot");
            _wedge2iconswin_2jackpotjackpot = _wedge2iconswin_2jackpot.FindById<ContainerNode>("jackpot");
            _wedge1iconswin_1jackpotjackpot = _wedge1iconswin_1jackpot.FindById<ContainerNode>("jackpot");
            _wedge1iconswin_2jackpotjackpot = _wedge1iconswin_2jackpot.FindById<ContainerNode>("jackpot");
            _wedge10iconswin_1diamond_sectordiamondCoinsTxt = _wedge10iconswin_1diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge10iconswin_2diamond_sectordiamondCoinsTxt = _wedge10iconswin_2diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge9iconswin_1diamond_sectordiamondCoinsTxt = _wedge9iconswin_1diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge9iconswin_2diamond_sectordiamondCoinsTxt = _wedge9iconswin_2diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge8iconswin_1diamond_sectordiamondCoinsTxt = _wedge8iconswin_1diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge8iconswin_2diamond_sectordiamondCoinsTxt = _wedge8iconswin_2diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge7iconswin_1diamond_sectordiamondCoinsTxt = _wedge7iconswin_1diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge7iconswin_2diamond_sectordiamondCoinsTxt = _wedge7iconswin_2diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge6iconswin_1diamond_sectordiamondCoinsTxt = _wedge6iconswin_1diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge6iconswin_2diamond_sectordiamondCoinsTxt = _wedge6iconswin_2diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge5iconswin_1diamond_sectordiamondCoinsTxt = _wedge5iconswin_1diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge5iconswin_2diamond_sectordiamondCoinsTxt = _wedge5iconswin_2diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge4iconswin_1diamond_sectordiamondCoinsTxt = _wedge4iconswin_1diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge4iconswin_2diamond_sectordiamondCoinsTxt = _wedge4iconswin_2diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge3iconswin_1diamond_sectordiamondCoinsTxt = _wedge3iconswin_1diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge3iconswin_2diamond_sectordiamondCoinsTxt = _wedge3iconswin_2diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge2iconswin_1diamond_sectordiamondCoinsTxt = _wedge2iconswin_1diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge2iconswin_2diamond_sectordiamondCoinsTxt = _wedge2iconswin_2diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge1iconswin_1diamond_sectordiamondCoinsTxt = _wedge1iconswin_1diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            _wedge1iconswin_2diamond_sectordiamondCoinsTxt = _wedge1iconswin_2diamond_sector.FindById<BitmapTextNode>("diamondCoinsTxt");
            // Resolved inside the nested jackpot containers, so they must stay after those
            // lookups.
            _wedge10iconswin_1jackpotjackpottxt = _wedge10iconswin_1jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge10iconswin_2jackpotjackpottxt = _wedge10iconswin_2jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge9iconswin_1jackpotjackpottxt = _wedge9iconswin_1jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge9iconswin_2jackpotjackpottxt = _wedge9iconswin_2jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge8iconswin_1jackpotjackpottxt = _wedge8iconswin_1jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge8iconswin_2jackpotjackpottxt = _wedge8iconswin_2jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge7iconswin_1jackpotjackpottxt = _wedge7iconswin_1jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge7iconswin_2jackpotjackpottxt = _wedge7iconswin_2jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge6iconswin_1jackpotjackpottxt = _wedge6iconswin_1jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge6iconswin_2jackpotjackpottxt = _wedge6iconswin_2jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge5iconswin_1jackpotjackpottxt = _wedge5iconswin_1jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge5iconswin_2jackpotjackpottxt = _wedge5iconswin_2jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge4iconswin_1jackpotjackpottxt = _wedge4iconswin_1jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge4iconswin_2jackpotjackpottxt = _wedge4iconswin_2jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge3iconswin_1jackpotjackpottxt = _wedge3iconswin_1jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge3iconswin_2jackpotjackpottxt = _wedge3iconswin_2jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge2iconswin_1jackpotjackpottxt = _wedge2iconswin_1jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge2iconswin_2jackpotjackpottxt = _wedge2iconswin_2jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge1iconswin_1jackpotjackpottxt = _wedge1iconswin_1jackpotjackpot.FindById<ContainerNode>("txt");
            _wedge1iconswin_2jackpotjackpottxt = _wedge1iconswin_2jackpotjackpot.FindById<ContainerNode>("txt");
            // The base step runs after all fields are assigned, so whatever it does can rely on
            // them being set.
            base.InitializeComponents();
        }
    }
}
