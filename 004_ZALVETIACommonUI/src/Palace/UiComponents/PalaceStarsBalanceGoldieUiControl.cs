/*
 * Wraps the goldie figure and its payment-page button from the scene resource, so other code can
 * drive both state machines and hear about button clicks. InitializeComponents finds the button
 * inside the goldy node. OnInitialize then reads that button, subscribes to its Clicked event and
 * re-raises each click as OnPaymentPageClicked.
 */
using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UiComponents
{
    [SceneResource(@"Palace/UiComponents/goldyWithPP.object")]
    public class PalaceStarsBalanceGoldieUiControl : UiControl
    {
        public event Action OnPaymentPageClicked;
        public PalaceStarsBalanceGoldieUiControl(AbstractNode rootNode) : base(rootNode) { }

        protected ControlNode _goldy ;
        protected ButtonNode _goldyPPBtn ;
        public static class States {
            public const string Static = "static";
            public const string Anim = "anim";
            public const string Up = "up";
            public const string Disable = "disable";
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The handler is added once per initialization, and with no subscribers on
            // OnPaymentPageClicked the null-conditional call makes a click do nothing.
            _goldyPPBtn.Clicked += () =>
            {
                OnPaymentPageClicked?.Invoke();
            };
        }

        /// <summary>
        /// Sends the same event as Goldy_Anim and is the entry point the stars balance bar calls
        /// through its own PlayGoldieAnimation.
        /// </summary>
        public void PlayGoldieAnimation()
        {
            Goldy_Anim();
        }
		
		public void Goldy_Static() 
		{ 
			_goldy.StateMachine.SendEvent("static");
		}

		public void Goldy_Anim() 
		{ 
			_goldy.StateMachine.SendEvent("anim");
		}

		public void GoldyPPBtn_Up() 
		{ 
			_goldyPPBtn.StateMachine.SendEvent("up");
		}

		public void GoldyPPBtn_Disable() 
		{ 
			_goldyPPBtn.StateMachine.SendEvent("disable");
		}

        protected override void InitializeComponents()
        {
            _goldy = _sceneObject.FindById<ControlNode>(@"goldy");
            _goldyPPBtn = _goldy.FindById<ButtonNode>(@"goldyPPBtn");
            
            base.InitializeComponents();
        }
    }
}
