/*
 * A purchase-success popup that shows a row of benefit items with left and right arrows, and
 * closes through an exit animation. Pressing OK sends "disappearance" to the statesPP state
 * machine. When that state's enter action begins, the OnCollapseBenefits event is raised; when it
 * is done, the popup closes. The arrow buttons do not page anything themselves. They re-raise
 * OnLeftArrowClick and OnRightArrowClick, and outside code changes the arrow states and the
 * benefit list through the public methods.
 */
using Monosyne.Actions;
using Monosyne.Components;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Navigation;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using System;
using static Monosyne.Fsm.BaseStateExtension;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    [SceneResource("Popups/General/sceneCustomPurchaseSuccessfullPopup.object")]
    public class CustomPurchaseSuccessfulPopup : PopupV3Layout<Monosyne.Unit>, ICustomPurchaseSuccessfulPopup
    {
        /// <summary>
        /// Injected through the constructor and given the OK button in OnInitialize. Dispose takes
        /// it back.
        /// </summary>
        private readonly SoundManager _soundManager;

        /// <summary>
        /// Raised from the arrow buttons' Clicked handlers; listeners are cleared in Dispose.
        /// </summary>
        public event Action OnLeftArrowClick;
        public event Action OnRightArrowClick;
        public event Action OnCollapseBenefits;

        protected ControlNode _customPurchaseSuccessfull;
		protected ControlNode _statesPP                 ;
		protected ControlNode _popup_bounds             ;			
		protected ButtonNode _okBtn;        
		protected ControlNode _leftArrow;		
		protected ControlNode _rightArrow;		
		/// <summary>
		/// The layout group that holds the benefit items added by AddPurchaseBenefit.
		/// </summary>
		protected LinearLayoutGroupNode _prizeLine;		
		protected ControlNode _txtLower;		
		protected ControlNode _txtUpper;		
		protected ButtonNode _arrowLeftBtn;		
		protected ButtonNode _arrowRightBtn;

		public CustomPurchaseSuccessfulPopup(ContainerNode node, SoundManager soundManager) : base(node)
        {
	        _soundManager = soundManager;
        }

        protected override void OnInitialize()
        {
	        base.OnInitialize();
	        
	        // The "disappearance" state is looked up once, so both enter-action hooks below attach
	        // to the same state object.
	        var stateDis = _statesPP
		        .StateMachine.FindStateById<AbstractState>("disappearance");
	        
	        // Registered with matching add and remove delegates on the enter action's Beginning
	        // event. When the exit animation starts, it calls CollapseBenefits.
	        EventUtils.SubscribeFireOnceEvent(
		        x => stateDis.EnterAction.Beginning += x, 
		        x => stateDis.EnterAction.Beginning -= x, 
		        CollapseBenefits);
	        // Hooked to the same enter action's Done event, so Close runs only after the
	        // disappearance action has finished, and not when OK is clicked.
	        EventUtils.SubscribeFireOnceEvent(
		        x => stateDis.EnterAction.Done += x, 
		        x => stateDis.EnterAction.Done -= x, 
		        Close);

	        // OK does not close the popup directly. It only starts the disappearance state, and
	        // the hooks above finish the job.
	        _okBtn.Clicked += StatesPP_Disappearance;
	        
	        // The ?. operator makes a click with no subscribers do nothing.
	        _arrowLeftBtn.Clicked += () => OnLeftArrowClick?.Invoke();
	        _arrowRightBtn.Clicked += () => OnRightArrowClick?.Invoke();

	        // Paired with Unsubscribe on the same button in Dispose.
	        _soundManager.Subscribe(_okBtn);
		}
        
        private void CollapseBenefits()
        {
	        OnCollapseBenefits?.Invoke();
        }

        /// <summary>
        /// Switches both the upper and lower text nodes to their "secondText" state together.
        /// </summary>
        public void SetFreeTitleState()
        {
	        TxtUpper_SecondText();
	        TxtLower_SecondText();
        }

        /// <summary>
        /// A null item is skipped without adding anything. Any other item becomes a child of the
        /// prize line.
        /// </summary>
        public void AddPurchaseBenefit(LayoutElementUiControl benefitContent)
        {
	        if (benefitContent == null)
	        {
				return;
	        }
	        
	        _prizeLine.AddLayoutElementAsChild(benefitContent);
        }

        /// <summary>
        /// Removes every item from the prize line using Release mode.
        /// </summary>
        public void CleanBenefits()
        {
	        _prizeLine.RemoveAllChildren(ComponentRemoveMode.Release);
        }

        /// <summary>
        /// "Enable" shows the arrow gray, while "Active" below shows it gold.
        /// </summary>
        public void LeftArrow_Enable()
        {
	        LeftArrow_Gray();
        }

        public void LeftArrow_Active()
        {
	        LeftArrow_Gold();
        }

        public void RightArrow_Enable()
        {
	        RightArrow_Gray();
        }

        public void RightArrow_Active()
        {
	        RightArrow_Gold();
        }

        /// <summary>
        /// Managed cleanup runs only when disposing is true. It drops all listeners of the three
        /// public events and unsubscribes the OK button from the sound manager, then always calls
        /// the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
	        if (disposing)
	        {
				OnLeftArrowClick = null;
				OnRightArrowClick = null;
				OnCollapseBenefits = null;
				_soundManager.Unsubscribe(_okBtn);
	        }
	        
	        base.Dispose(disposing);
        }
        
		/// <summary>
		/// Lists the event names that the methods below send as literals.
		/// </summary>
		public static class States
		{
			public const string Appearance     = "appearance"     ;
			public const string Disappearance  = "disappearance"  ;
			public const string Up             = "up"             ;
			public const string Disabled       = "disabled"       ;
			public const string Gray           = "gray"           ;
			public const string Gold           = "gold"           ;
			public const string FirstText      = "firstText"      ;
			public const string SecondText     = "secondText"     ;
		}
		public void StatesPP_Appearance()
		{
			_statesPP.StateMachine.SendEvent("appearance");
		}
		public void StatesPP_Disappearance()
		{
			_statesPP.StateMachine.SendEvent("disappearance");
		}
		public void OkBtn_Up()
		{
			_okBtn.StateMachine.SendEvent("up");
		}
		public void LeftArrow_Disabled()
		{
			_leftArrow.StateMachine.SendEvent("disabled");
		}
		public void LeftArrow_Gray()
		{
			_leftArrow.StateMachine.SendEvent("gray");
		}
		public void LeftArrow_Gold()
		{
			_leftArrow.StateMachine.SendEvent("gold");
		}
		public void ArrowLeftBtn_Up()
		{
			_arrowLeftBtn.StateMachine.SendEvent("up");
		}
		public void RightArrow_Disabled()
		{
			_rightArrow.StateMachine.SendEvent("disabled");
		}
		public void RightArrow_Gold()
		{
			_rightArrow.StateMachine.SendEvent("gold");
		}
		public void RightArrow_Gray()
		{
			_rightArrow.StateMachine.SendEvent("gray");
		}
		public void ArrowRightBtn_Up()
		{
			_arrowRightBtn.StateMachine.SendEvent("up");
		}
		public void TxtLower_FirstText()
		{
			_txtLower.StateMachine.SendEvent("firstText");
		}
		public void TxtLower_SecondText()
		{
			_txtLower.StateMachine.SendEvent("secondText");
		}
		public void TxtUpper_FirstText()
		{
			_txtUpper.StateMachine.SendEvent("firstText");
		}
		public void TxtUpper_SecondText()
		{
			_txtUpper.StateMachine.SendEvent("secondText");
		}
		/// <summary>
		/// Lookups are nested: statesPP and popup_bounds sit under CustomPurchaseSuccessfull, most
		/// controls sit under statesPP, and each arrow button sits under its arrow. A parent must
		/// therefore be assigned before its children are looked up.
		/// </summary>
		protected override void InitializeComponents()
		{			
			_customPurchaseSuccessfull = _sceneObject					.FindById<ControlNode            >("CustomPurchaseSuccessfull");
			_statesPP                  = _customPurchaseSuccessfull    .FindById<ControlNode            >("statesPP"                 );
			_popup_bounds              = _customPurchaseSuccessfull    .FindById<ControlNode            >("popup_bounds"             );
			_okBtn                     = _statesPP                     .FindById<ButtonNode             >("OkBtn"                    );			
			_leftArrow                 = _statesPP                     .FindById<ControlNode            >("leftArrow"                );			
			_rightArrow                = _statesPP                     .FindById<ControlNode            >("rightArrow"               );			
			_prizeLine                 = _statesPP                     .FindById<LinearLayoutGroupNode  >("prizeLine"                );			
			_txtLower                  = _statesPP                     .FindById<ControlNode            >("txtLower"                 );			
			_txtUpper                  = _statesPP                     .FindById<ControlNode            >("txtUpper"                 );			
			_arrowLeftBtn              = _leftArrow                    .FindById<ButtonNode             >("arrowLeftBtn"             );			
			_arrowRightBtn             = _rightArrow                   .FindById<ButtonNode             >("arrowRightBtn"            );
			base.InitializeComponents();
		}		
	}
}
