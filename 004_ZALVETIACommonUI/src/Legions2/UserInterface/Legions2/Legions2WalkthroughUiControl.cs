/*
 * Drives a multi-page walkthrough popup by finding named scene nodes once and then sending string
 * events to their state machines. InitializeComponents looks up the node fields, searching inside
 * parents that were found earlier, and then calls the base initialization. The public properties
 * hand those nodes to other code. The methods send fixed or formatted event names to a few
 * controller nodes: _stepsStates for the page intros and outros, _dimmerBgHolder for goal items,
 * _shipStates and _shipStatesPage3 for ship items, _holderBadgeStates for badges, and each button
 * for its "up" event. Synchronous variants call StateMachine.SendEvent, and the _Async variants
 * return the Task from PostStateMachineEventAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    /// <summary>
    /// The attribute ties this popup to the walkthrough scene object path. The constructor only
    /// forwards the root node to PopupV3Layout, so the node fields below stay unassigned until
    /// InitializeComponents runs.
    /// </summary>
    [SceneResource("Legions2/Walkthrough/scene.object", AsyncStates.Preload)]
    public class Legions2WalkthroughUiControl : PopupV3Layout<Unit>
    {
    	/// <summary>
    	/// Formatted by SetCapacity into goal event names: a capacity of 3 becomes "goalItem3",
    	/// which matches States.GoalItem3.
    	/// </summary>
    	private const string HowToItemPattern = "goalItem{0}";
        /// <summary>
        /// Shared by ShowOpponentsShadow and ShowRivalryShadow: a count of 2 becomes "shipItem2",
        /// which matches States.ShipItem2.
        /// </summary>
        private const string RivalryItemPattern = "shipItem{0}";
        /// <summary>
        /// Upper clamp for SetCapacity, equal to the number of goalItem events (goalItem1 to
        /// goalItem4) that the dimmer holder methods send.
        /// </summary>
        private const int MaxGoalsCapacity = 4;

    	/// <summary>
    	/// Several of these properties return a RenderStatesNode or ColorCorrectionNode field typed
    	/// as ContainerNode; this compiles only because those node types convert to ContainerNode.
    	/// </summary>
    	public ContainerNode BgHolder1 { get { return _dimmerBgHolderPage1; } }
        public ContainerNode BgHolderForOverLayerShip { get { return _holderForOverLayerShip; } }
    	public ContainerNode BgHolder3 { get { return _dimmerBgHolderPage3; } }
        public ContainerNode BgHolder5 { get { return _dimmerHolderPage5; } }
        public ContainerNode BgHolder6 { get { return _dimmerHolderPage6; } }
        public ContainerNode BgHolder7 { get { return _dimmerHolderPage7; } }
        public ContainerNode BgHolder8 { get { return _dimmerHolderPage8; } }
        public ContainerNode BgHolder9 { get { return _dimmerHolderPage9; } }

        // page 1
        public ContainerNode BtnLetsGoHolder { get { return _btnLetsGoHolder; } }

        // page 3
        public ContainerNode Page3NextBtnHolder { get { return _page3NextBtnHolder; } }

        // page 4
        public ContainerNode Page4NextBtnHolder { get { return _page4NextBtnHolder; } }

        // page 5
        public ContainerNode Page5NextBtnHolder { get { return _page5NextBtnHolder; } }

        // page 6
        public ContainerNode Page6NextBtnHolder { get { return _page6NextBtnHolder; } }
        /// <summary>
        /// Returns the logo holder that InitializeComponents finds inside _holderBadgeStates, so it
        /// is the same node the badge events act on.
        /// </summary>
        public ContainerNode Page6LogoBtnHolder { get { return _logoPage6Holder;} }
		/// <summary>
		/// The ribbon holder and the rank text are both looked up inside _ikNode_1.
		/// </summary>
		public ContainerNode  Page6RibbonHolder { get { return _holderRibbonRank; } } 
		/// <summary>
		/// Exposed as BitmapTextNode rather than ContainerNode, so callers can reach the text node
		/// type directly.
		/// </summary>
		public BitmapTextNode Page6TextRankOfLegion { get { return _rankOfLegion; } }
        /// <summary>
        /// Looked up under _stepsStates, unlike the rank text, which comes from _ikNode_1.
        /// </summary>
        public BitmapTextNode Page6LegionsName { get { return _legionsNameTxt; } }

        // page 7
        public ContainerNode Page7ChestsBtnHolder { get { return _pillarChestsPage7Holder; } }
        
        // page 8
        public ContainerNode Page8NextBtnHolder { get { return _btnNextPage8Holder; } }

        // page 9
        public ContainerNode Page9HolderBtnGotIt { get { return _holderBtnGotIt; } }
        
        // texts
        public ContainerNode Text1 { get { return _page1Text1Holder; } }     
        /// <summary>
        /// Page 2's text holder is a RenderStatesNode field; the property widens it to
        /// ContainerNode like the other text accessors.
        /// </summary>
        public ContainerNode Text2 { get { return _page2Text1Holder; } }
        public ContainerNode Text3 { get { return _page3Text1Holder; } }
        public ContainerNode Text4 { get { return _page4Text1Holder; } }
        public ContainerNode Text5 { get { return _page5Text1Holder; } }
        public ContainerNode Text6 { get { return _page6Text1Holder; } }
        public ContainerNode Text7 { get { return _page7Text1Holder; } }
        /// <summary>
        /// Page 8 has two text holders, exposed as Text8_1 and Text8_2, while every other page
        /// exposes one.
        /// </summary>
        public ContainerNode Text8_1 { get { return _page8Text1Holder; } }
        public ContainerNode Text8_2 { get { return _page8Text2Holder; } }
        public ContainerNode Text9 { get { return _page9Text1Holder; } }
          
        /// <summary>
        /// No node lookup happens here; everything is resolved later in InitializeComponents.
        /// </summary>
        public Legions2WalkthroughUiControl(ContainerNode rootNode) : base(rootNode) { }

		/// <summary>
		/// Node references filled by InitializeComponents, each found by its scene id, either from
		/// _sceneObject or from a parent field found earlier.
		/// </summary>
		protected ColorCorrectionNode _dimmerHolderPage8;
		protected RenderStatesNode _chest_0;
		protected RenderStatesNode _chest_1;
		protected RenderStatesNode _chest_2;
		protected ContainerNode _page8Text2Holder;
		protected ContainerNode _page8Text1Holder;
		protected ButtonNode _btnNextPage8;
		/// <summary>
		/// Receives the goalItem events from SetCapacity and DimmerBgHolder_GoalItemN. It is also
		/// the search root for the glow1Line sprites.
		/// </summary>
		protected ControlNode _dimmerBgHolder;
		protected RenderStatesNode _page2Text1Holder;
		protected ButtonNode _btnClosePage2;
		protected RenderStatesNode _dimmerBgHolderPage1;
		protected RenderStatesNode _page1Text1Holder;
		protected ButtonNode _btnLetsGoPage1;
		/// <summary>
		/// Receives the hide and page intro/outro events. It is also the parent searched for most
		/// page 3 to 9 nodes, so it must be found before them.
		/// </summary>
		protected ControlNode _stepsStates;
		protected ContainerNode _chest_0_mc;
		protected ContainerNode _chest_1_mc;
		protected ContainerNode _chest_2_mc;
		protected ColorCorrectionNode _btnNextPage8Holder;
		protected ColorCorrectionNode _btnLetsGoHolder;
		protected ColorCorrectionNode _holderForOverLayerShip;
		protected ContainerNode _dimmerHolderPage6;
		protected BitmapTextNode _legionsNameTxt;
		protected ContainerNode _dimmerHolderPage7;
		protected ContainerNode _dimmerHolderPage5;
		protected ContainerNode _rayback;
		protected ContainerNode _pillar_chests;
		protected ContainerNode _dimmerHolderPage9;
		protected RenderStatesNode _ikNode_1;
		protected ButtonNode _btnNextPage3;
		protected ContainerNode _page3Text1Holder;
		/// <summary>
		/// Target of ShowRivalryShadow and the ShipStates_ShipItemN methods; found under
		/// _stepsStates.
		/// </summary>
		protected ControlNode _shipStates;
		protected ContainerNode _page6Text1Holder;
		protected ContainerNode _page4Text1Holder;
		protected ContainerNode _page5Text1Holder;
		/// <summary>
		/// Two fields hold nodes looked up by the id "sail" from different parents: this one from
		/// _stepsStates, and _ikNode_1sail from _ikNode_1.
		/// </summary>
		protected SpriteNode _sail;
		protected ButtonNode _btnNextPage4;
		protected ButtonNode _btnNextPage5;
		protected ButtonNode _btnNextPage6;
		protected ButtonNode _btnNextPage7;
		protected ButtonNode _btnGotItPage9;
		/// <summary>
		/// Holds every match FindAllById returns for "glow1Line" under _dimmerBgHolder, rather than
		/// a single node.
		/// </summary>
		protected IReadOnlyCollection<SpriteNode> _dimmerBgHolderglow1Line;
		protected ContainerNode _pillarChestsPage7Holder;
		/// <summary>
		/// Target of ShowOpponentsShadow and the ShipStatesPage3_ShipItemN methods; found inside
		/// _ikNode_1, not directly under _stepsStates.
		/// </summary>
		protected ControlNode _shipStatesPage3;
		protected ContainerNode _dimmerBgHolderPage3;
		protected ContainerNode _page7Text1Holder;
		protected ContainerNode _page9Text1Holder;
		protected SpriteNode _ikNode_1sail;
		/// <summary>
		/// Receives the "badges" and "showDefault" events, and is the parent searched for
		/// _logoPage6Holder.
		/// </summary>
		protected ControlNode _holderBadgeStates;
		protected ContainerNode _holderRibbonRank;
		protected BitmapTextNode _rankOfLegion;
		protected ColorCorrectionNode _page3NextBtnHolder;
		protected ColorCorrectionNode _page4NextBtnHolder;
		protected ColorCorrectionNode _page5NextBtnHolder;
		protected ColorCorrectionNode _page6NextBtnHolder;
		protected ColorCorrectionNode _holderBtnGotIt;
		protected ContainerNode _logoPage6Holder;
        

        /// <summary>
        /// Clamps only from above and then sends the formatted goal event, so SetCapacity(6) sends
        /// "goalItem4" and SetCapacity(2) sends "goalItem2". Values of 0 or below pass through
        /// unchanged, giving names such as "goalItem0" that have no matching constant in States.
        /// </summary>
        public void SetCapacity(int capacity)
        {
            if (capacity > MaxGoalsCapacity)
            {
                capacity = MaxGoalsCapacity;
            }
            _dimmerBgHolder.StateMachine.SendEvent(string.Format(HowToItemPattern, capacity));
        }

        /// <summary>
        /// Sends "shipItem" plus the count to _shipStatesPage3 with no clamp, so
        /// ShowOpponentsShadow(3) has the same effect as ShipStatesPage3_ShipItem3.
        /// </summary>
        public void ShowOpponentsShadow(int count)
        {
            _shipStatesPage3.StateMachine.SendEvent(string.Format(RivalryItemPattern, count));
        }

        /// <summary>
        /// Same formatting as ShowOpponentsShadow but sent to _shipStates. For example, a count of
        /// 4 sends "shipItem4", which is the same as ShipStates_ShipItem4.
        /// </summary>
        public void ShowRivalryShadow(int count)
        {
            _shipStates.StateMachine.SendEvent(string.Format(RivalryItemPattern, count));
        }

        /// <summary>
        /// Overrides the back-navigation hook to return true on every page, without looking at
        /// which step is showing.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }

		#region page8 callbacks
		/// <summary>
		/// Sends "up" to the button's own state machine, not to _stepsStates, so page transitions
		/// still need a separate StepsStates call.
		/// </summary>
		public void BtnNextPage8_Up()
		{
			_btnNextPage8.StateMachine.SendEvent("up");
		}
		#endregion
		#region walkthrough dimmerbgholder
		/// <summary>
		/// Fixed-number forms of SetCapacity. DimmerBgHolder_GoalItem1 through 4 send the same
		/// events as SetCapacity(1) through SetCapacity(4).
		/// </summary>
		public  void DimmerBgHolder_GoalItem1()
		{
			_dimmerBgHolder.StateMachine.SendEvent("goalItem1");
		}
		public  void DimmerBgHolder_GoalItem2()
		{
			_dimmerBgHolder.StateMachine.SendEvent("goalItem2");
		}
		public  void DimmerBgHolder_GoalItem3()
		{
			_dimmerBgHolder.StateMachine.SendEvent("goalItem3");
		}
		public  void DimmerBgHolder_GoalItem4()
		{
			_dimmerBgHolder.StateMachine.SendEvent("goalItem4");
		}
		#endregion
		#region page2 callbacks
		/// <summary>
		/// Page 2's button is a close button, but it receives the same "up" event as the next
		/// buttons.
		/// </summary>
		public void BtnClosePage2_Up()
		{
			_btnClosePage2.StateMachine.SendEvent("up");
		}
		#endregion
		#region page1 callbacks
		/// <summary>
		/// Sends "up" to the page 1 button, whose child holder is exposed as BtnLetsGoHolder.
		/// </summary>
		public void BtnLetsGoPage1_Up()
		{
			_btnLetsGoPage1.StateMachine.SendEvent("up");
		}
		#endregion
		#region walkthrough stepState
		/// <summary>
		/// Only a synchronous form exists for "hide"; the async region has no matching method.
		/// </summary>
		public  void StepsStates_Hide()
		{
			_stepsStates.StateMachine.SendEvent("hide");
		}
		/// <summary>
		/// Each page has an Intro and an Outro event on _stepsStates. The pairs for pages 1 to 9
		/// all follow this pattern, and the caller chooses the order in which they are sent.
		/// </summary>
		public  void StepsStates_Page1Intro()
		{
			_stepsStates.StateMachine.SendEvent("page1Intro");
		}
		public  void StepsStates_Page1Outro()
		{
			_stepsStates.StateMachine.SendEvent("page1Outro");
		}
		public  void StepsStates_Page2Intro()
		{
			_stepsStates.StateMachine.SendEvent("page2Intro");
		}
		public  void StepsStates_Page2Outro()
		{
			_stepsStates.StateMachine.SendEvent("page2Outro");
		}
		public  void StepsStates_Page3Intro()
		{
			_stepsStates.StateMachine.SendEvent("page3Intro");
		}
		public  void StepsStates_Page3Outro()
		{
			_stepsStates.StateMachine.SendEvent("page3Outro");
		}
		public  void StepsStates_Page4Intro()
		{
			_stepsStates.StateMachine.SendEvent("page4Intro");
		}
		public  void StepsStates_Page4Outro()
		{
			_stepsStates.StateMachine.SendEvent("page4Outro");
		}
		public  void StepsStates_Page5Intro()
		{
			_stepsStates.StateMachine.SendEvent("page5Intro");
		}
		public  void StepsStates_Page5Outro()
		{
			_stepsStates.StateMachine.SendEvent("page5Outro");
		}
		public  void StepsStates_Page6Intro()
		{
			_stepsStates.StateMachine.SendEvent("page6Intro");
		}
		public  void StepsStates_Page6Outro()
		{
			_stepsStates.StateMachine.SendEvent("page6Outro");
		}
		public  void StepsStates_Page7Intro()
		{
			_stepsStates.StateMachine.SendEvent("page7Intro");
		}
		public  void StepsStates_Page7Outro()
		{
			_stepsStates.StateMachine.SendEvent("page7Outro");
		}
		public  void StepsStates_Page8Intro()
		{
			_stepsStates.StateMachine.SendEvent("page8Intro");
		}
		public  void StepsStates_Page8Outro()
		{
			_stepsStates.StateMachine.SendEvent("page8Outro");
		}
		public  void StepsStates_Page9Intro()
		{
			_stepsStates.StateMachine.SendEvent("page9Intro");
		}
		public  void StepsStates_Page9Outro()
		{
			_stepsStates.StateMachine.SendEvent("page9Outro");
		}
		#endregion
        #region shipStates page3
		/// <summary>
		/// Fixed-number equivalents of ShowOpponentsShadow: ShipStatesPage3_ShipItem1 sends the
		/// same "shipItem1" that ShowOpponentsShadow(1) builds.
		/// </summary>
		public  void ShipStatesPage3_ShipItem1()
		{
			_shipStatesPage3.StateMachine.SendEvent("shipItem1");
		}
        public  void ShipStatesPage3_ShipItem2()
		{
			_shipStatesPage3.StateMachine.SendEvent("shipItem2");
		}
        public  void ShipStatesPage3_ShipItem3()
		{
			_shipStatesPage3.StateMachine.SendEvent("shipItem3");
		}
        public  void ShipStatesPage3_ShipItem4()
		{
			_shipStatesPage3.StateMachine.SendEvent("shipItem4");
		}
		#endregion
		#region Badge States
		/// <summary>
		/// Sends "badges" to the badge controller found inside _ikNode_1; like ShowDefault below,
		/// it has no async form.
		/// </summary>
		public  void HolderBadgeStates_Badges()
		{
			_holderBadgeStates.StateMachine.SendEvent("badges");
		}
		/// <summary>
		/// Sends "showDefault" to the same badge controller as HolderBadgeStates_Badges.
		/// </summary>
		public  void HolderBadgeStates_ShowDefault()
		{
			_holderBadgeStates.StateMachine.SendEvent("showDefault");
		}
		#endregion
		#region page3 callbacks
		/// <summary>
		/// The page 3 button lives under _stepsStates; its child holder is exposed as
		/// Page3NextBtnHolder.
		/// </summary>
		public void BtnNextPage3_Up()
		{
			_btnNextPage3.StateMachine.SendEvent("up");
		}
		#endregion
		#region shipStates
		/// <summary>
		/// Fixed-number equivalents of ShowRivalryShadow, sent to _shipStates rather than
		/// _shipStatesPage3.
		/// </summary>
		public  void ShipStates_ShipItem1()
		{
			_shipStates.StateMachine.SendEvent("shipItem1");
		}
		public  void ShipStates_ShipItem2()
		{
			_shipStates.StateMachine.SendEvent("shipItem2");
		}
		public  void ShipStates_ShipItem3()
		{
			_shipStates.StateMachine.SendEvent("shipItem3");
		}
		public  void ShipStates_ShipItem4()
		{
			_shipStates.StateMachine.SendEvent("shipItem4");
		}
		#endregion
		#region page4 callbacks
		/// <summary>
		/// Sends "up" to the page 4 button found under _stepsStates.
		/// </summary>
		public void BtnNextPage4_Up()
		{
			_btnNextPage4.StateMachine.SendEvent("up");
		}
		#endregion
		#region page5 callbacks
		/// <summary>
		/// Sends "up" to the page 5 button found under _stepsStates.
		/// </summary>
		public void BtnNextPage5_Up()
		{
			_btnNextPage5.StateMachine.SendEvent("up");
		}
		#endregion
		#region page6 callbacks
		/// <summary>
		/// Sends "up" to the page 6 button found under _stepsStates.
		/// </summary>
		public void BtnNextPage6_Up()
		{
			_btnNextPage6.StateMachine.SendEvent("up");
		}
		#endregion
		#region page7 callbacks

		/// <summary>
		/// The page 7 button has no holder property; Page7ChestsBtnHolder instead returns a node
		/// found under _pillar_chests.
		/// </summary>
		public void BtnNextPage7_Up()
		{
			_btnNextPage7.StateMachine.SendEvent("up");
		}
		#endregion
		#region page9 callbacks
		/// <summary>
		/// Final page button; its child holder is exposed as Page9HolderBtnGotIt.
		/// </summary>
		public void BtnGotItPage9_Up()
		{
			_btnGotItPage9.StateMachine.SendEvent("up");
		}
		#endregion

		#region async state events
		/// <summary>
		/// Async variants pass the event name and token to PostStateMachineEventAsync and return
		/// that Task directly without awaiting. Leaving the token at its default gives a token that
		/// is never cancelled.
		/// </summary>
		public Task DimmerBgHolder_GoalItem1_Async(CancellationToken token = default(CancellationToken))
		{
		    return _dimmerBgHolder.PostStateMachineEventAsync("goalItem1", token);
		}
		public Task DimmerBgHolder_GoalItem2_Async(CancellationToken token = default(CancellationToken))
		{
		    return _dimmerBgHolder.PostStateMachineEventAsync("goalItem2", token);
		}
		public Task DimmerBgHolder_GoalItem3_Async(CancellationToken token = default(CancellationToken))
		{
		    return _dimmerBgHolder.PostStateMachineEventAsync("goalItem3", token);
		}
		public Task DimmerBgHolder_GoalItem4_Async(CancellationToken token = default(CancellationToken))
		{
		    return _dimmerBgHolder.PostStateMachineEventAsync("goalItem4", token);
		}
		/// <summary>
		/// Async page events cover intros and outros for pages 1 to 9; there is no async
		/// counterpart for "hide".
		/// </summary>
		public Task StepsStates_Page1Intro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page1Intro", token);
		}
		public Task StepsStates_Page1Outro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page1Outro", token);
		}
		public Task StepsStates_Page2Intro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page2Intro", token);
		}
		public Task StepsStates_Page2Outro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page2Outro", token);
		}
		public Task StepsStates_Page3Intro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page3Intro", token);
		}
		public Task StepsStates_Page3Outro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page3Outro", token);
		}
		public Task StepsStates_Page4Intro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page4Intro", token);
		}
		public Task StepsStates_Page4Outro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page4Outro", token);
		}
		public Task StepsStates_Page5Intro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page5Intro", token);
		}
		public Task StepsStates_Page5Outro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page5Outro", token);
		}
		public Task StepsStates_Page6Intro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page6Intro", token);
		}
		public Task StepsStates_Page6Outro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page6Outro", token);
		}
		public Task StepsStates_Page7Intro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page7Intro", token);
		}
		public Task StepsStates_Page7Outro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page7Outro", token);
		}
		public Task StepsStates_Page8Intro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page8Intro", token);
		}
		public Task StepsStates_Page8Outro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page8Outro", token);
		}
		public Task StepsStates_Page9Intro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page9Intro", token);
		}
		public Task StepsStates_Page9Outro_Async(CancellationToken token = default(CancellationToken))
		{
		    return _stepsStates.PostStateMachineEventAsync("page9Outro", token);
		}
		/// <summary>
		/// Async forms of the _shipStatesPage3 ship events, matching the synchronous
		/// ShipStatesPage3_ShipItemN methods.
		/// </summary>
		public Task ShipStatesPage3_ShipItem1_Async(CancellationToken token = default(CancellationToken))
		{
		    return _shipStatesPage3.PostStateMachineEventAsync("shipItem1", token);
		}
		public Task ShipStatesPage3_ShipItem2_Async(CancellationToken token = default(CancellationToken))
		{
		    return _shipStatesPage3.PostStateMachineEventAsync("shipItem2", token);
		}
		public Task ShipStatesPage3_ShipItem3_Async(CancellationToken token = default(CancellationToken))
		{
		    return _shipStatesPage3.PostStateMachineEventAsync("shipItem3", token);
		}
		public Task ShipStatesPage3_ShipItem4_Async(CancellationToken token = default(CancellationToken))
		{
		    return _shipStatesPage3.PostStateMachineEventAsync("shipItem4", token);
		}
		/// <summary>
		/// Async forms of the _shipStates ship events, matching ShipStates_ShipItemN.
		/// </summary>
		public Task ShipStates_ShipItem1_Async(CancellationToken token = default(CancellationToken))
		{
		    return _shipStates.PostStateMachineEventAsync("shipItem1", token);
		}
		public Task ShipStates_ShipItem2_Async(CancellationToken token = default(CancellationToken))
		{
		    return _shipStates.PostStateMachineEventAsync("shipItem2", token);
		}
		public Task ShipStates_ShipItem3_Async(CancellationToken token = default(CancellationToken))
		{
		    return _shipStates.PostStateMachineEventAsync("shipItem3", token);
		}
		public Task ShipStates_ShipItem4_Async(CancellationToken token = default(CancellationToken))
		{
		    return _shipStates.PostStateMachineEventAsync("shipItem4", token);
		}
		#endregion

		/// <summary>
		/// The lookup order matters: each child search runs on a parent field assigned earlier in
		/// this method, so moving a line above its parent's lookup would search through an
		/// unassigned field. base.InitializeComponents runs only after all the assignments.
		/// </summary>
		protected override void InitializeComponents()
		{
			// These lookups search from the scene object root.
			_dimmerHolderPage8 = _sceneObject.FindById<ColorCorrectionNode>("dimmerHolderPage8");
			_chest_0 = _sceneObject.FindById<RenderStatesNode>("chest_0");
			_chest_1 = _sceneObject.FindById<RenderStatesNode>("chest_1");
			_chest_2 = _sceneObject.FindById<RenderStatesNode>("chest_2");
			_page8Text2Holder = _sceneObject.FindById<ContainerNode>("page8Text2Holder");
			_page8Text1Holder = _sceneObject.FindById<ContainerNode>("page8Text1Holder");
			_btnNextPage8 = _sceneObject.FindById<ButtonNode>("btnNextPage8");
			_dimmerBgHolder = _sceneObject.FindById<ControlNode>("dimmerBgHolder");
			_page2Text1Holder = _sceneObject.FindById<RenderStatesNode>("page2Text1Holder");
			_btnClosePage2 = _sceneObject.FindById<ButtonNode>("btnClosePage2");
			_dimmerBgHolderPage1 = _sceneObject.FindById<RenderStatesNode>("dimmerBgHolderPage1");
			_page1Text1Holder = _sceneObject.FindById<RenderStatesNode>("page1Text1Holder");
			_btnLetsGoPage1 = _sceneObject.FindById<ButtonNode>("btnLetsGoPage1");
			_stepsStates = _sceneObject.FindById<ControlNode>("stepsStates");
			// Each chest's inner container is searched within its own chest node, so these lines
			// depend on the three chest lookups above.
			_chest_0_mc = _chest_0.FindById<ContainerNode>("chest_0_mc");
			_chest_1_mc = _chest_1.FindById<ContainerNode>("chest_1_mc");
			_chest_2_mc = _chest_2.FindById<ContainerNode>("chest_2_mc");
			// Both holders are looked up inside their button nodes rather than from the scene
			// root.
			_btnNextPage8Holder = _btnNextPage8.FindById<ColorCorrectionNode>("btnNextPage8Holder");
			_btnLetsGoHolder = _btnLetsGoPage1.FindById<ColorCorrectionNode>("btnLetsGoHolder");
			// From here on, the searches are scoped to the _stepsStates subtree, including the
			// _ikNode_1 and _pillar_chests parents used further down.
			_holderForOverLayerShip = _stepsStates.FindById<ColorCorrectionNode>("holderForOverLayerShip");
			_dimmerHolderPage6 = _stepsStates.FindById<ContainerNode>("dimmerHolderPage6");
			_legionsNameTxt = _stepsStates.FindById<BitmapTextNode>("legionsNameTxt");
			_dimmerHolderPage7 = _stepsStates.FindById<ContainerNode>("dimmerHolderPage7");
			_dimmerHolderPage5 = _stepsStates.FindById<ContainerNode>("dimmerHolderPage5");
			_rayback = _stepsStates.FindById<ContainerNode>("rayback");
			_pillar_chests = _stepsStates.FindById<ContainerNode>("pillar_chests");
			_dimmerHolderPage9 = _stepsStates.FindById<ContainerNode>("dimmerHolderPage9");
			_ikNode_1 = _stepsStates.FindById<RenderStatesNode>("ikNode_1");
			_btnNextPage3 = _stepsStates.FindById<ButtonNode>("btnNextPage3");
			_page3Text1Holder = _stepsStates.FindById<ContainerNode>("page3Text1Holder");
			_shipStates = _stepsStates.FindById<ControlNode>("shipStates");
			_page6Text1Holder = _stepsStates.FindById<ContainerNode>("page6Text1Holder");
			_page4Text1Holder = _stepsStates.FindById<ContainerNode>("page4Text1Holder");
			_page5Text1Holder = _stepsStates.FindById<ContainerNode>("page5Text1Holder");
			_sail = _stepsStates.FindById<SpriteNode>("sail");
			_btnNextPage4 = _stepsStates.FindById<ButtonNode>("btnNextPage4");
			_btnNextPage5 = _stepsStates.FindById<ButtonNode>("btnNextPage5");
			_btnNextPage6 = _stepsStates.FindById<ButtonNode>("btnNextPage6");
			_btnNextPage7 = _stepsStates.FindById<ButtonNode>("btnNextPage7");
			_btnGotItPage9 = _stepsStates.FindById<ButtonNode>("btnGotItPage9");
			// FindAllById collects every "glow1Line" sprite under _dimmerBgHolder into one
			// read-only collection.
			_dimmerBgHolderglow1Line = _dimmerBgHolder.FindAllById<SpriteNode>("glow1Line");
			// Depends on _pillar_chests, which is assigned a few lines earlier.
			_pillarChestsPage7Holder = _pillar_chests.FindById<ContainerNode>("pillarChestsPage7Holder");
			// These searches use _ikNode_1 as the parent, so they need the _ikNode_1 lookup above
			// to have run first.
			_shipStatesPage3 = _ikNode_1.FindById<ControlNode>("shipStatesPage3");
			_dimmerBgHolderPage3 = _ikNode_1.FindById<ContainerNode>("dimmerBgHolderPage3");
			_page7Text1Holder = _ikNode_1.FindById<ContainerNode>("page7Text1Holder");
			_page9Text1Holder = _ikNode_1.FindById<ContainerNode>("page9Text1Holder");
			_ikNode_1sail = _ikNode_1.FindById<SpriteNode>("sail");
			_holderBadgeStates = _ikNode_1.FindById<ControlNode>("holderBadgeStates");
			_holderRibbonRank = _ikNode_1.FindById<ContainerNode>("holderRibbonRank");
			_rankOfLegion = _ikNode_1.FindById<BitmapTextNode>("rankOfLegion");
			// The next-button holders are searched inside their buttons, which were themselves
			// found under _stepsStates.
			_page3NextBtnHolder = _btnNextPage3.FindById<ColorCorrectionNode>("page3NextBtnHolder");
			_page4NextBtnHolder = _btnNextPage4.FindById<ColorCorrectionNode>("page4NextBtnHolder");
			_page5NextBtnHolder = _btnNextPage5.FindById<ColorCorrectionNode>("page5NextBtnHolder");
			_page6NextBtnHolder = _btnNextPage6.FindById<ColorCorrectionNode>("page6NextBtnHolder");
			_holderBtnGotIt = _btnGotItPage9.FindById<ColorCorrectionNode>("holderBtnGotIt");
			// Depends on _holderBadgeStates, which was found inside _ikNode_1 above.
			_logoPage6Holder = _holderBadgeStates.FindById<ContainerNode>("logoPage6Holder");
			// Called last, after all node fields have been assigned.
			base.InitializeComponents();
		}

		#region State name enumeration
		/// <summary>
		/// String constants that name the events used in this class. The methods above pass their
		/// own string literals rather than these constants, so editing a constant here does not
		/// change what they send.
		/// </summary>
		public static class States
		{
			/// <summary>
			/// Shared by all the button _Up methods, each of which sends it to its own button.
			/// </summary>
			public const string Up = "up";
			/// <summary>
			/// Also produced by HowToItemPattern in SetCapacity, for capacities 1 to 4.
			/// </summary>
			public const string GoalItem1 = "goalItem1";
			public const string GoalItem2 = "goalItem2";
			public const string GoalItem3 = "goalItem3";
			public const string GoalItem4 = "goalItem4";
			/// <summary>
			/// Sent only by StepsStates_Hide.
			/// </summary>
			public const string Hide = "hide";
			public const string Page1Intro = "page1Intro";
			public const string Page1Outro = "page1Outro";
			public const string Page2Intro = "page2Intro";
			public const string Page2Outro = "page2Outro";
			public const string Page3Intro = "page3Intro";
			public const string Page3Outro = "page3Outro";
			public const string Page4Intro = "page4Intro";
			public const string Page4Outro = "page4Outro";
			public const string Page5Intro = "page5Intro";
			public const string Page5Outro = "page5Outro";
			public const string Page6Intro = "page6Intro";
			public const string Page6Outro = "page6Outro";
			public const string Page7Intro = "page7Intro";
			public const string Page7Outro = "page7Outro";
			public const string Page8Intro = "page8Intro";
			public const string Page8Outro = "page8Outro";
			public const string Page9Intro = "page9Intro";
			public const string Page9Outro = "page9Outro";
			/// <summary>
			/// Also produced by RivalryItemPattern in ShowOpponentsShadow and ShowRivalryShadow.
			/// </summary>
			public const string ShipItem1 = "shipItem1";
			public const string ShipItem2 = "shipItem2";
			public const string ShipItem3 = "shipItem3";
			public const string ShipItem4 = "shipItem4";
			/// <summary>
			/// Sent only to _holderBadgeStates, as is ShowDefault.
			/// </summary>
			public const string Badges = "badges";
			public const string ShowDefault = "showDefault";
		}
		#endregion
	}
}
