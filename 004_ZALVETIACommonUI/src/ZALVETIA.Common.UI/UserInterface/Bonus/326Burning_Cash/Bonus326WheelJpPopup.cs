/*
 * Drives a jackpot popup scene through three named state machines: a screen machine for show and
 * hide, a jackpot machine choosing which tier panel is visible, and a sound machine toggled on or
 * off. InitializeComponents resolves the nodes first, and every other method then only sends state
 * names to them. So a caller sets the tier and the amount before awaiting ShowPopup, then awaits
 * ClosePopup.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus326
{
    [DynamicSceneResource("SlotBonuses/BonusWheel{326}/jpPopups.object")]
    public class Bonus326WheelJpPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Event names shared by three machines: Default, Show and Hide go to screenStates, the Jp
        /// values to jpPopups, and Off and On to startSound.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string JpMini = "jp_mini";
            public const string JpMinor = "jp_minor";
            public const string JpMajor = "jp_major";
            public const string JpGrand = "jp_grand";
            public const string JpMega = "jp_mega";
            public const string Off = "off";
            public const string On = "on";
        }

        protected ControlNode _screenStates;
        protected ControlNode _jpPopups;
        protected ControlNode _startSound;
        protected BitmapTextNode _totalWin;

        public Bonus326WheelJpPopup(ContainerNode node) : base(node)
        {
        }
        /// <summary>
        /// The string goes through unchanged as the event name, so it should match a tier constant
        /// such as States.JpMini ("jp_mini").
        /// </summary>
        public void SetPopupToShow(string pageNumber)
        {
            _jpPopups.PostStateMachineEvent(pageNumber);
        }

        public void SetPopupAmount(double prize)
        {
            // Formats the amount with thousands separators and its fractional part. _totalWin is
            // null until InitializeComponents has run.
            _totalWin.TextRenderer.Text = prize.ToCommaSeparatedStringWithFractional();
        }

        /// <summary>
        /// Returns the posting task, so a caller can await the show transition before moving on.
        /// </summary>
        public Task ShowPopup()
        {
            return _screenStates.PostStateMachineEventAsync(States.Show);
        }

        public Task ClosePopup()
        {
            return _screenStates.PostStateMachineEventAsync(States.Hide);
        }

        /// <summary>
        /// These wrappers send one fixed event each through StateMachine.SendEvent, unlike the
        /// Post-based methods above.
        /// </summary>
        public void ScreenStates_Default()
        {
            _screenStates.StateMachine.SendEvent(States.Default);
        }

        public void ScreenStates_Show()
        {
            _screenStates.StateMachine.SendEvent(States.Show);
        }

        public void ScreenStates_Hide()
        {
            _screenStates.StateMachine.SendEvent(States.Hide);
        }

        public void JpPopups_Default()
        {
            _jpPopups.StateMachine.SendEvent(States.Default);
        }

        public void JpPopups_JpMini()
        {
            _jpPopups.StateMachine.SendEvent(States.JpMini);
        }

        public void JpPopups_JpMinor()
        {
            _jpPopups.StateMachine.SendEvent(States.JpMinor);
        }

        public void JpPopups_JpMajor()
        {
            _jpPopups.StateMachine.SendEvent(States.JpMajor);
        }

        public void JpPopups_JpGrand()
        {
            _jpPopups.StateMachine.SendEvent(States.JpGrand);
        }

        public void JpPopups_JpMega()
        {
            _jpPopups.StateMachine.SendEvent(States.JpMega);
        }

        public void StartSound_Off()
        {
            _startSound.StateMachine.SendEvent(States.Off);
        }

        public void StartSound_On()
        {
            _startSound.StateMachine.SendEvent(States.On);
        }

        
        /// <summary>
        /// Lookups are nested: jpPopups and startSound are searched under screenStates, and
        /// totalWin under jpPopups, so _screenStates must be assigned first. The fields are set
        /// before the base initialization runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _screenStates = _sceneObject.FindById<ControlNode>("screenStates");
            _jpPopups = _screenStates.FindById<ControlNode>("jpPopups");
            _startSound = _screenStates.FindById<ControlNode>("startSound");
            _totalWin = _jpPopups.FindById<BitmapTextNode>("totalWin");
            base.InitializeComponents();
        }
    }
}
