/*
 * Drives the level rush challenge start popup. It binds named nodes from its scene object, and
 * then callers fill in a level goal and a coin reward. Each of those writes a text node and picks
 * a state on a sub-node's state machine. A click on the close button plays the popup's hide state
 * and then closes the popup. Every state change is a string event from the nested States class,
 * sent to the state machine of one bound node.
 */
namespace ZALVETIA.Common.UI.UserInterface.LevelRush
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
            using ZALVETIA.Common.UI.UserInterface.Popups;
            using Slots.Common.Utils; 
    
    
    	    /// <summary>
            /// UI Class for Control or Popup
            /// </summary>
            [SceneResource("Pachinko/ChallengeStart/scene.object", AsyncStates.Ignore)]
            public class ChallengeLevelRushStartPopup : PopupV3Layout<Unit>
            {	
                /// <summary>
                /// Event names passed to SendEvent and PostStateMachineEventAsync below: Show and
                /// Hide go to _popup, Up and Dis go to _closeBtn, Times and Time go to
                /// _statesLevelUp, and On and Off go to _statesWin.
                /// </summary>
                public static class States
                {
    				public const string Show = "show";
    				public const string Hide = "hide";
    				public const string Up = "up";
    				public const string Dis = "dis";
    				public const string Times = "times";
    				public const string Time = "time";
    				public const string On = "on";
    				public const string Off = "off";
                }
            
            	/// <summary>
            	/// These nodes are bound in InitializeComponents and stay null until it runs, so
            	/// the setters and state methods below need that call to have happened first.
            	/// </summary>
            	protected ControlNode _popup;
    			protected BitmapTextNode _rewardTxt;
    			protected ButtonNode _closeBtn;
    			protected ControlNode _statesLevelUp;
    			protected ControlNode _statesWin;
    			protected BitmapTextNode _levelTxt;
    			

            	
            	public ChallengeLevelRushStartPopup(ContainerNode node) : base(node)
        		{
        		}
            	
            	protected override void OnInitialize()
                {
                	base.OnInitialize();
                	
                	// Subscribes to the button found in InitializeComponents, so _closeBtn must
                	// already be bound here; OnCloseClicked removes this handler again on the
                	// first click.
                	_closeBtn.Clicked += OnCloseClicked;
            	}
            	
            	/// <summary>
            	/// Writes the count as plain digits and picks Times for two or more, Time
            	/// otherwise; for example 3 shows "3" with Times, while 1, 0 or any negative value
            	/// all fall through to Time.
            	/// </summary>
            	public void SetLevelGoal(int levelsAmount)
            	{
            		_levelTxt.TextRenderer.Text = levelsAmount.ToString();

            		if (levelsAmount > 1)
            		{
            			StatesLevelUp_Times();
            		}
            		else
            		{
            			StatesLevelUp_Time();
            		}
            	}

            	/// <summary>
            	/// Formats the amount with ToShortenedStringWithZero and sends On only for a
            	/// positive amount; 0 still writes its text but sends Off.
            	/// </summary>
            	public void SetReward(long coinsAmount)
            	{
            		_rewardTxt.TextRenderer.Text = coinsAmount.ToShortenedStringWithZero();

            		if (coinsAmount > 0)
            		{
            			StatesWin_On();
            		}
            		else
            		{
            			StatesWin_Off();
            		}
            	}
    			
    			/// <summary>
    			/// Unsubscribes first, so further clicks while the hide plays cannot start a second
    			/// hide or a second Close. It then awaits the Hide event on _popup and calls Close
    			/// only after that task completes.
    			/// </summary>
    			private async void OnCloseClicked()
    			{
    				_closeBtn.Clicked -= OnCloseClicked;
    				await _popup.PostStateMachineEventAsync(States.Hide);
    				
    				Close();
    			}
            	
    	        public void Popup_Show()
    	        {
            		_popup.StateMachine.SendEvent(States.Show);
    			}
                /// <summary>
                /// Sends Hide without awaiting it and without calling Close, unlike the close
                /// button path.
                /// </summary>
                public void Popup_Hide()
                {
            		_popup.StateMachine.SendEvent(States.Hide);
    			}
    			
            	public void CloseBtn_Up()
            	{
            		_closeBtn.StateMachine.SendEvent(States.Up);
    			}
                public void CloseBtn_Dis()
                {
            		_closeBtn.StateMachine.SendEvent(States.Dis);
    			}
    	        public void StatesLevelUp_Times()
    	        {
            		_statesLevelUp.StateMachine.SendEvent(States.Times);
    			}
                public void StatesLevelUp_Time()
                {
            		_statesLevelUp.StateMachine.SendEvent(States.Time);
    			}
    	        public void StatesWin_On()
    	        {
            		_statesWin.StateMachine.SendEvent(States.On);
    			}
                public void StatesWin_Off()
                {
            		_statesWin.StateMachine.SendEvent(States.Off);
    			}
    	        /// <summary>
    	        /// Lookups run in dependency order: _popup comes from the scene object, its
    	        /// children are found under _popup, and _levelTxt is found inside _statesLevelUp,
    	        /// so each parent has to be bound before its children are searched.
    	        /// </summary>
    	        protected override void InitializeComponents()
            	{
              		_popup = _sceneObject.FindById<ControlNode>("popup");
              		_rewardTxt = _popup.FindById<BitmapTextNode>("rewardTxt");
              		_closeBtn = _popup.FindById<ButtonNode>("closeBtn");
              		_statesLevelUp = _popup.FindById<ControlNode>("statesLevelUp");
              		_statesWin = _popup.FindById<ControlNode>("statesWin");
              		_levelTxt = _statesLevelUp.FindById<BitmapTextNode>("levelTxt");
              		
                    // Base initialisation runs only after every field above has been assigned.
                    base.InitializeComponents();
    			}
            }
#pragma warning restore 109
}
