/*
 * The lobby bottom panel's My Zone button, laid out as one layout element. It drives three state
 * machines. myZoneStates handles intro, static, outro and empty. myZoneAnim, nested inside it,
 * handles select, active, hide and empty. The button node's own machine handles its up state.
 * Clicks are not handled here: BtnClicked passes subscriptions straight to the button node's
 * Clicked event. RegisterToStatesApplier attaches a navigation-button state applier keyed
 * "lobby.myZone", and Dispose releases it.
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
    
    	    /// <summary>
            /// UI Class for UI Control
            /// </summary>
            [SceneResource("LobbyCustomization/LobbyStructure/myZone.object", AsyncStates.Ignore)]
            public class MyZoneButtonUiControl : LayoutElementUiControl, IBottomPanelItem , IBottomCenterButton , IStatesApplierRegistration
            {	
                public static class States
                {
    				public const string Empty = "empty";
    				public const string Intro = "intro";
    				public const string Static = "static";
    				public const string Outro = "outro";
    				public const string Select = "select";
    				public const string Active = "active";
    				public const string Hide = "hide";
    				public const string Up = "up";
                }
            
            	protected ControlNode _myZoneStates;
    			protected ButtonNode _myZoneButton;
    			protected ControlNode _myZoneAnim;
    			
    			private IStateApplier StateApplier { get; set; }

      			#region Events Implementation
            	
            	/// <summary>
            	/// Adding or removing a handler goes straight to _myZoneButton, so it works only
            	/// once InitializeComponents has set that field. This class keeps no handler list
            	/// of its own.
            	/// </summary>
            	public event Action BtnClicked
				{
					add => _myZoneButton.Clicked += value;
					remove => _myZoneButton.Clicked -= value;
				}
            	
            	#endregion
            	
            	
            	public MyZoneButtonUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        		{
        		}
            	
    	        /// <summary>
    	        /// Intro, Outro, Static and Empty answer the bottom panel item calls by forwarding
    	        /// to the MyZoneStates methods. AnimSelect and AnimEmpty forward to the myZoneAnim
    	        /// ones. Active and Hide of that animation are reached only through their full
    	        /// method names.
    	        /// </summary>
    	        public void Intro()
    	        {
            		MyZoneStates_Intro();
    			}
                public void Outro()
                {
            		MyZoneStates_Outro();
    			}
                public void Static()
                {
            		MyZoneStates_Static();
    			}
                public void Empty()
                {
            		MyZoneStates_Empty();
    			}
    	        public void AnimSelect()
    	        {
            		MyZoneAnim_Select();
    			}
                public void AnimEmpty()
                {
            		MyZoneAnim_Empty();
    			}
    			
    			/// <summary>
    			/// Passes this button and the "lobby.myZone" key to a new applier, registers it
    			/// with the service, and keeps it so Dispose can release it. A second call replaces
    			/// the kept applier.
    			/// </summary>
    			public void RegisterToStatesApplier(IStatesApplierService statesApplierService)
    			{
    				StateApplier = new LobbyNavigationButtonStateApplier(this, "lobby.myZone");
    				statesApplierService.RegisterStateApplier(StateApplier);
    			}

    			/// <summary>
    			/// The applier is released only when disposing is true. The base call runs in both
    			/// cases.
    			/// </summary>
    			protected override void Dispose(bool disposing)
    			{
    				if (disposing)
    				{
    					StateApplier?.Dispose();
    				}
    				
    				base.Dispose(disposing);
    			}

            	/// <summary>
            	/// Each MyZoneStates and MyZoneAnim method sends one constant from States. Empty is
            	/// shared by both nodes, but each method reaches only its own node.
            	/// </summary>
            	public void MyZoneStates_Empty()
            	{
            		_myZoneStates.StateMachine.SendEvent(States.Empty);
    			}
                public void MyZoneStates_Intro()
                {
            		_myZoneStates.StateMachine.SendEvent(States.Intro);
    			}
                public void MyZoneStates_Static()
                {
            		_myZoneStates.StateMachine.SendEvent(States.Static);
    			}
                public void MyZoneStates_Outro()
                {
            		_myZoneStates.StateMachine.SendEvent(States.Outro);
    			}
            	public void MyZoneAnim_Empty()
            	{
            		_myZoneAnim.StateMachine.SendEvent(States.Empty);
    			}
                public void MyZoneAnim_Select()
                {
            		_myZoneAnim.StateMachine.SendEvent(States.Select);
    			}
                public void MyZoneAnim_Active()
                {
            		_myZoneAnim.StateMachine.SendEvent(States.Active);
    			}
                public void MyZoneAnim_Hide()
                {
            		_myZoneAnim.StateMachine.SendEvent(States.Hide);
    			}
    			
            	public void MyZoneButton_Up()
            	{
            		_myZoneButton.StateMachine.SendEvent(States.Up);
    			}
    	        /// <summary>
    	        /// myZoneButton is looked up from the scene root, but myZoneAnim is looked up
    	        /// inside myZoneStates. If that node moved out of myZoneStates, the lookup would
    	        /// break.
    	        /// </summary>
    	        protected override void InitializeComponents()
            	{
              		_myZoneStates = _sceneObject.FindById<ControlNode>("myZoneStates");
              		_myZoneButton = _sceneObject.FindById<ButtonNode>("myZoneButton");
              		_myZoneAnim = _myZoneStates.FindById<ControlNode>("myZoneAnim");
              		
                    base.InitializeComponents();
    			}
            }
#pragma warning restore 109
}
