/*
 * A popup for the lobby bottom panel that holds a row of extra-fun icons. InitializeComponents
 * finds the popupStates node and, inside it, the two touch areas, the icon container and the close
 * button. OnInitialize hooks their events and Dispose unhooks them. The close button raises
 * PopupClosed, and so does a touch release outside the content, while touches on the content are
 * accepted by their own handler. Showing and hiding are events sent to popupStates. The content
 * calls pass Intro or Outro on to each bottom panel item in the icon container.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.BottomPanel
{
#pragma warning disable 109
            using System;
            using Monosyne;
            using Monosyne.Fsm;
            using Monosyne.Ext;
            using Monosyne.Assets;
            using Monosyne.Events;
            using Monosyne.Scene.V3;
            using Monosyne.Scene.V3.Common;
            using Monosyne.Scene.V3.Widgets;
            using Monosyne.Scene.V3.Layout;
            using Monosyne.Scene.V3.Comps;
            using Slots.Common.Scene.Resources;
            using Slots.Common.Screen;
            using Slots.Common.StatesApplierSystem;
            using Slots.Common.StatesApplierSystem.StateAppliers;
            using Slots.Common.Utils;
    
    
    	    /// <summary>
            /// UI Class for UI Control
            /// </summary>
            [SceneResource("LobbyCustomization/ExtraFunPopup/scene.object", AsyncStates.Ignore)]
            public class ExtraFunUiControl : UiControl, IBottomPanelItem , IStatesApplierRegistration
            {	
                public static class States
                {
    				public const string Empty = "empty";
    				public const string Intro = "intro";
    				public const string Static = "static";
    				public const string Outro = "outro";
    				public const string Up = "up";
                }
            
            	protected ControlNode _popupStates;
    			protected WidgetNode _contentTouchArea;
    			protected WidgetNode _outsideTouchArea;
    			protected LinearLayoutGroupNode _iconsContainer;
    			protected ButtonNode _closeBtn;
      
      				#region Events Implementation
            	
            	public event Action PopupClosed;
            	
            	#endregion
    			
    			/// <summary>
    			/// Only RegisterToStatesApplier sets this. It stays null if that is never called,
    			/// so Dispose uses a null-conditional call.
    			/// </summary>
    			private IStateApplier StateApplier { get; set; }
            	
            	/// <summary>
            	/// Hands out the icon container itself. ExtraFunContentIntro and
            	/// ExtraFunContentOutro act on the children of that container that are of type
            	/// IBottomPanelItem.
            	/// </summary>
            	public LinearLayoutGroupNode ExtraFunContentHolder => _iconsContainer;
            	

            	
            	public ExtraFunUiControl(AbstractNode rootNode) : base(rootNode)
        		{
        		}
            	
            	/// <summary>
            	/// Subscribes to the close button and to both touch areas. Dispose removes these
            	/// same three handlers, so any subscription added here needs a matching removal
            	/// there.
            	/// </summary>
            	protected override void OnInitialize()
                {
                	base.OnInitialize();
                	
			        _closeBtn.Clicked += OnCloseButtonClicked;
			        _contentTouchArea.TouchEvent += OnContentAreaClicked;
			        _outsideTouchArea.TouchEvent += OnOutsideAreaClicked;
            	}

    			/// <summary>
    			/// Each call makes a new applier for this popup and keeps only the newest one in
    			/// StateApplier. That one is registered with the service and is the one Dispose
    			/// releases.
    			/// </summary>
    			public void RegisterToStatesApplier(IStatesApplierService statesApplierService)
    			{
    				StateApplier = new ExtraFunContentStateApplier(this);
    				statesApplierService.RegisterStateApplier(StateApplier);
    			}
    	        public void Intro()
    	        {
            		PopupStates_Intro();
    			}
                public void Outro()
                {
            		PopupStates_Outro();
    			}
                public void Static()
                {
            		PopupStates_Static();
    			}
                public void Empty()
                {
            		PopupStates_Empty();
    			}
    	        /// <summary>
    	        /// Calls Intro on each IBottomPanelItem child of the icon container. If there are
    	        /// no such children, nothing happens.
    	        /// </summary>
    	        public void ExtraFunContentIntro()
    	        {
    	        	_iconsContainer.GetChildrenOfType<IBottomPanelItem>().ForEach(x => x.Intro());
    			}
                public void ExtraFunContentOutro()
                {
    	        	_iconsContainer.GetChildrenOfType<IBottomPanelItem>().ForEach(x => x.Outro());
    			}
            	
    			private void OnCloseButtonClicked() => PopupClosed?.Invoke();

    			/// <summary>
    			/// Only an UpEvent raises PopupClosed. Other touch event types on the outside area
    			/// are ignored, so the popup closes when the touch is released.
    			/// </summary>
    			private void OnOutsideAreaClicked(WidgetNode a, AbstractTouchEvent e)
    			{
    				if (e is UpEvent)
    					PopupClosed?.Invoke();
    			}
    		
				private void OnContentAreaClicked(WidgetNode a, AbstractTouchEvent e) => e.Accept();

				/// <summary>
				/// Unhooks the three handlers from OnInitialize and disposes the applier before the
				/// base disposal. Unlike the bottom panel buttons, this runs whatever the value of
				/// disposing.
				/// </summary>
				protected override void Dispose(bool disposing)
				{
					_closeBtn.Clicked -= OnCloseButtonClicked;
					_contentTouchArea.TouchEvent -= OnContentAreaClicked;
					_outsideTouchArea.TouchEvent -= OnOutsideAreaClicked;
					
					StateApplier?.Dispose();
					
					base.Dispose(disposing);
				}
			
            	/// <summary>
            	/// Each of the four PopupStates methods sends one States event to the popupStates
            	/// state machine. Intro, Outro, Static and Empty above only forward to them.
            	/// </summary>
            	public void PopupStates_Empty()
            	{
            		_popupStates.StateMachine.SendEvent(States.Empty);
    			}
                public void PopupStates_Intro()
                {
            		_popupStates.StateMachine.SendEvent(States.Intro);
    			}
                public void PopupStates_Static()
                {
            		_popupStates.StateMachine.SendEvent(States.Static);
    			}
                public void PopupStates_Outro()
                {
            		_popupStates.StateMachine.SendEvent(States.Outro);
    			}
    			
            	/// <summary>
            	/// Sends up to the close button's own state machine, which is separate from
            	/// popupStates.
            	/// </summary>
            	public void CloseBtn_Up()
            	{
            		_closeBtn.StateMachine.SendEvent(States.Up);
    			}
    	        /// <summary>
    	        /// Every node except popupStates is looked up inside popupStates, so the scene must
    	        /// nest them there. base.InitializeComponents runs after all the fields are set.
    	        /// </summary>
    	        protected override void InitializeComponents()
            	{
              		_popupStates = _sceneObject.FindById<ControlNode>("popupStates");
              		_contentTouchArea = _popupStates.FindById<WidgetNode>("contentTouchArea");
              		_outsideTouchArea = _popupStates.FindById<WidgetNode>("outsideTouchArea");
              		_iconsContainer = _popupStates.FindById<LinearLayoutGroupNode>("iconsContainer");
              		_closeBtn = _popupStates.FindById<ButtonNode>("closeBtn");
              		
                    base.InitializeComponents();
    			}
            }
#pragma warning restore 109
}
