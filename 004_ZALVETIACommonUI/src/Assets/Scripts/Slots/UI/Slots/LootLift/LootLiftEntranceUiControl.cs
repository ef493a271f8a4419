using System;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
    using Slots.Common.Scene.Resources;
    using SpriteNode = Monosyne.Scene.V3.SpriteNode;

    /// <summary>
    /// Auto generated object model class for LootLiftEntrance popup.
    /// </summary>
    [SceneResource("LootLift/Entrance/scene.object")]
    public class LootLiftEntranceUiControl : PopupV3Layout<Unit>
    {
        /// <summary>State name constants for the LootLiftEntrance popup.</summary>
        public static class States
        {
            /// <summary>Name for the intro state.</summary>
            public const string Intro = "intro";
            /// <summary>Name for the outro state.</summary>
            public const string Outro = "outro";
            /// <summary>Name for the up state.</summary>
            public const string Up = "up";
            /// <summary>Name for the show state.</summary>
            public const string Show = "show";
            /// <summary>Name for the hide state.</summary>
            public const string Hide = "hide";
            /// <summary>Name for the empty state.</summary>
            public const string Empty = "empty";
            /// <summary>Name for the entrances state.</summary>
            public const string Entrances = "entrances";
            /// <summary>Name for the entrance state.</summary>
            public const string Entrance = "entrance";
            /// <summary>Name for the disabled state.</summary>
            public const string Dis = "dis";
        }

        /// <summary>The States controller node.</summary>
        protected ControlNode _popupStates;

        /// <summary>Node for dma claiming placeholder.</summary>
        protected ContainerNode _dma;

        /// <summary>Node for hours display text.</summary>
        protected BitmapTextNode _hoursText;

        /// <summary>Node for minutes display text.</summary>
        protected BitmapTextNode _minutesText;

        /// <summary>Node for seconds display text.</summary>
        protected BitmapTextNode _secondsText;

        /// <summary>Node for the sprite that houses the timer display.</summary>
        protected SpriteNode _text_timer;

        /// <summary>Node for the close button holder.</summary>
        protected RenderStatesNode _btn_close;

        /// <summary>The controller for buttons and elements.</summary>
        protected ControlNode _elementsStates;

        /// <summary>Node for close button.</summary>
        protected ButtonNode _closeBtn;

        /// <summary>Node for enter now button holder.</summary>
        protected RenderStatesNode _btn;

        /// <summary>Node for top left side holder.</summary>
        protected RenderStatesNode _text_left;

        /// <summary>Node for the holder to display gems.</summary>
        protected RenderStatesNode _jams;

        /// <summary>Node for the enter now button.</summary>
        protected ButtonNode _enterNowBtn;

        /// <summary>Controller for the left side stat widget. </summary>
        protected ControlNode _entrancesStates;

        /// <summary>Node for the add gems button.</summary>
        protected ButtonNode _addBtn;

        /// <summary>Node for the total gems amount.</summary>
        protected BitmapTextNode _totalDiamonds;

        /// <summary>Node for the entrance price.</summary>
        protected BitmapTextNode _priceDiamonds;

        #region Custom Fields. Expected unchanged

        /// <summary>Node for the total entrances for the user.</summary>
        protected BitmapTextNode _entrancesText;

        /// <summary>
        /// Event triggers when close button is clicked/tapped.
        /// </summary>
        public event Action CloseButtonClicked
        {
            add => _closeBtn.Clicked += value;
            remove => _closeBtn.Clicked -= value;
        }

        /// <summary>
        /// Event triggers when enter now button is clicked.
        /// </summary>
        public event Action EnterNowButtonClicked
        {
            add => _enterNowBtn.Clicked += value;
            remove => _enterNowBtn.Clicked -= value;
        }

        /// <summary>
        /// Event triggers when button to buy gems is clicked.
        /// </summary>
        public event Action BuyGemsButtonClicked
        {
            add => _addBtn.Clicked += value;
            remove => _addBtn.Clicked -= value;
        }

        public LootLiftEntranceUiControl(ContainerNode node) : base(node)
        {
        }

        #endregion Custom Extensions

        /// <summary>Sets time left in a HH:mm:ss format.</summary>
        ///
        /// <param name="timeSpan">The time span representing time left to enter game.</param>
        public void SetFullFormatTimeLeft(TimeSpan timeSpan)
        {
            _hoursText.TextRenderer.Text = $"{(int) timeSpan.TotalHours:D2}";
            _minutesText.TextRenderer.Text = $"{timeSpan.Minutes:D2}";
            _secondsText.TextRenderer.Text = $"{timeSpan.Seconds:D2}";
        }

        /// <summary>Sets the number of entrances available.</summary>
        ///
        /// <param name="count">Number of entrances available.</param>
        public void SetNumberOfEntrancesAvailable(int count)
        {
            _entrancesText.TextRenderer.Text = count.ToString();
        }

        /// <summary>
        /// Sets the price for a single entrance.
        /// </summary>
        /// <param name="price">The price of a single entrance.</param>
        public void SetEntrancePrice(long price)
        {
            _priceDiamonds.TextRenderer.Text = price.ToString();
        }

        /// <summary>
        /// Sets the amount of gems the user has.
        /// </summary>
        /// <param name="gems">The total gems the user has to update.</param>
        public void SetGemsAmount(int gems)
        {
            _totalDiamonds.TextRenderer.Text = gems.ToString();
        }

        /// <summary>
        /// Enable all the buttons on this popup to allow input.
        /// </summary>
        public void EnableAllButtons()
        {
            _addBtn.Disabled = false;
            _closeBtn.Disabled = false;
            _enterNowBtn.Disabled = false;
        }

        /// <summary>
        /// Disable all the buttons on this popup to block input
        /// </summary>
        public void DisableAllButtons()
        {
            _addBtn.Disabled = true;
            _closeBtn.Disabled = true;
            _enterNowBtn.Disabled = true;
        }

        #region Auto Generated from .scene file Do not edit. Need to be updated on change of the .scene file of the prefab

        /// <summary>When Triggered take to State: intro on object: PopupStates.</summary>
        public void PopupStates_Intro()
        {
            _popupStates.StateMachine.SendEvent(States.Intro);
        }
        /// <summary>When Triggered take to State: outro on object: PopupStates.</summary>
        public void PopupStates_Outro()
        {
            _popupStates.StateMachine.SendEvent(States.Outro);
        }
        /// <summary>When Triggered take to State: up on object: closeBtn won the UI Element.</summary>
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>When Triggered take to State: show on object: ElementsStates.</summary>
        public void ElementsStates_Show()
        {
            _elementsStates.StateMachine.SendEvent(States.Show);
        }
        /// <summary>When Triggered take to State: hide on object: ElementsStates.</summary>
        public void ElementsStates_Hide()
        {
            _elementsStates.StateMachine.SendEvent(States.Hide);
        }
        /// <summary>When Triggered take to State: empty on object: ElementsStates.</summary>
        public void ElementsStates_Empty()
        {
            _elementsStates.StateMachine.SendEvent(States.Empty);
        }
        /// <summary>When Triggered take to State: up on object: enterNowBtn won the UI Element.</summary>
        public void EnterNowBtn_Up()
        {
            _enterNowBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>When Triggered take to State: entrances on object: EntrancesStates.</summary>
        public void EntrancesStates_Entrances()
        {
            _entrancesStates.StateMachine.SendEvent(States.Entrances);
        }
        /// <summary>When Triggered take to State: entrance on object: EntrancesStates.</summary>
        public void EntrancesStates_Entrance()
        {
            _entrancesStates.StateMachine.SendEvent(States.Entrance);
        }
        /// <summary>When Triggered take to State: up on object: addBtn won the UI Element.</summary>
        public void AddBtn_Up()
        {
            _addBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>When Triggered take to State: dis on object: addBtn won the UI Element.</summary>
        public void AddBtn_Dis()
        {
            _addBtn.StateMachine.SendEvent(States.Dis);
        }

        /// <summary>
        /// Resolves the node links for the components.
        /// The is a auto generated file and should not be modified unless Scene file is changed.
        /// If the Node ids change, then the below code should be modified accordingly.
        /// 1. Search by same name and then change the string to the corresponding new id or 
        /// 2. Resolve the components links again from the scene file, when the existing node name is changed.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _dma = _popupStates.FindById<ContainerNode>("dma");
            _hoursText = _popupStates.FindById<BitmapTextNode>("hoursText");
            _minutesText = _popupStates.FindById<BitmapTextNode>("minutesText");
            _secondsText = _popupStates.FindById<BitmapTextNode>("secondsText");
            _text_timer = _popupStates.FindById<SpriteNode>("text_timer");
            _btn_close = _popupStates.FindById<RenderStatesNode>("btn_close");
            _elementsStates = _popupStates.FindById<ControlNode>("ElementsStates");
            _closeBtn = _btn_close.FindById<ButtonNode>("closeBtn");
            _btn = _elementsStates.FindById<RenderStatesNode>("btn");
            _text_left = _elementsStates.FindById<RenderStatesNode>("text_left");
            _jams = _elementsStates.FindById<RenderStatesNode>("jams");
            _enterNowBtn = _btn.FindById<ButtonNode>("enterNowBtn");
            _entrancesStates = _text_left.FindById<ControlNode>("entrancesStates");
            _addBtn = _jams.FindById<ButtonNode>("addBtn");
            _totalDiamonds = _jams.FindById<BitmapTextNode>("totalDiamonds");
            _priceDiamonds = _enterNowBtn.FindById<BitmapTextNode>("priceDiamonds");
            _entrancesText = _entrancesStates.FindById<BitmapTextNode>("entrancesText");
            base.InitializeComponents();
        }
        #endregion
    }
}
