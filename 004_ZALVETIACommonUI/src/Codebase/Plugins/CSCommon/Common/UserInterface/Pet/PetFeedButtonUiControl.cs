/*
 * Wraps the pet feed-button scene object. InitializeComponents looks up its child nodes by id, and
 * OnInitialize wires the treats buttons and the name editor. The other public methods change what
 * is shown by sending named events to the nodes' state machines. Callers subscribe to FeedClicked,
 * BuyClicked and EditNameClicked, and switch the visible button set through the PetButtons_ and
 * per-button methods. OnInitialize and every state method use fields that InitializeComponents
 * assigns, so those lookups must run before any of them is called.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Widgets.Events;
using Slots.Common.Scene.Resources;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    [SceneResource("PetCommon/Character/feedButton.object", AsyncStates.Disabled)]
    public class PetFeedButtonUiControl : Slots.Common.Screen.UiControl
    {
        /// <summary>
        /// Event names used by the wrappers below. The wrappers pass the same literal strings
        /// directly instead of reading these constants, so changing a value here does not change
        /// what they send.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Long = "long";
            public const string Short = "short";
            public const string Off = "off";
            public const string On = "on";
            public const string Up = "up";
            public const string Feed = "feed";
            public const string Buy = "buy";
            public const string FeedGreyed = "feed_greyed";
            public const string TreatsFeed = "treatsFeed";
            public const string TreatsBuy = "treatsBuy";
            public const string TreatsFeedGreyed = "treatsFeedGreyed";
            public const string FeedDis = "feed_dis";
            public const string Dis = "dis";
            public const string Hide = "hide";
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Idle = "idle";
            public const string Outro = "outro";
        }


        /// <summary>
        /// Node references that InitializeComponents fills in. Each one stays null until that
        /// method has run.
        /// </summary>
        protected ControlNode _feedButton;
        protected ContainerNode _anim_btn;
        protected ControlNode _maxedOutStates;
        protected ControlNode _characterNameTextContainer;
        protected ControlNode _textEditBtnContainer;
        protected ControlNode _petButtons;
        protected ControlNode _candy;
        protected RenderStatesNode _max;
        protected TextLineEditorNode _characterNameText;
        protected ButtonNode _textEditBtn;
        protected ButtonNode _feedBtn;
        protected ButtonNode _buyBtn;
        protected ButtonNode _treatsFeedBtn;
        protected ButtonNode _treatsBuyBtn;
        protected BitmapTextNode _petNameTextField;
        protected ControlNode _feedBtnAnimation;

        /// <summary>
        /// Raised only from the treats buttons' Clicked handlers set up in OnInitialize. Clicks on
        /// _feedBtn or _buyBtn do not raise FeedClicked or BuyClicked in this class.
        /// </summary>
        public event Action FeedClicked;
        public event Action BuyClicked;
        /// <summary>
        /// Raised only after ShowEditNameButton has attached a handler to _textEditBtn.
        /// </summary>
        public event Action EditNameClicked;

        /// <summary>
        /// Gives callers the name editor node. It stays disabled until ShowEditNameButton enables
        /// it.
        /// </summary>
        public TextLineEditorNode PetNameText => _characterNameText;

        public PetFeedButtonUiControl(AbstractNode rootNode) : base(rootNode)
        { }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The null-conditional invoke lets a click arrive with no subscribers without
            // throwing.
            _treatsFeedBtn.Clicked += () => { FeedClicked?.Invoke(); };
            _treatsBuyBtn.Clicked += () => { BuyClicked?.Invoke(); };


            // The editor starts disabled, so the name cannot be edited unless ShowEditNameButton
            // is called later.
            _characterNameText.ActionButtonType = ActionButtonType.Primary;
            _characterNameText.Disabled = true;
        }

        /// <summary>
        /// Turns on the edit-button container, forwards its clicks to EditNameClicked and enables
        /// the editor. Each call attaches another handler, so after two calls a single click raises
        /// EditNameClicked twice.
        /// </summary>
        public void ShowEditNameButton()
        {
            TextEditBtnContainer_On();
            _textEditBtn.Clicked += () => { EditNameClicked?.Invoke(); };
            _characterNameText.Disabled = false;
        }

        public void MaxedOutIntroState()
        {
            // Sends intro only when the maxed-out node is not in idle. Once it sits in idle,
            // calling this again leaves it there instead of restarting the intro.
            if (!_maxedOutStates.IsInState("idle"))
            {
                MaxedOutStates_Intro();
            }
        }

        /// <summary>
        /// Each wrapper sends one event name to one node's state machine. What the event does
        /// depends on that node's state definitions in the scene resource.
        /// </summary>
        public void FeedButton_Default() { _feedButton.StateMachine.SendEvent("default"); }
        public void FeedButton_Show() { _feedButton.StateMachine.SendEvent("show"); }
        public void CharacterNameTextContainer_Long() { _characterNameTextContainer.StateMachine.SendEvent("long"); }
        public void CharacterNameTextContainer_Short() { _characterNameTextContainer.StateMachine.SendEvent("short"); }
        public void TextEditBtnContainer_Off() { _textEditBtnContainer.StateMachine.SendEvent("off"); }
        public void TextEditBtnContainer_On() { _textEditBtnContainer.StateMachine.SendEvent("on"); }
        public void TextEditBtn_Up() { _textEditBtn.StateMachine.SendEvent("up"); }
        public void PetButtons_Feed() { _petButtons.StateMachine.SendEvent("feed"); }
        public void PetButtons_Buy() { _petButtons.StateMachine.SendEvent("buy"); }
        public void PetButtons_FeedGreyed() { _petButtons.StateMachine.SendEvent("feed_greyed"); }
        public void PetButtons_TreatsFeed() { _petButtons.StateMachine.SendEvent("treatsFeed"); }
        public void PetButtons_TreatsBuy() { _petButtons.StateMachine.SendEvent("treatsBuy"); }
        public void PetButtons_TreatsFeedGreyed() { _petButtons.StateMachine.SendEvent("treatsFeedGreyed"); }
        public void FeedBtn_Up() { _feedBtn.StateMachine.SendEvent("up"); }
        public void FeedBtn_FeedDis() { _feedBtn.StateMachine.SendEvent("feed_dis"); }
        public void FeedBtnAnimation_On() { _feedBtnAnimation.StateMachine.SendEvent("on"); }
        public void FeedBtnAnimation_Off() { _feedBtnAnimation.StateMachine.SendEvent("off"); }
        public void BuyBtn_Up() { _buyBtn.StateMachine.SendEvent("up"); }
        public void BuyBtn_Dis() { _buyBtn.StateMachine.SendEvent("dis"); }
        public void TreatsFeedBtn_Up() { _treatsFeedBtn.StateMachine.SendEvent("up"); }
        public void TreatsFeedBtn_Dis() { _treatsFeedBtn.StateMachine.SendEvent("dis"); }
        public void TreatsBuyBtn_Up() { _treatsBuyBtn.StateMachine.SendEvent("up"); }
        public void TreatsBuyBtn_Dis() { _treatsBuyBtn.StateMachine.SendEvent("dis"); }
        public void Candy_Show() { _candy.StateMachine.SendEvent("show"); }
        public void Candy_Hide() { _candy.StateMachine.SendEvent("hide"); }
        public void MaxedOutStates_Empty() { _maxedOutStates.StateMachine.SendEvent("empty"); }
        public void MaxedOutStates_Intro() { _maxedOutStates.StateMachine.SendEvent("intro"); }
        public void MaxedOutStates_Idle() { _maxedOutStates.StateMachine.SendEvent("idle"); }
        public void MaxedOutStates_Outro() { _maxedOutStates.StateMachine.SendEvent("outro"); }

        /// <summary>
        /// Each lookup searches under a parent found on an earlier line. Moving a line above its
        /// parent's lookup would call FindById on a null field. base.InitializeComponents runs only
        /// after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _feedButton = _sceneObject.FindById<ControlNode>("feedButton");
            _anim_btn = _feedButton.FindById<ContainerNode>("anim_btn");
            _maxedOutStates = _feedButton.FindById<ControlNode>("maxedOutStates");
            // The name, edit-button, pet-button and candy nodes are children of anim_btn, not of
            // feedButton directly.
            _characterNameTextContainer = _anim_btn.FindById<ControlNode>("characterNameTextContainer");
            _textEditBtnContainer = _anim_btn.FindById<ControlNode>("textEditBtnContainer");
            _petButtons = _anim_btn.FindById<ControlNode>("petButtons");
            _candy = _anim_btn.FindById<ControlNode>("candy");
            _max = _maxedOutStates.FindById<RenderStatesNode>("max");
            _characterNameText = _characterNameTextContainer.FindById<TextLineEditorNode>("characterNameText");
            _textEditBtn = _textEditBtnContainer.FindById<ButtonNode>("textEditBtn");
            _feedBtn = _petButtons.FindById<ButtonNode>("feedBtn");
            _buyBtn = _petButtons.FindById<ButtonNode>("buyBtn");
            _treatsFeedBtn = _petButtons.FindById<ButtonNode>("treatsFeedBtn");
            _treatsBuyBtn = _petButtons.FindById<ButtonNode>("treatsBuyBtn");
            _petNameTextField = _characterNameText.FindById<BitmapTextNode>("petNameTextField");
            // The animation node is searched for inside the feed button itself.
            _feedBtnAnimation = _feedBtn.FindById<ControlNode>("feedBtnAnimation");

            base.InitializeComponents();
        }
    }
}
