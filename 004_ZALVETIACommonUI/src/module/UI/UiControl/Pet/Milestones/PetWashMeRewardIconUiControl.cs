/*
 * Reward icon for a duration reward. A colour-mode state machine switches between light, dark,
 * brown and empty looks, and a text shows the duration in minutes. InitializeComponents resolves
 * the text nodes inside colorMode.
 */
using System;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Milestones
{
    [SceneResource("PetCommon/RewardIcons/washMeReward.object")]
    public class PetWashMeRewardIconUiControl : LayoutElementUiControl
    {
        public static class States
        {
            public const string Light = "light";
            public const string Dark = "dark";
            public const string Brown = "brown";
            public const string Empty = "empty";
        }

        protected ControlNode _colorMode;

        protected BitmapTextNode _amountTxt;

        protected BitmapTextNode _amountTxtDark;

        protected BitmapTextNode _amountTxtBrown;

        public PetWashMeRewardIconUiControl(Monosyne.Scene.V3.Layout.BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Writes TotalMinutes, a double, using the current culture. So 30 minutes gives "30
        /// minutes", and 90 seconds gives "1.5 minutes", or "1,5" under a culture with a comma
        /// decimal separator.
        /// </summary>
        public void SetDuration(TimeSpan duration)
        {
            _amountTxt.TextRenderer.Text = $"{duration.TotalMinutes} minutes";
        }

        public void ColorMode_Light()
        {
            _colorMode.StateMachine.SendEvent("light");
        }

        public void ColorMode_Dark()
        {
            _colorMode.StateMachine.SendEvent("dark");
        }

        public void ColorMode_Brown()
        {
            _colorMode.StateMachine.SendEvent("brown");
        }

        public void ColorMode_Empty()
        {
            _colorMode.StateMachine.SendEvent("empty");
        }

        protected override void InitializeComponents()
        {
            // colorMode must be found first because all three amount texts are looked up inside
            // it.
            _colorMode = _sceneObject.FindById<ControlNode>("colorMode");
            _amountTxt = _colorMode.FindById<BitmapTextNode>("amountTxt");
            _amountTxtDark = _colorMode.FindById<BitmapTextNode>("amountTxtDark");
            _amountTxtBrown = _colorMode.FindById<BitmapTextNode>("amountTxtBrown");
            base.InitializeComponents();
        }
    }
}
