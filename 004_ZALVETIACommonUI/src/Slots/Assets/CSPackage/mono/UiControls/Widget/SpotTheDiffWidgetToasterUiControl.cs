/*
 * Wraps the Spot the Difference widget toaster. It passes the play and buy buttons' clicks to
 * callers, exposes the logo, text and icon holders, and sends state events to the fake button, the
 * toaster states node and the two buttons. InitializeComponents finds btnFake, toasterStates and
 * toasterLogoHolder at the scene root. It finds the play and buy buttons and the text holder under
 * toasterStates, and the icon holder under the buy button. Every member reads these fields, so it
 * works only after InitializeComponents has run, and that includes subscribing to the two events.
 */
using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Models;
using Monosyne.Content;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.SpotTheDiff
{
    [SceneResource("SpotTheDiff/StdWidgetPopup/stdToaster.object")]
    public class SpotTheDiffWidgetToasterUiControl : UiControl
    {
        protected ButtonNode    _btnFake;
        protected ControlNode   _toasterStates;
        protected ControlNode   _toasterLogoHolder;
        protected ButtonNode    _playBtnToaster;
        protected ContainerNode _textHolder;
        protected ButtonNode    _buyBtnToaster;
        protected SpriteNode    _iconHolder;

        /// <summary>
        /// The handler is added straight to the play button's Clicked, so the button itself calls
        /// it. Subscribing before _playBtnToaster is set throws a NullReferenceException.
        /// </summary>
        public event Action OnBtnPlayClick
        {
            add => _playBtnToaster.Clicked          += value;
            remove => _playBtnToaster.Clicked       -= value;
        }

        /// <summary>
        /// Same forwarding for the buy button, with the same need for _buyBtnToaster to be set
        /// first.
        /// </summary>
        public event Action OnBuyBtnClick
        {
            add => _buyBtnToaster.Clicked          += value;
            remove => _buyBtnToaster.Clicked       -= value;
        }

        public ControlNode ToasterLogoHolder => _toasterLogoHolder;
        public ContainerNode TextHolder => _textHolder;
        public SpriteNode IconHolder => _iconHolder;

        public SpotTheDiffWidgetToasterUiControl(AbstractNode rootNode) : base(rootNode) {}
        public void BtnFake_Up() 
        {
            _btnFake.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// The three ToasterStates_ methods all drive the one toasterStates machine, which also
        /// holds both buttons and the text holder.
        /// </summary>
        public void ToasterStates_PrizeUpdated() 
        {
            _toasterStates.StateMachine.SendEvent(States.PrizeUpdated);
        }
        public void ToasterStates_PlayBtn() 
        {
            _toasterStates.StateMachine.SendEvent(States.PlayBtn);
        }
        public void ToasterStates_PlayAndBuyBtn() 
        {
            _toasterStates.StateMachine.SendEvent(States.PlayAndBuyBtn);
        }
        public void PlayBtnToaster_Up() 
        {
            _playBtnToaster.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// Dis is sent only to the play button; the buy button has only an up event here.
        /// </summary>
        public void PlayBtnToaster_Dis() 
        {
            _playBtnToaster.StateMachine.SendEvent(States.Dis);
        }
        public void BuyBtnToaster_Up() 
        {
            _buyBtnToaster.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents() {
            _btnFake                        = _sceneObject.FindById<ButtonNode>("btnFake");
            _toasterStates                  = _sceneObject.FindById<ControlNode>("toasterStates");
            _toasterLogoHolder              = _sceneObject.FindById<ControlNode>("toasterLogoHolder");
            _playBtnToaster                 = _toasterStates.FindById<ButtonNode>("playBtnToaster");
            _textHolder                     = _toasterStates.FindById<ContainerNode>("textHolder");
            _buyBtnToaster                  = _toasterStates.FindById<ButtonNode>("buyBtnToaster");
            _iconHolder                     = _buyBtnToaster.FindById<SpriteNode>("iconHolder");
            base.InitializeComponents();
        }
        /// <summary>
        /// Up is sent to all three buttons. PrizeUpdated, PlayBtn and PlayAndBuyBtn go only to the
        /// toaster states node.
        /// </summary>
        public static class States {
            public const String Up = "up";
            public const String PrizeUpdated = "prizeUpdated";
            public const String PlayBtn = "playBtn";
            public const String PlayAndBuyBtn = "playAndBuyBtn";
            public const String Dis = "dis";
        }
    }
}
