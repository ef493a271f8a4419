/*
 * Drives a jackpot eligibility popup whose buttons each report one of five jackpot pools, or no
 * jackpot, to BetChosen. InitializeComponents first resolves the scene nodes into fields.
 * OnInitialize then wires each button's click to its pool and registers one EligibleItem per pool
 * in _eligibleItems. SetIconAsync fetches a machine icon from the injected provider into the icon
 * holder. Each public trigger method sends one event name from States to a single node's state
 * machine, and the Up2 triggers also serve as the per-pool action stored in each EligibleItem.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.Jackpot;
using ZALVETIA.Common.UI.UserInterface.Lobby;
using ZALVETIA.Common.UserInterface.Jackpot;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Jackpot
{
    /// <summary>
    /// The scene object at this resource path must contain every node id that InitializeComponents
    /// looks up.
    /// </summary>
    [SceneResource("Jackpot/Eligibility/sceneEligibilityPopup.object")]
    public class JackpotEligibilityScreen : JackpotEligibilityScreenBase
    {
        /// <summary>
        /// The icon provider is kept only for SetIconAsync; the node goes to the base class, which
        /// supplies the _sceneObject searched in InitializeComponents.
        /// </summary>
        public JackpotEligibilityScreen(Monosyne.Scene.V3.ContainerNode node, IIconImageProvider iconImageProvider)
            : base(node)
        {
            _iconImageProvider = iconImageProvider;
        }

        /// <summary>
        /// The handlers and items below dereference the button, text and tooltip fields, so
        /// InitializeComponents must already have filled them. Otherwise the first subscription
        /// throws a NullReferenceException.
        /// </summary>
        protected override void OnInitialize()
        {
            // Base initialization runs first so that base state, such as _eligibleItems, exists
            // before anything is added to it.
            base.OnInitialize();

            // Each lambda captures a constant pool name, so one click on the Grand button, for
            // example, always calls BetChosen(JackpotPoolName.Grand). No handler is ever removed
            // here, so running this method twice would fire BetChosen twice per click.
            _btnUltimate.Clicked += () => BetChosen(JackpotPoolName.Ultimate);
            _btnSuper.Clicked += () => BetChosen(JackpotPoolName.Super);
            _btnGrand.Clicked += () => BetChosen(JackpotPoolName.Grand);
            _btnMajor.Clicked += () => BetChosen(JackpotPoolName.Major);
            _btnMinor.Clicked += () => BetChosen(JackpotPoolName.Minor);
            _btnNoJackpot.Clicked += () => BetChosen(JackpotPoolName.None);

            // Each pool pairs its Up2 trigger with its button label, coin amount text and tooltip.
            // The pool name is the key, so base code can look up the nodes of any chosen pool.
            // Registering a pool name twice would hit the collection's duplicate-key handling.
            _eligibleItems.Add(JackpotPoolName.Ultimate, new EligibleItem(BtnUltimate_Up2, _ultimate, _coinsUltimate, _tooltipUltimate));
            _eligibleItems.Add(JackpotPoolName.Super, new EligibleItem(BtnSuper_Up2, _super, _coinsSuper, _tooltipSuper));
            _eligibleItems.Add(JackpotPoolName.Grand, new EligibleItem(BtnGrand_Up2, _grand, _coinsGrand, _tooltipGrand));
            _eligibleItems.Add(JackpotPoolName.Major, new EligibleItem(BtnMajor_Up2, _major, _coinsMajor, _tooltipMajor));
            _eligibleItems.Add(JackpotPoolName.Minor, new EligibleItem(BtnMinor_Up2, _minor, _coinsMinor, _tooltipMinor));
            // The no-jackpot entry has a no-op action and null pool and tooltip nodes, so any code
            // reading PoolText or TooltipObject from items must handle null for
            // JackpotPoolName.None.
            _eligibleItems.Add(JackpotPoolName.None, new EligibleItem(() => { }, _noJackpot, null, null));
        }

        /// <summary>
        /// The icon is requested in the small size for the base field _machineSubTypeId. The popup
        /// continues only after the provider's task completes.
        /// </summary>
        protected override async Task SetIconAsync()
        {
            var node = await _iconImageProvider.GetDynamicIconImageAsync(_machineSubTypeId, bigIcon: false);
            // A null result leaves the icon holder empty rather than failing.
            if (node != null)
            {
                _iconHolder.AddChild(node);
            }
        }

        #region Triggers
        /// <summary>
        /// Every trigger forwards one constant from States to a node's state machine. The string
        /// must match an event defined for that node in the scene resource, or the state machine
        /// receives an unknown event.
        /// </summary>
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// The win field triggers toggle each pool's win field between the hide and show states.
        /// </summary>
        public void WinFieldMinor_Hide()
        {
            _winFieldMinor.StateMachine.SendEvent(States.Hide);
        }

        public void WinFieldMinor_Show()
        {
            _winFieldMinor.StateMachine.SendEvent(States.Show);
        }

        public void WinFieldMajor_Hide()
        {
            _winFieldMajor.StateMachine.SendEvent(States.Hide);
        }

        public void WinFieldMajor_Show()
        {
            _winFieldMajor.StateMachine.SendEvent(States.Show);
        }

        public void WinFieldGrand_Hide()
        {
            _winFieldGrand.StateMachine.SendEvent(States.Hide);
        }

        public void WinFieldGrand_Show()
        {
            _winFieldGrand.StateMachine.SendEvent(States.Show);
        }

        public void WinFieldSuper_Hide()
        {
            _winFieldSuper.StateMachine.SendEvent(States.Hide);
        }

        public void WinFieldSuper_Show()
        {
            _winFieldSuper.StateMachine.SendEvent(States.Show);
        }

        public void WinFieldUltimate_Hide()
        {
            _winFieldUltimate.StateMachine.SendEvent(States.Hide);
        }

        public void WinFieldUltimate_Show()
        {
            _winFieldUltimate.StateMachine.SendEvent(States.Show);
        }

        /// <summary>
        /// The no-jackpot button has an up trigger only. Its EligibleItem uses a no-op instead of
        /// an Up2 trigger.
        /// </summary>
        public void BtnNoJackpot_Up()
        {
            _btnNoJackpot.StateMachine.SendEvent(States.Up);
        }

        public void BtnSuper_Up()
        {
            _btnSuper.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// The Up2 trigger sends the "up_2" event. Each pool's Up2 method is the ButtonStateAction
        /// stored for that pool in OnInitialize, so base code can switch a pool button into that
        /// state through the item.
        /// </summary>
        public void BtnSuper_Up2()
        {
            _btnSuper.StateMachine.SendEvent(States.Up2);
        }

        public void BtnGrand_Up()
        {
            _btnGrand.StateMachine.SendEvent(States.Up);
        }

        public void BtnGrand_Up2()
        {
            _btnGrand.StateMachine.SendEvent(States.Up2);
        }

        public void BtnMajor_Up()
        {
            _btnMajor.StateMachine.SendEvent(States.Up);
        }

        public void BtnMajor_Up2()
        {
            _btnMajor.StateMachine.SendEvent(States.Up2);
        }

        public void BtnMinor_Up()
        {
            _btnMinor.StateMachine.SendEvent(States.Up);
        }

        public void BtnMinor_Up2()
        {
            _btnMinor.StateMachine.SendEvent(States.Up2);
        }

        public void BtnUltimate_Up()
        {
            _btnUltimate.StateMachine.SendEvent(States.Up);
        }

        public void BtnUltimate_Up2()
        {
            _btnUltimate.StateMachine.SendEvent(States.Up2);
        }

        /// <summary>
        /// Each tooltip has init, show and hide triggers that drive its own state machine
        /// independently of the buttons.
        /// </summary>
        public void TooltipUltimate_Init()
        {
            _tooltipUltimate.StateMachine.SendEvent(States.Init);
        }

        public void TooltipUltimate_TooltipShow()
        {
            _tooltipUltimate.StateMachine.SendEvent(States.TooltipShow);
        }

        public void TooltipUltimate_TooltipHide()
        {
            _tooltipUltimate.StateMachine.SendEvent(States.TooltipHide);
        }

        public void TooltipSuper_Init()
        {
            _tooltipSuper.StateMachine.SendEvent(States.Init);
        }

        public void TooltipSuper_TooltipShow()
        {
            _tooltipSuper.StateMachine.SendEvent(States.TooltipShow);
        }

        public void TooltipSuper_TooltipHide()
        {
            _tooltipSuper.StateMachine.SendEvent(States.TooltipHide);
        }

        public void TooltipGrand_Init()
        {
            _tooltipGrand.StateMachine.SendEvent(States.Init);
        }

        public void TooltipGrand_TooltipShow()
        {
            _tooltipGrand.StateMachine.SendEvent(States.TooltipShow);
        }

        public void TooltipGrand_TooltipHide()
        {
            _tooltipGrand.StateMachine.SendEvent(States.TooltipHide);
        }

        public void TooltipMajor_Init()
        {
            _tooltipMajor.StateMachine.SendEvent(States.Init);
        }

        public void TooltipMajor_TooltipShow()
        {
            _tooltipMajor.StateMachine.SendEvent(States.TooltipShow);
        }

        public void TooltipMajor_TooltipHide()
        {
            _tooltipMajor.StateMachine.SendEvent(States.TooltipHide);
        }

        public void TooltipMinor_Init()
        {
            _tooltipMinor.StateMachine.SendEvent(States.Init);
        }

        public void TooltipMinor_TooltipShow()
        {
            _tooltipMinor.StateMachine.SendEvent(States.TooltipShow);
        }

        public void TooltipMinor_TooltipHide()
        {
            _tooltipMinor.StateMachine.SendEvent(States.TooltipHide);
        }
        #endregion

        #region InitializeComponents
        /// <summary>
        /// Lookups run parent-first: top-level nodes are found in _sceneObject, then button labels
        /// inside their buttons, then win field containers inside their win fields, then avatars
        /// and names inside those containers. Moving a child lookup above its parent would
        /// dereference a null field. The base call comes last, after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Top-level ids are searched across the whole scene object.
            _iconHolder = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("IconHolder");
            _closeBtn = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("CloseBtn");
            _coinsMinor = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("CoinsMinor");
            _coinsGrand = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("CoinsGrand");
            _coinsSuper = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("CoinsSuper");
            _coinsUltimate = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("CoinsUltimate");
            _coinsMajor = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("CoinsMajor");
            _winFieldMinor = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("WinFieldMinor");
            _winFieldMajor = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("WinFieldMajor");
            _winFieldGrand = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("WinFieldGrand");
            _winFieldSuper = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("WinFieldSuper");
            _winFieldUltimate = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("WinFieldUltimate");
            _btnNoJackpot = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("BtnNoJackpot");
            _btnSuper = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("BtnSuper");
            _btnGrand = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("BtnGrand");
            _btnMajor = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("BtnMajor");
            _btnMinor = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("BtnMinor");
            _btnUltimate = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("BtnUltimate");
            _tooltipUltimate = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("TooltipUltimate");
            _tooltipSuper = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("TooltipSuper");
            _tooltipGrand = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("TooltipGrand");
            _tooltipMajor = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("TooltipMajor");
            _tooltipMinor = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("TooltipMinor");
            // Each label is searched only inside its own button, so ids stay unambiguous within
            // that subtree.
            _noJackpot = _btnNoJackpot.FindById<Monosyne.Scene.V3.BitmapTextNode>("NoJackpot");
            _super = _btnSuper.FindById<Monosyne.Scene.V3.BitmapTextNode>("Super");
            _grand = _btnGrand.FindById<Monosyne.Scene.V3.BitmapTextNode>("Grand");
            _major = _btnMajor.FindById<Monosyne.Scene.V3.BitmapTextNode>("Major");
            _minor = _btnMinor.FindById<Monosyne.Scene.V3.BitmapTextNode>("Minor");
            _ultimate = _btnUltimate.FindById<Monosyne.Scene.V3.BitmapTextNode>("Ultimate");
            // All five containers share the id "WinField". Scoping each search to its own win
            // field node makes each result distinct.
            _winFieldMinorWinField = _winFieldMinor.FindById<Monosyne.Scene.V3.ContainerNode>("WinField");
            _winFieldMajorWinField = _winFieldMajor.FindById<Monosyne.Scene.V3.ContainerNode>("WinField");
            _winFieldGrandWinField = _winFieldGrand.FindById<Monosyne.Scene.V3.ContainerNode>("WinField");
            _winFieldSuperWinField = _winFieldSuper.FindById<Monosyne.Scene.V3.ContainerNode>("WinField");
            _winFieldUltimateWinField = _winFieldUltimate.FindById<Monosyne.Scene.V3.ContainerNode>("WinField");
            // "TxtInfo" repeats in every tooltip and is resolved per tooltip in the same way.
            _tooltipUltimateTxtInfo = _tooltipUltimate.FindById<Monosyne.Scene.V3.BitmapTextNode>("TxtInfo");
            _tooltipSuperTxtInfo = _tooltipSuper.FindById<Monosyne.Scene.V3.BitmapTextNode>("TxtInfo");
            _tooltipGrandTxtInfo = _tooltipGrand.FindById<Monosyne.Scene.V3.BitmapTextNode>("TxtInfo");
            _tooltipMajorTxtInfo = _tooltipMajor.FindById<Monosyne.Scene.V3.BitmapTextNode>("TxtInfo");
            _tooltipMinorTxtInfo = _tooltipMinor.FindById<Monosyne.Scene.V3.BitmapTextNode>("TxtInfo");
            // The avatar and name nodes lie one level deeper, so they depend on the WinField
            // containers found just above.
            _avaMinor = _winFieldMinorWinField.FindById<Monosyne.Scene.V3.ContainerNode>("AvaMinor");
            _avaMajor = _winFieldMajorWinField.FindById<Monosyne.Scene.V3.ContainerNode>("AvaMajor");
            _avaGrand = _winFieldGrandWinField.FindById<Monosyne.Scene.V3.ContainerNode>("AvaGrand");
            _avaSuper = _winFieldSuperWinField.FindById<Monosyne.Scene.V3.ContainerNode>("AvaSuper");
            _avaUltimate = _winFieldUltimateWinField.FindById<Monosyne.Scene.V3.ContainerNode>("AvaUltimate");
            _winFieldMinorWinFieldName = _winFieldMinorWinField.FindById<Monosyne.Scene.V3.BitmapTextNode>("Name");
            _winFieldMajorWinFieldName = _winFieldMajorWinField.FindById<Monosyne.Scene.V3.BitmapTextNode>("Name");
            _winFieldGrandWinFieldName = _winFieldGrandWinField.FindById<Monosyne.Scene.V3.BitmapTextNode>("Name");
            _winFieldSuperWinFieldName = _winFieldSuperWinField.FindById<Monosyne.Scene.V3.BitmapTextNode>("Name");
            _winFieldUltimateWinFieldName = _winFieldUltimateWinField.FindById<Monosyne.Scene.V3.BitmapTextNode>("Name");
            base.InitializeComponents();
        }
        #endregion

        #region Fsm state and event constants
        /// <summary>
        /// These strings are the event names the scene's state machines react to. Renaming one
        /// requires the same change in the scene resource.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Up2 = "up_2";
            public const string Init = "init";
            public const string TooltipShow = "tooltip_show";
            public const string TooltipHide = "tooltip_hide";
        }
        #endregion

        /// <summary>
        /// The provider is supplied by the constructor and read only in SetIconAsync.
        /// </summary>
        private readonly IIconImageProvider _iconImageProvider;
        /// <summary>
        /// These protected node fields are assigned once in InitializeComponents and stay null
        /// until then.
        /// </summary>
        protected Monosyne.Scene.V3.ControlNode _iconHolder;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _closeBtn;
        protected Monosyne.Scene.V3.BitmapTextNode _coinsMinor;
        protected Monosyne.Scene.V3.BitmapTextNode _coinsGrand;
        protected Monosyne.Scene.V3.BitmapTextNode _coinsSuper;
        protected Monosyne.Scene.V3.BitmapTextNode _coinsUltimate;
        protected Monosyne.Scene.V3.BitmapTextNode _coinsMajor;
        protected Monosyne.Scene.V3.ControlNode _winFieldMinor;
        protected Monosyne.Scene.V3.ControlNode _winFieldMajor;
        protected Monosyne.Scene.V3.ControlNode _winFieldGrand;
        protected Monosyne.Scene.V3.ControlNode _winFieldSuper;
        protected Monosyne.Scene.V3.ControlNode _winFieldUltimate;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _btnNoJackpot;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _btnSuper;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _btnGrand;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _btnMajor;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _btnMinor;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _btnUltimate;
        protected Monosyne.Scene.V3.ControlNode _tooltipUltimate;
        protected Monosyne.Scene.V3.ControlNode _tooltipSuper;
        protected Monosyne.Scene.V3.ControlNode _tooltipGrand;
        protected Monosyne.Scene.V3.ControlNode _tooltipMajor;
        protected Monosyne.Scene.V3.ControlNode _tooltipMinor;
        protected Monosyne.Scene.V3.BitmapTextNode _noJackpot;
        protected Monosyne.Scene.V3.BitmapTextNode _super;
        protected Monosyne.Scene.V3.BitmapTextNode _grand;
        protected Monosyne.Scene.V3.BitmapTextNode _major;
        protected Monosyne.Scene.V3.BitmapTextNode _minor;
        protected Monosyne.Scene.V3.BitmapTextNode _ultimate;
        protected Monosyne.Scene.V3.ContainerNode _winFieldMinorWinField;
        protected Monosyne.Scene.V3.ContainerNode _winFieldMajorWinField;
        protected Monosyne.Scene.V3.ContainerNode _winFieldGrandWinField;
        protected Monosyne.Scene.V3.ContainerNode _winFieldSuperWinField;
        protected Monosyne.Scene.V3.ContainerNode _winFieldUltimateWinField;
        protected Monosyne.Scene.V3.BitmapTextNode _tooltipUltimateTxtInfo;
        protected Monosyne.Scene.V3.BitmapTextNode _tooltipSuperTxtInfo;
        protected Monosyne.Scene.V3.BitmapTextNode _tooltipGrandTxtInfo;
        protected Monosyne.Scene.V3.BitmapTextNode _tooltipMajorTxtInfo;
        protected Monosyne.Scene.V3.BitmapTextNode _tooltipMinorTxtInfo;
        /// <summary>
        /// The avatar containers sit inside each win field's inner WinField container.
        /// </summary>
        protected Monosyne.Scene.V3.ContainerNode _avaMinor;
        protected Monosyne.Scene.V3.ContainerNode _avaMajor;
        protected Monosyne.Scene.V3.ContainerNode _avaGrand;
        protected Monosyne.Scene.V3.ContainerNode _avaSuper;
        protected Monosyne.Scene.V3.ContainerNode _avaUltimate;
        protected Monosyne.Scene.V3.BitmapTextNode _winFieldMinorWinFieldName;
        protected Monosyne.Scene.V3.BitmapTextNode _winFieldMajorWinFieldName;
        protected Monosyne.Scene.V3.BitmapTextNode _winFieldGrandWinFieldName;
        protected Monosyne.Scene.V3.BitmapTextNode _winFieldSuperWinFieldName;
        protected Monosyne.Scene.V3.BitmapTextNode _winFieldUltimateWinFieldName;
    }
}
