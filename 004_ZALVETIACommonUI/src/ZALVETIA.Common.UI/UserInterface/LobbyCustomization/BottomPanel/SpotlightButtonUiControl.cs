/*
 * The lobby bottom panel's Spotlight button, laid out as one layout element. It mirrors the My
 * Zone button with different node ids. spotLightStates carries intro, static, outro and empty.
 * spotlightAnim, found inside it, carries select, active, hide and empty. The button node's own
 * machine takes up. BtnClicked forwards subscriptions to the button's Clicked event, and
 * RegisterToStatesApplier attaches a navigation-button applier under the "lobby.spotlight" key,
 * which Dispose releases.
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
            [SceneResource("LobbyCustomization/LobbyStructure/spotlight.object", AsyncStates.Ignore)]
            public class SpotlightButtonUiControl : LayoutElementUiControl, IBottomPanelItem , IBottomCenterButton , IStatesApplierRegistration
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
            
            	protected ControlNode _spotLightStates;
    			protected ButtonNode _spotlightButton;
    			protected ControlNode _spotlightAnim;
    			
    			private IStateApplier StateApplier { get; set; }
      			
      			#region Events Implementation
            	
            	/// <summary>
            	/// Handlers are added to and removed from _spotlightButton directly. Subscribing
            	/// before InitializeComponents has found that node would fail on a null field.
            	/// </summary>
            	public event Action BtnClicked
				{
					add => _spotlightButton.Clicked += value;
					remove => _spotlightButton.Clicked -= value;
				}
            	
            	#endregion
            	
            	
            	public SpotlightButtonUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        		{
        		}
            	
    	        /// <summary>
    	        /// These six short methods serve the bottom panel item and center button calls. The
    	        /// first four forward to spotLightStates, and AnimSelect and AnimEmpty forward to
    	        /// spotlightAnim. Active and Hide have no short form.
    	        /// </summary>
    	        public void Intro()
    	        {
            		SpotLightStates_Intro();
    			}
                public void Outro()
                {
            		SpotLightStates_Outro();
    			}
                public void Static()
                {
            		SpotLightStates_Static();
    			}
                public void Empty()
                {
            		SpotLightStates_Empty();
    			}
    	        public void AnimSelect()
    	        {
            		SpotlightAnim_Select();
    			}
                public void AnimEmpty()
                {
            		SpotlightAnim_Empty();
    			}
    			
    			/// <summary>
    			/// Builds an applier for this button under the "lobby.spotlight" key and registers
    			/// it. The stored reference lets Dispose release it, and a later call replaces that
    			/// reference.
    			/// </summary>
    			public void RegisterToStatesApplier(IStatesApplierService statesApplierService)
    			{
    				StateApplier = new LobbyNavigationButtonStateApplier(this, "lobby.spotlight");
    				statesApplierService.RegisterStateApplier(StateApplier);
    			}

    			/// <summary>
    			/// Releases the applier only on an explicit dispose, when disposing is true. The
    			/// base disposal always runs.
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
            	/// Each of these methods sends one States constant to one node's state machine. The
            	/// Empty event sent here goes to spotLightStates, while SpotlightAnim_Empty sends
            	/// it to spotlightAnim.
            	/// </summary>
            	public void SpotLightStates_Empty()
            	{
            		_spotLightStates.StateMachine.SendEvent(States.Empty);
    			}
                public void SpotLightStates_Intro()
                {
            		_spotLightStates.StateMachine.SendEvent(States.Intro);
    			}
                public void SpotLightStates_Static()
                {
            		_spotLightStates.StateMachine.SendEvent(States.Static);
    			}
                public void SpotLightStates_Outro()
                {
            		_spotLightStates.StateMachine.SendEvent(States.Outro);
    			}
            	public void SpotlightAnim_Empty()
            	{
            		_spotlightAnim.StateMachine.SendEvent(States.Empty);
    			}
                public void SpotlightAnim_Select()
                {
            		_spotlightAnim.StateMachine.SendEvent(States.Select);
    			}
                public void SpotlightAnim_Active()
                {
            		_spotlightAnim.StateMachine.SendEvent(States.Active);
    			}
                public void SpotlightAnim_Hide()
                {
            		_spotlightAnim.StateMachine.SendEvent(States.Hide);
    			}
    			
            	public void SpotlightButton_Up()
            	{
            		_spotlightButton.StateMachine.SendEvent(States.Up);
    			}
    	        /// <summary>
    	        /// The ids must match the scene exactly, including the capital L in
    	        /// "spotLightStates". spotlightButton is searched from the scene root, but
    	        /// spotlightAnim only inside spotLightStates.
    	        /// </summary>
    	        protected override void InitializeComponents()
            	{
              		_spotLightStates = _sceneObject.FindById<ControlNode>("spotLightStates");
              		_spotlightButton = _sceneObject.FindById<ButtonNode>("spotlightButton");
              		_spotlightAnim = _spotLightStates.FindById<ControlNode>("spotlightAnim");
              		
                    base.InitializeComponents();
    			}
            }
#pragma warning restore 109
}
