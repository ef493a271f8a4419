/*
 * Controls the stars balance bar, which holds the balance counter, a multiplier ribbon and button,
 * a maxed-out mode, a blocking layer, and a holder into which a separate goldie control is placed.
 * InitializeComponents looks up every child node under the dim node. OnInitialize then wires the
 * multiplier button to OnDoubleStarsClicked, captures three enter actions from the amount state
 * machine and routes named scene events to the goldie control. The goldie control must be passed
 * in through SetGoldieIndicationControl before any method or scene event that uses it, since its
 * field is null until then. Walkthrough dimming and highlighting go through the dim and
 * walkthroughFx state machines.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Palace.Walkthrough;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;


namespace ZALVETIA.Common.UI.UserInterface.Palace.UiComponents
{
    [SceneResource(@"Palace/UiComponents/starsBalanceBar.object")]
    public class PalaceStarsBalanceUiControl : UiControl, IDimableWalkthroughComponent
    {
        public event Action OnDoubleStarsClicked;
        public event Action OnPaymentPageClicked;
        /// <summary>
        /// Set in OnInitialize to the enter actions of the amount node's "animText",
        /// "animTextMaxedOut" and "animTextStarBooster" states, so outside code can reach the
        /// interval actions those states run. All three stay null until initialization.
        /// </summary>
        public AbstractIntervalAction StarsAmountAction;
        public AbstractIntervalAction StarsAmountMaxedOutAction;
        public AbstractIntervalAction StarsAmountBoosterAction;

        public PalaceStarsBalanceUiControl(AbstractNode rootNode) : base(rootNode)
        {
            
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            // Relies on InitializeComponents having already assigned _starMultiplierButton and
            // _amountStars, because these lines dereference both fields.
            _starMultiplierButton.Clicked += () =>
            {
                OnDoubleStarsClicked?.Invoke();
            };

            StarsAmountAction = _amountStars.StateMachine.FindStateById("animText").EnterAction;
            StarsAmountMaxedOutAction = _amountStars.StateMachine.FindStateById("animTextMaxedOut").EnterAction;
            StarsAmountBoosterAction = _amountStars.StateMachine.FindStateById("animTextStarBooster").EnterAction;
            
            SubscribeResEvents();
        }
        /// <summary>
        /// Lets the scene's own state machines drive the goldie control: when _maxedOutMode emits
        /// runGoldiesButtonStaticUp or runGoldiesButtonStaticDisable, or _amountStars emits
        /// runGoldiesBtnAnim, the matching goldie method runs. Each lambda reads
        /// _goldieIndicationControl when the event arrives, not when it is subscribed, so the
        /// control may be set after OnInitialize as long as it is set before those events fire.
        /// </summary>
        private void SubscribeResEvents()
        {
            _maxedOutMode.EventFilters.Add(new EventFilterByEventName(@"runGoldiesButtonStaticUp",
                () => { _goldieIndicationControl.GoldyPPBtn_Up(); }));
            _maxedOutMode.EventFilters.Add(new EventFilterByEventName(@"runGoldiesButtonStaticDisable",
                () => { _goldieIndicationControl.GoldyPPBtn_Disable(); }));
            
            _amountStars.EventFilters.Add(new EventFilterByEventName(@"runGoldiesBtnAnim",
                () => { _goldieIndicationControl.Goldy_Anim(); }));
        }

        public static class States {
            public const string Default = "default";
            public const string On = "on";
            public const string Off = "off";
            public const string Dimmed = "dimmed";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
            public const string ValueText = "valueText";
            public const string AnimText = "animText";
            public const string StarBooster = "starBooster";
            public const string AnimTextStarBooster = "animTextStarBooster";
            public const string MaxedOut = "maxedOut";
            public const string AnimTextMaxedOut = "animTextMaxedOut";
            public const string Loading = "loading";
        }
        public ContainerNode TooltipHolder => _starBoosterTooltipHolder;

        /// <summary>
        /// The getter returns the last value assigned, not anything read back from the text. The
        /// setter stores the value and redraws the counter through ToCommaSeparatedString on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        public long StarsBalance
        {
            get { return _starsBalance; }
            set
            {
                _starsBalance = value;
                _counterTxt.TextRenderer.Text = value.ToCommaSeparatedString();
            }
        }

        protected ControlNode _dim ;
        protected ControlNode _walkthroughFx ;
        protected ContainerNode _goldyButtonHolder ;
        protected ControlNode _starMultiplier ;
        protected ContainerNode _starBoosterTooltipHolder ;
        protected ControlNode _amountStars ;
        protected ControlNode _blocking ;
        protected ControlNode _maxedOutMode ;
        protected ButtonNode _starMultiplierButton ;
        protected ContainerNode _ribbon ;
        protected BitmapTextNode _counterTxt ;
        protected BitmapTextNode _ribbonTxt ;
        private PalaceStarsBalanceGoldieUiControl _goldieIndicationControl;
        private long _starsBalance;
        
        /// <summary>
        /// Parents the given control under the goldie holder and then stores it. Nothing here
        /// removes a control set earlier, and only the latest reference receives the calls made by
        /// the methods below.
        /// </summary>
        public void SetGoldieIndicationControl(PalaceStarsBalanceGoldieUiControl goldieIndicationControl)
        {
            _goldyButtonHolder.AddChild(goldieIndicationControl);
            _goldieIndicationControl = goldieIndicationControl;
        }

        public void SetLoadingState()
        {
            AmountStars_Loading();
        }

        /// <summary>
        /// Turns the maxed-out overlay on first, then moves the counter into its maxed-out state.
        /// _maxedOutMode is also the node whose events SubscribeResEvents routes to the goldie
        /// button.
        /// </summary>
        public void SetMaxedOutState()
        {
            MaxedOutMode_On();
            AmountStars_MaxedOut();
        }

        public void PlayGoldieAnimation()
        {
            _goldieIndicationControl.PlayGoldieAnimation();
        }

        public void SetMultiplier(string multiplier)
        {
            _ribbonTxt.TextRenderer.Text = multiplier;
        }

        /// <summary>
        /// Returns the task from posting "on" to the dim node with the caller's token, so
        /// walkthrough code can await it. UndimUiComponentAsync does the same with "off".
        /// </summary>
        public Task DimUiComponentAsync(CancellationToken token)
        {
            return _dim.PostStateMachineEventAsync("on", token);
        }

        public Task UndimUiComponentAsync(CancellationToken token)
        {
            return _dim.PostStateMachineEventAsync("off", token);
        }

        public void HighlightComponent()
        {
            WalkthroughFx_Show();
        }

        public void UnhighlightComponent()
        {
            WalkthroughFx_Default();
        }

        /// <summary>
        /// Turns the blocking layer off and puts the goldie payment button into its up state, so
        /// the goldie control must already be set.
        /// </summary>
        public void EnableStarsPpButton()
        {
            Blocking_Off();
            _goldieIndicationControl.GoldyPPBtn_Up();
        }

        public void DisableGoldieBtn()
        {
            _goldieIndicationControl.GoldyPPBtn_Disable();
        }

        public void AnimateGoldie()
        {
            _goldieIndicationControl.Goldy_Anim();
        }
        #region Generated State Control
		public void Dim_Default() 
		{ 
			_dim.StateMachine.SendEvent("default");
		}

		public void Dim_On() 
		{ 
			_dim.StateMachine.SendEvent("on");
		}

		public void Dim_Off() 
		{ 
			_dim.StateMachine.SendEvent("off");
		}

		public void Dim_Dimmed() 
		{ 
			_dim.StateMachine.SendEvent("dimmed");
		}

		public void WalkthroughFx_Default() 
		{ 
			_walkthroughFx.StateMachine.SendEvent("default");
		}

		public void WalkthroughFx_Show() 
		{ 
			_walkthroughFx.StateMachine.SendEvent("show");
		}

		public void StarMultiplier_Default() 
		{ 
			_starMultiplier.StateMachine.SendEvent("default");
		}

		public void StarMultiplier_Show() 
		{ 
			_starMultiplier.StateMachine.SendEvent("show");
		}

		public void StarMultiplier_Hide() 
		{ 
			_starMultiplier.StateMachine.SendEvent("hide");
		}

		public void StarMultiplierButton_Up() 
		{ 
			_starMultiplierButton.StateMachine.SendEvent("up");
		}

		public void AmountStars_ValueText() 
		{ 
			_amountStars.StateMachine.SendEvent("valueText");
		}

		public void AmountStars_AnimText() 
		{ 
			_amountStars.StateMachine.SendEvent("animText");
		}

		public void AmountStars_StarBooster() 
		{ 
			_amountStars.StateMachine.SendEvent("starBooster");
		}

		public void AmountStars_AnimTextStarBooster() 
		{ 
			_amountStars.StateMachine.SendEvent("animTextStarBooster");
		}

		public void AmountStars_MaxedOut() 
		{ 
			_amountStars.StateMachine.SendEvent("maxedOut");
		}

		public void AmountStars_AnimTextMaxedOut() 
		{ 
			_amountStars.StateMachine.SendEvent("animTextMaxedOut");
		}

		public void AmountStars_Loading() 
		{ 
			_amountStars.StateMachine.SendEvent("loading");
		}

		public void AmountStars_Dimmed() 
		{ 
			_amountStars.StateMachine.SendEvent("dimmed");
		}

		public void Blocking_Off() 
		{ 
			_blocking.StateMachine.SendEvent("off");
		}

		public void Blocking_On() 
		{ 
			_blocking.StateMachine.SendEvent("on");
		}

		public void MaxedOutMode_Default() 
		{ 
			_maxedOutMode.StateMachine.SendEvent("default");
		}

		public void MaxedOutMode_On() 
		{ 
			_maxedOutMode.StateMachine.SendEvent("on");
		}

		public void MaxedOutMode_Off() 
		{ 
			_maxedOutMode.StateMachine.SendEvent("off");
		}
        #endregion

        /// <summary>
        /// Most nodes are looked up beneath _dim, and the button and ribbon beneath
        /// _starMultiplier, so _dim and _starMultiplier must be found before the lookups that
        /// search inside them. base.InitializeComponents runs only after all fields are assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _dim = _sceneObject.FindById<ControlNode>(@"dim");
            _walkthroughFx = _dim.FindById<ControlNode>(@"walkthroughFx");
            _goldyButtonHolder = _dim.FindById<ContainerNode>(@"goldyButtonHolder");
            _starMultiplier = _dim.FindById<ControlNode>(@"starMultiplier");
            _starBoosterTooltipHolder = _dim.FindById<ContainerNode>(@"starBoosterTooltipHolder");
            _amountStars = _dim.FindById<ControlNode>(@"amountStars");
            _blocking = _dim.FindById<ControlNode>(@"blocking");
            _maxedOutMode = _dim.FindById<ControlNode>(@"maxedOutMode");
            _starMultiplierButton = _starMultiplier.FindById<ButtonNode>(@"starMultiplierButton");
            _ribbon = _starMultiplier.FindById<ContainerNode>(@"ribbon");
            _counterTxt = _amountStars.FindById<BitmapTextNode>(@"counterTxt");
            _ribbonTxt = _ribbon.FindById<BitmapTextNode>(@"ribbonTxt");
            
            base.InitializeComponents();
        }
    }
}
