/*
 * Binds a single-offer gems payment popup scene to code. InitializeComponents looks up the popup,
 * text and button nodes by id. The setters write the price, amount and upper-cased text into
 * bitmap text nodes, and the FSMEvents methods push named events into the nodes' state machines.
 * Callers subscribe to buy and close through events that forward to the buttons, and fill the
 * background, gems area and odds-disclosure holders through the exposed containers. Every member
 * relies on InitializeComponents having run first, because each field starts null.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using UiControl = Slots.Common.Screen.UiControl;

namespace ZALVETIA.Common.UI.UserInterface.Payment
{
    [SceneResource("Common/GemsGenericPaymentPage/scene.object", AsyncStates.Dark)]
    public class GemsGenericPaymentPageUiControl : PopupV3Layout<Unit>, IOddsHolderUiControl
    {
        /// <summary>
        /// Event names sent to three different state machines: Hide, Intro, Static and Outro go to
        /// the popup node, None, Value and Text go to the text-type node, and Up goes to either
        /// button.
        /// </summary>
        public static class States
        {
            public const string Hide   = "hide";
            public const string Intro  = "intro";
            public const string Static = "static";
            public const string Outro  = "outro";
            public const string None   = "none";
            public const string Value  = "value";
            public const string Text   = "text";
            public const string Up     = "up";
        }

        protected ControlNode        _popUpStates;
        protected RenderStatesNode   _bgHolder;
        protected ControlNode        _textTypeStates;
        protected ButtonNode         _openNowBtn;
        protected ButtonNode         _closeBtn;
        protected ContainerNode      _gemsAreaHolder;
        protected RenderStatesNode   _oddsDisclosureHolder;
        protected BitmapTextNode     _amount;
        protected BitmapTextNode     _text;
        protected BitmapTextNode     _gemsValue;
        protected LinearLayoutGroupNode _gemsIconHolder;

        /// <summary>
        /// Callers place background and odds-disclosure content through these holders; the two
        /// render-states nodes are handed out through their ContainerNode base type.
        /// </summary>
        public ContainerNode    BackgroundHolder     => _bgHolder;
        public ContainerNode    GemsAreaHolder       => _gemsAreaHolder;
        public ContainerNode    OddsDisclosureHolder => _oddsDisclosureHolder;

        /// <summary>
        /// Subscribing forwards straight to the buy button's Clicked, so it works only after
        /// InitializeComponents has assigned _openNowBtn; before that the add accessor throws
        /// NullReferenceException.
        /// </summary>
        public event Action BuyBtnClicked
        {
            add    => _openNowBtn.Clicked += value;
            remove => _openNowBtn.Clicked -= value;
        }

        public event Action CloseClicked
        {
            add    => _closeBtn.Clicked += value;
            remove => _closeBtn.Clicked -= value;
        }


        public GemsGenericPaymentPageUiControl(ContainerNode node) : base(node)
		{
        }

        /// <summary>
        /// Formats the price with the project's ToCommaSeparatedString extension and writes it into
        /// the gemsValue text that sits inside the buy button.
        /// </summary>
        public void SetGemsPrice(double price)
        {
            _gemsValue.TextRenderer.Text  = price.ToCommaSeparatedString();
        }

        public void SetValue(string value)
        {
            _amount.TextRenderer.Text = value;
        }

        public void SetText(string text)
        {
            // Upper-cased with the current culture; a null text throws a NullReferenceException
            // here.
            _text.TextRenderer.Text = text.ToUpper();
        }

        /// <summary>
        /// Null icons are skipped, and nothing here clears earlier children, so each non-null call
        /// adds to the button's icon layout group.
        /// </summary>
        public void RenderGemsIcon(LayoutElementUiControlBase icon)
        {
            if (icon != null)
            {
                _gemsIconHolder.AddLayoutElementAsChild(icon);
            }
        }

        #region FSMEvents
		/// <summary>
		/// Show only starts the intro; the text-type machine and the buttons are driven by their
		/// own separate calls.
		/// </summary>
		public void Show()            { PopUpStates_Intro(); }
		public void PopUpStates_Hide()            { _popUpStates.StateMachine.SendEvent(States.Hide); }
		public void PopUpStates_Intro()            { _popUpStates.StateMachine.SendEvent(States.Intro); }
		public void PopUpStates_Static()            { _popUpStates.StateMachine.SendEvent(States.Static); }
		public void PopUpStates_Outro()           { _popUpStates.StateMachine.SendEvent(States.Outro);  }
		public void TextTypeStates_None()         { _textTypeStates.StateMachine.SendEvent(States.None); }
		public void TextTypeStates_Value()         { _textTypeStates.StateMachine.SendEvent(States.Value); }
		public void TextTypeStates_Text()         { _textTypeStates.StateMachine.SendEvent(States.Text); }
		public void OpenNowBtn_Up()          { _openNowBtn.StateMachine.SendEvent(States.Up); }
		public void CloseBtn_Up()          { _closeBtn.StateMachine.SendEvent(States.Up); }

        #endregion
        
        /// <summary>
        /// Lookups are nested. popUpStates must be found first because every other node is searched
        /// beneath it, amount and text are searched under textTypeStates, and gemsValue and
        /// gemsIconHolder under the buy button, so reordering these lines would search through a
        /// field that is still null. All fields are set before base initialization runs.
        /// </summary>
        protected override void InitializeComponents()
		{
		        _popUpStates                = _sceneObject.FindById<ControlNode>("popUpStates");
		        _bgHolder                   = _popUpStates.FindById<RenderStatesNode>("bgHolder");
		        _textTypeStates             = _popUpStates.FindById<ControlNode>("textTypeStates");
		        _openNowBtn                 = _popUpStates.FindById<ButtonNode>("openNowBtn");
		        _closeBtn                   = _popUpStates.FindById<ButtonNode>("CloseBtn");
		        _gemsAreaHolder             = _popUpStates.FindById<ContainerNode>("gemsAreaHolder");
		        _oddsDisclosureHolder       = _popUpStates.FindById<RenderStatesNode>("OddsDisclosureHolder");
		        _amount                     = _textTypeStates.FindById<BitmapTextNode>("amount");
		        _text                       = _textTypeStates.FindById<BitmapTextNode>("text");
		        _gemsValue                   = _openNowBtn.FindById<BitmapTextNode>("gemsValue");
		        _gemsIconHolder             = _openNowBtn.FindById<LinearLayoutGroupNode>("gemsIconHolder");
        		base.InitializeComponents();
		}

    }
}
