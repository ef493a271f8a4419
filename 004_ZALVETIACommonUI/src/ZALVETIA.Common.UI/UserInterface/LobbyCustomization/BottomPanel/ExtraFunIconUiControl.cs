/*
 * Drives an icon in the lobby bottom panel. It binds a states node that holds a button and a
 * container for bubble notifications, and it moves the icon through intro, static, outro and empty
 * states by sending events to that node's state machine. Intro, Outro, Static and Empty forward to
 * the ExtraFunStates_ methods. ButtonClicked passes subscriptions straight to the button's Clicked
 * event, so the control keeps no click state of its own.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.BottomPanel
{
#pragma warning disable 109
            using System;
            using System.Diagnostics.CodeAnalysis;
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
    
    
    	    /// <summary>
            /// UI Class for UI Control
            /// </summary>
            [SceneResource("UserCenterTabButtons/ExtraFun/icon.object", AsyncStates.Ignore)]
            public class ExtraFunIconUiControl : LayoutElementUiControl, IBottomPanelItem
            {	
                /// <summary>
                /// Intro, Static, Outro and Empty are sent to _extraFunStates; Up is sent to
                /// _extraFunBtn.
                /// </summary>
                public static class States
                {
    				public const string Intro = "intro";
    				public const string Static = "static";
    				public const string Outro = "outro";
    				public const string Empty = "empty";
    				public const string Up = "up";
                }
            
            	protected ControlNode _extraFunStates;
    			protected ButtonNode _extraFunBtn;
    			protected ContainerNode _bubbleNotificationsHolder;
      
            	#region Events Implementation
            	
            	/// <summary>
            	/// The custom accessors add and remove handlers directly on _extraFunBtn.Clicked.
            	/// Subscribing before InitializeComponents has bound the button therefore throws a
            	/// NullReferenceException, and removing a handler needs the same delegate that was
            	/// added.
            	/// </summary>
            	public event Action ButtonClicked
				{
					add => _extraFunBtn.Clicked += value;
					remove => _extraFunBtn.Clicked -= value;
				}
            	
            	#endregion
    			
            	/// <summary>
            	/// Exposes the container found inside _extraFunStates; it is null until
            	/// InitializeComponents runs.
            	/// </summary>
            	public ContainerNode BubbleNotificationsHolder => _bubbleNotificationsHolder;

            	
            	public ExtraFunIconUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        		{
        		}
            	
    	        /// <summary>
    	        /// Intro, Outro, Static and Empty each forward to the matching ExtraFunStates_
    	        /// method and send the same event.
    	        /// </summary>
    	        public void Intro()
    	        {
            		ExtraFunStates_Intro();
    			}
                public void Outro()
                {
            		ExtraFunStates_Outro();
    			}
                public void Static()
                {
            		ExtraFunStates_Static();
    			}
                public void Empty()
                {
            		ExtraFunStates_Empty();
    			}
            	public void ExtraFunStates_Intro()
            	{
            		_extraFunStates.StateMachine.SendEvent(States.Intro);
    			}
                public void ExtraFunStates_Static()
                {
            		_extraFunStates.StateMachine.SendEvent(States.Static);
    			}
                public void ExtraFunStates_Outro()
                {
            		_extraFunStates.StateMachine.SendEvent(States.Outro);
    			}
                public void ExtraFunStates_Empty()
                {
            		_extraFunStates.StateMachine.SendEvent(States.Empty);
    			}
    			
            	public void ExtraFunBtn_Up()
            	{
            		_extraFunBtn.StateMachine.SendEvent(States.Up);
    			}
    	        /// <summary>
    	        /// _extraFunStates has to be resolved first, because both the button and the
    	        /// notification holder are searched inside it.
    	        /// </summary>
    	        protected override void InitializeComponents()
            	{
              		_extraFunStates = _sceneObject.FindById<ControlNode>("extraFunStates");
              		_extraFunBtn = _extraFunStates.FindById<ButtonNode>("extraFunBtn");
              		_bubbleNotificationsHolder = _extraFunStates.FindById<ContainerNode>("bubbleNotificationsHolder");
              		
                    base.InitializeComponents();
    			}
            }
#pragma warning restore 109
}
