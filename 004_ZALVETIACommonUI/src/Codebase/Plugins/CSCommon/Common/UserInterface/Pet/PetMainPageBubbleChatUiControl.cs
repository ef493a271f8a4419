/*
 * Drives the pet main-page speech bubble. Show picks one of four show events from the
 * sleeping-mood and contact-button flags, then writes the message into the matching text node.
 * Hide picks the corresponding hide event. The contact-button flag passed to Show is stored and
 * reused by Hide, so a later Hide targets the same bubble variant. Clicks on the contact button
 * are forwarded through ContactAmClicked.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Glyph;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets.Events;
using Slots.Common.Scene.Resources;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    [SceneResourceAttribute("PetCommon/MainPage/bubbleChat.object", AsyncStates.Disabled)]
    [NotUniquePerMoment(2)]
    public class PetMainPageBubbleChatUiControl : Slots.Common.Screen.UiControl, IPetContactAmBubbleChat, IPetBubbleChat
    {
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string ShowBtn = "showBtn";
            public const string HideBtn = "hideBtn";
            public const string ShowSleepingBtn = "showSleepingBtn";
            public const string HideSleepingBtn = "hideSleepingBtn";
            public const string ShowSleeping = "showSleeping";
            public const string HideSleeping = "hideSleeping";
            public const string Up = "up";
        }

        /// <summary>
        /// Set by Show and read by Hide. It is false until the first Show, so a Hide before any
        /// Show sends a variant without the button.
        /// </summary>
        private bool _isContactAmButtonAvailable;

        protected LinearLayoutGroupNode _blob;
        protected ControlNode _bubbleChatStates;
        protected MultilineBitmapTextNode _bubbleText;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _contactAMBtn;
        protected MultilineBitmapTextNode _bubbleTextSleeping;

        public event Action ContactAmClicked;

        public PetMainPageBubbleChatUiControl(AbstractNode rootNode) : base(rootNode)
        { }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Both text nodes get the same markup creator, entry 1 of the default collection, so
            // awake and sleeping messages are formatted alike.
            _bubbleText.TextBlockRenderer.MarkupCreator = MarkUpCollection.DefaultMarkup[1];
            _bubbleTextSleeping.TextBlockRenderer.MarkupCreator = MarkUpCollection.DefaultMarkup[1];

            _contactAMBtn.Clicked += () => { ContactAmClicked?.Invoke(); };
        }

        public void UpdateMessage(string message)
        {
        }

        /// <summary>
        /// Example: sleeping with the button available sends showSleepingBtn and writes the message
        /// into the sleeping text node. Not sleeping and no button sends show and writes into the
        /// normal text node. The state event is sent before the text changes, and the other text
        /// node keeps its previous text.
        /// </summary>
        public void Show(string message, bool isSleepingMood, bool isContactAmButtonAvailable)
        {
            _isContactAmButtonAvailable = isContactAmButtonAvailable;
            if (isSleepingMood)
            {
                (_isContactAmButtonAvailable ? new Action(BubbleChatStates_ShowSleepingBtn) : new Action(BubbleChatStates_ShowSleeping)).Invoke();
                _bubbleTextSleeping.ChangeText(message);
                return;
            }
            (_isContactAmButtonAvailable ? new Action(BubbleChatStates_ShowBtn) : new Action(BubbleChatStates_Show)).Invoke();
            _bubbleText.ChangeText(message);
        }

        /// <summary>
        /// The sleeping flag is not stored, so the caller must pass the same value it gave Show.
        /// Passing false after Show(message, true, true) sends hideBtn instead of hideSleepingBtn.
        /// </summary>
        public void Hide(bool isSleepingMood)
        {
            if (isSleepingMood)
            {
                (_isContactAmButtonAvailable ? new Action(BubbleChatStates_HideSleepingBtn) : new Action(BubbleChatStates_HideSleeping)).Invoke();
                return;
            }
            (_isContactAmButtonAvailable ? new Action(BubbleChatStates_HideBtn) : new Action(BubbleChatStates_Hide)).Invoke();
        }

        /// <summary>
        /// Each wrapper sends one literal event to the bubble's single state machine. Show and Hide
        /// choose among these.
        /// </summary>
        public void BubbleChatStates_Default() { _bubbleChatStates.StateMachine.SendEvent("default"); }
        public void BubbleChatStates_Show() { _bubbleChatStates.StateMachine.SendEvent("show"); }
        public void BubbleChatStates_Hide() { _bubbleChatStates.StateMachine.SendEvent("hide"); }
        public void BubbleChatStates_ShowBtn() { _bubbleChatStates.StateMachine.SendEvent("showBtn"); }
        public void BubbleChatStates_HideBtn() { _bubbleChatStates.StateMachine.SendEvent("hideBtn"); }
        public void BubbleChatStates_ShowSleepingBtn() { _bubbleChatStates.StateMachine.SendEvent("showSleepingBtn"); }
        public void BubbleChatStates_HideSleepingBtn() { _bubbleChatStates.StateMachine.SendEvent("hideSleepingBtn"); }
        public void BubbleChatStates_ShowSleeping() { _bubbleChatStates.StateMachine.SendEvent("showSleeping"); }
        public void BubbleChatStates_HideSleeping() { _bubbleChatStates.StateMachine.SendEvent("hideSleeping"); }
        public void ContactAMBtn_Up() { _contactAMBtn.StateMachine.SendEvent("up"); }

        protected override void InitializeComponents()
        {
            // The root child is looked up by the id "Blob", with a capital B. The three other
            // nodes are found under bubbleChatStates, so that lookup must come first.
            _blob = _sceneObject.FindById<LinearLayoutGroupNode>("Blob");
            _bubbleChatStates = _blob.FindById<ControlNode>("bubbleChatStates");
            _bubbleText = _bubbleChatStates.FindById<MultilineBitmapTextNode>("bubbleText");
            _contactAMBtn = _bubbleChatStates.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("contactAMBtn");
            _bubbleTextSleeping = _bubbleChatStates.FindById<MultilineBitmapTextNode>("bubbleTextSleeping");

            base.InitializeComponents();
        }
    }
}
