/*
 * A five-star rating popup that returns a LoyalRatingResult when it closes. Each star button
 * lights the shared stars container: while a star is held down, the container moves to the
 * matching "one" to "five" state, and on release it goes back to "default". Clicking a star closes
 * the popup with a result picked by its position. InitializeComponents must fill the node fields
 * before OnInitialize builds the id lookup and subscribes the handlers.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System.Collections.Generic;
using static Monosyne.Fsm.BaseStateExtension;

namespace ZALVETIA.Common.UI.UserInterface.Popups.RateUsPopups
{
    [SceneResource("RateUs/NewRate/sceneNewRate.object")]
    public class RateUsNewPopup : PopupV3Layout<LoyalRatingResult>
    {
        /// <summary>
        /// Maps each star's node Id to its position, so one handler can serve all five stars. It is
        /// built in OnInitialize and read only by SetStarsBtnState.
        /// </summary>
        private Dictionary<string, ButtonState> _statesDictionary;

		protected ButtonNode _closeBtn;
		/// <summary>
		/// Holds the state machine that draws how many stars are lit. The star buttons do not draw
		/// this themselves; every highlight goes through this container.
		/// </summary>
		protected ControlNode	_starsContainer	;
		protected ButtonNode	_star1			;
		protected ButtonNode	_star2			;
		protected ButtonNode	_star3			;
		protected ButtonNode	_star4			;
		protected ButtonNode	_star5			;


		public RateUsNewPopup(ContainerNode root) : base(root)
        {
        }

        /// <summary>
        /// Reads the star fields, so it relies on InitializeComponents having assigned them
        /// already. A null star here would throw when its Id is read.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Dictionary initializer syntax calls Add. If two stars have the same Id in the scene,
            // this throws ArgumentException.
            _statesDictionary = new Dictionary<string, ButtonState>
            {
                {_star1.Id, ButtonState.One},
                {_star2.Id, ButtonState.Two},
                {_star3.Id, ButtonState.Three},
                {_star4.Id, ButtonState.Four},
                {_star5.Id, ButtonState.Five}
            };

            // StateChanged passes an untyped value, which is cast to WidgetState and tested for
            // the Down flag. For example, pressing star3 gives true with star3's Id, which lights
            // three stars. Any state without Down resets the container.
            _star1.StateChanged += result => HandleBtnChangedState(((WidgetState)result).HasFlag(WidgetState.Down), _star1.Id);
            // Stars 1 to 3 give NotLoyalRating, star 4 gives IgnoredRating and star 5 gives
            // LoyalRating.
            _star1.Clicked += () => Close(LoyalRatingResult.NotLoyalRating);
            _star2.StateChanged += result => HandleBtnChangedState(((WidgetState)result).HasFlag(WidgetState.Down), _star2.Id);
            _star2.Clicked += () => Close(LoyalRatingResult.NotLoyalRating);
            _star3.StateChanged += result => HandleBtnChangedState(((WidgetState)result).HasFlag(WidgetState.Down), _star3.Id);
            _star3.Clicked += () => Close(LoyalRatingResult.NotLoyalRating);
            _star4.StateChanged += result => HandleBtnChangedState(((WidgetState)result).HasFlag(WidgetState.Down), _star4.Id);
            _star4.Clicked += () => Close(LoyalRatingResult.IgnoredRating);
            _star5.StateChanged += result => HandleBtnChangedState(((WidgetState)result).HasFlag(WidgetState.Down), _star5.Id);
            _star5.Clicked += () => Close(LoyalRatingResult.LoyalRating);
        }

        /// <summary>
        /// Closing without a star, such as from a plain Close call, reports Undefined.
        /// </summary>
        public override void Close()
        {
            Close(LoyalRatingResult.Undefined);
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an Id it does not hold. The only
        /// callers are the star handlers, which pass the five registered Ids.
        /// </summary>
        private void SetStarsBtnState(string buttonId)
        {
            switch (_statesDictionary[buttonId])
            {
                case ButtonState.One:
                    StarsContainer_One();
                    break;
                case ButtonState.Two:
                    StarsContainer_Two();
                    break;
                case ButtonState.Three:
                    StarsContainer_Three();
                    break;
                case ButtonState.Four:
                    StarsContainer_Four();
                    break;
                case ButtonState.Five:
                    StarsContainer_Five();
                    break;
            }
        }

        /// <summary>
        /// A press lights the stars up to the pressed one. Any other state change falls through to
        /// the "default" container state.
        /// </summary>
        private void HandleBtnChangedState(bool buttonDown, string buttonId)
        {
            if (buttonDown)
            {
                SetStarsBtnState(buttonId);

                return;
            }

            StarsContainer_Default();
        }

        public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent("up");
		}
		public void StarsContainer_Default()
		{
			_starsContainer.StateMachine.SendEvent("default");
		}
		public void StarsContainer_One()
		{
			_starsContainer.StateMachine.SendEvent("one");
		}
		public void StarsContainer_Two()
		{
			_starsContainer.StateMachine.SendEvent("two");
		}
		public void StarsContainer_Three()
		{
			_starsContainer.StateMachine.SendEvent("three");
		}
		public void StarsContainer_Four()
		{
			_starsContainer.StateMachine.SendEvent("four");
		}
		public void StarsContainer_Five()
		{
			_starsContainer.StateMachine.SendEvent("five");
		}
		public void Star1_Up()
		{
			_star1.StateMachine.SendEvent("up");
		}
		public void Star2_Up()
		{
			_star2.StateMachine.SendEvent("up");
		}
		public void Star3_Up()
		{
			_star3.StateMachine.SendEvent("up");
		}
		public void Star4_Up()
		{
			_star4.StateMachine.SendEvent("up");
		}
		public void Star5_Up()
		{
			_star5.StateMachine.SendEvent("up");
		}
		/// <summary>
		/// Lists the event names that the methods below send as string literals. Renaming a scene
		/// state means changing both places.
		/// </summary>
		public static class States
		{
			public const string Up      = "up"      ;
			public const string Default = "default" ;
			public const string One     = "one"     ;
			public const string Two     = "two"     ;
			public const string Three   = "three"   ;
			public const string Four    = "four"    ;
			public const string Five    = "five"    ;
		}
        /// <summary>
        /// Used only as the value type of the Id lookup, so SetStarsBtnState can switch on a star's
        /// position.
        /// </summary>
        private enum ButtonState
        {
            One,
            Two,
            Three,
            Four,
            Five
        }

		/// <summary>
		/// Each field is looked up by its scene Id from the root scene object, and all are assigned
		/// before the base call runs.
		/// </summary>
		protected override void InitializeComponents()
		{			
			_closeBtn		= _sceneObject						.FindById<ButtonNode >("CloseBtn"		);
			_starsContainer	= _sceneObject						.FindById<ControlNode>("StarsContainer"	);
			_star1			= _sceneObject						.FindById<ButtonNode >("star1"			);
			_star2			= _sceneObject						.FindById<ButtonNode >("star2"			);
			_star3			= _sceneObject						.FindById<ButtonNode >("star3"			);
			_star4			= _sceneObject						.FindById<ButtonNode >("star4"			);
			_star5			= _sceneObject						.FindById<ButtonNode >("star5"			);
			base.InitializeComponents();
		}		
	}
}
