/*
 * Drives a tooltip scene object whose state machine plays intro and outro animations, and which
 * shows a dish count and a timer split into hours, minutes and seconds text nodes.
 * InitializeComponents finds every node by id once, and all other members use those fields, so it
 * must run before any setter or state method is called. Show and Hide wrap the intro and outro
 * events with a shown flag, while the timer properties and SetTooltipText only replace text.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.Lobby;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    [SceneResource("Crafting/MainPage/tooltipDoubleCP.object")]
    public class CraftingDoubleCookingPointsTooltipUiControl : UiControl, IHoursMinutesSecondsTimer, IFormatTimer
    {
        /// <summary>
        /// Tracks whether Show last sent intro without a later Hide; calling the state methods
        /// directly does not change it.
        /// </summary>
        private bool _toolTipIsShown;

        #region Automatic code generation

        #region Fields declaration

        protected ControlNode _statesTooltipDoubleCP;
        protected BitmapTextNode _craftingTooltipText;
        protected ContainerNode _timer;
        protected ButtonNode _closeTooltipDouble;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _hours;

        #endregion Fields declaration

        #region Constructors

        public CraftingDoubleCookingPointsTooltipUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }
        ///<summary>
        ///Method for manual text update in node with name "CraftingTooltipText"
        ///</summary>
        public void SetTooltipText(int dishesCount)
        {
            // Any count other than one, including zero or negatives, keeps this suffix, so 3 gives
            // "3 #".
            _craftingTooltipText.TextRenderer.Text = dishesCount + " #";
            // A count of exactly one overwrites the text with the other suffix, so 1 gives "1 @".
            if(dishesCount == 1)
            {
                _craftingTooltipText.TextRenderer.Text = dishesCount + " @";
            }
        }

        public void Show()
        {
            // Repeated Show calls send intro only once until Hide runs, so the intro animation is
            // not restarted.
            if(!_toolTipIsShown)
            {
                StatesTooltipDoubleCP_Intro();
                _toolTipIsShown = true;
            }
            
        }

        public void Hide()
        {
            // Outro is sent only while the tooltip is marked shown, so Hide on a hidden tooltip
            // does nothing.
            if(_toolTipIsShown)
            {
                StatesTooltipDoubleCP_Outro();
                _toolTipIsShown = false;
            }
        }

        /// <summary>
        /// This property is write-only and the caller formats the value; the setter copies it into
        /// the seconds node under the timer container, as the minutes and hours setters below do
        /// for their nodes.
        /// </summary>
        public string SecondsText
        {
            set
            {
                _seconds.TextRenderer.Text = value;
            }
        }

        public string MinutesText
        {
            set
            {
                _minutes.TextRenderer.Text = value;
            }
        }

        public string HoursText
        {
            set
            {
                _hours.TextRenderer.Text = value;
            }
        }

        public void SwitchToHoursMinutesSecondsState()
        {
        }

        #endregion Constructors

        #region States

        /// <summary>
        /// These are the event names the scene state machines accept; the methods below pass the
        /// same literals, so renaming a state means changing both places.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
        }
        #endregion States

        #region State management methods

        ///<summary>
        ///Change State state to hide
        ///</summary>
        public void StatesTooltipDoubleCP_Hide()
        {
            _statesTooltipDoubleCP.StateMachine.SendEvent("hide");
        }

        ///<summary>
        ///Change State state to intro
        ///</summary>
        public void StatesTooltipDoubleCP_Intro()
        {
            _statesTooltipDoubleCP.StateMachine.SendEvent("intro");
        }

        ///<summary>
        ///Change State state to static
        ///</summary>
        public void StatesTooltipDoubleCP_Static()
        {
            _statesTooltipDoubleCP.StateMachine.SendEvent("static");
        }

        ///<summary>
        ///Change State state to outro
        ///</summary>
        public void StatesTooltipDoubleCP_Outro()
        {
            _statesTooltipDoubleCP.StateMachine.SendEvent("outro");
        }

        ///<summary>
        ///Change closeTooltipDouble state to up
        ///</summary>
        public void CloseTooltipDouble_Up()
        {
            _closeTooltipDouble.StateMachine.SendEvent("up");
        }

        #endregion State management methods

        #region Initialization

        protected override void InitializeComponents()
        {
            // The tooltip control node is found first because the text, timer and close button are
            // searched within it, and the three timer text nodes are searched within the timer
            // container; base initialization runs only after all fields are set.
            _statesTooltipDoubleCP = _sceneObject.FindById<ControlNode>("statesTooltipDoubleCP");
            _craftingTooltipText = _statesTooltipDoubleCP.FindById<BitmapTextNode>("CraftingTooltipText");
            _timer = _statesTooltipDoubleCP.FindById<ContainerNode>("timer");
            _closeTooltipDouble = _statesTooltipDoubleCP.FindById<ButtonNode>("closeTooltipDouble");
            _seconds = _timer.FindById<BitmapTextNode>("seconds");
            _minutes = _timer.FindById<BitmapTextNode>("minutes");
            _hours = _timer.FindById<BitmapTextNode>("hours");
            base.InitializeComponents();
        }
        #endregion Initialization
        #endregion Automatic code generation
    }
}
