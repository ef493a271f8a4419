/*
 * Controls the level rush total progress shell. It binds a shell node and a tooltip button, lets
 * callers choose one of five shell states by event, and toggles the button between up and dis.
 * Button clicks are passed on through the public ShellClicked delegate. The click is wired in
 * OnInitialize, which needs _toolTipButton to be bound already.
 */
namespace ZALVETIA.Common.UI.UserInterface.LevelRush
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
    
    	    /// <summary>
            /// UI Class for UI Control
            /// </summary>
            [SceneResource("LevelRush/shell/shell.object", AsyncStates.Ignore)]
            public class LevelRushTotalProgressIndicatorUiControl : UiControl
            {	
                /// <summary>
                /// One to Five are sent to _shell; Up and Dis are sent to _toolTipButton.
                /// </summary>
                public static class States
                {
    				public const string One = "one";
    				public const string Two = "two";
    				public const string Three = "three";
    				public const string Four = "four";
    				public const string Five = "five";
    				public const string Up = "up";
    				public const string Dis = "dis";
                }
            
            	protected ControlNode _shell;
    			protected ButtonNode _toolTipButton;
    			
    			/// <summary>
    			/// Because this is a public field rather than an event, callers can assign it with
    			/// = and replace any earlier handler, and it may be null.
    			/// </summary>
    			public Action ShellClicked;
    			
    			private void OnShellClicked()
    			{
    				// The null-conditional call turns a click with no handler assigned into a
    				// no-op.
    				ShellClicked?.Invoke();
    			}
    			
            	public LevelRushTotalProgressIndicatorUiControl(AbstractNode rootNode) : base(rootNode)
        		{
        		}
            	
            	protected override void OnInitialize()
                {
                	base.OnInitialize();
                	
                	// No code here removes this subscription, so it stays for the life of the
                	// control.
                	_toolTipButton.Clicked += OnShellClicked;
            	}
            	
    	        /// <summary>
    	        /// Each Shell_ method sends one fixed event without checking the current state, so
    	        /// whatever order callers use is passed straight to the state machine.
    	        /// </summary>
    	        public void Shell_One()
    	        {
            		_shell.StateMachine.SendEvent(States.One);
    			}
                public void Shell_Two()
                {
            		_shell.StateMachine.SendEvent(States.Two);
    			}
                public void Shell_Three()
                {
            		_shell.StateMachine.SendEvent(States.Three);
    			}
                public void Shell_Four()
                {
            		_shell.StateMachine.SendEvent(States.Four);
    			}
                public void Shell_Five()
                {
            		_shell.StateMachine.SendEvent(States.Five);
    			}
                
            	public void ToolTipButton_Up()
            	{
            		_toolTipButton.StateMachine.SendEvent(States.Up);
    			}
                public void ToolTipButton_Dis()
                {
            		_toolTipButton.StateMachine.SendEvent(States.Dis);
    			}
    	        protected override void InitializeComponents()
            	{
              		_shell = _sceneObject.FindById<ControlNode>("shell");
              		// Looked up from the scene object itself rather than under _shell, unlike the
              		// nested lookups in the other controls.
              		_toolTipButton = _sceneObject.FindById<ButtonNode>("toolTipButton");
              		
                    base.InitializeComponents();
    			}
            }
#pragma warning restore 109
}
