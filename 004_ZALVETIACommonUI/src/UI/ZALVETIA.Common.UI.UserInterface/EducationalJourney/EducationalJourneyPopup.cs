/*
 * Presents a tutorial popup whose bool result is true when the spin button closes it. Callers fill
 * two text lines with reward amounts and pick one of three background states. BackgroundHolder
 * gives them the placeholder inside the background control for placing images. Nodes are looked up
 * in component initialization and the spin-button handler is attached in OnInitialize, so both
 * must have run before the setters or the button are used.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.EducationalJourney
{
    [SceneResource("EducationalJourney/tutorial/scene.object")]
    public class EducationalJourneyPopup: PopupV3Layout<bool>
    {
        #region Constructor

        public EducationalJourneyPopup([NotNull] ContainerNode node) : base(node)
        {
        }
        #endregion
        #region Nodes

        protected ButtonNode _fakeBtn;
        protected ControlNode _bgPictureStates;
        protected BitmapTextNode _expTxt;
        protected BitmapTextNode _labelTxt;
        protected ButtonNode _spinButton;
        protected ContainerNode _bgPicturePlaceholder;

        #endregion

        #region State Names

        public static class States
        {
            public const string Up = "up";
            public const string Empty = "empty";
            public const string DynamicContent = "dynamicContent";
            public const string StaticContent = "staticContent";
        }

        #endregion
        #region Public Properties

        public ContainerNode BackgroundHolder
        {
            get{ return _bgPicturePlaceholder; }
        }
        
        #endregion

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Every spin-button click closes the popup with true; this class produces no other
            // result.
            _spinButton.Clicked += () =>
            {
                Close(true);
            };
        }

        /// <summary>
        /// Returns true in every case and does not call Close itself.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }

        #region Public Methods

        /// <summary>
        /// Only joins the given strings; nothing is computed. For example, ("500", 5, "100") gives
        /// "100 over 5 days = 500": the per-day amount comes first in the text even though it is
        /// the last parameter.
        /// </summary>
        public void SetWinningAmountDividedByDays(string coinsAmount, int days, string coinsAmountPerDay)
        {
            _expTxt.TextLineRenderer.Text = $"{coinsAmountPerDay} over {days} days = {coinsAmount}";
        }
        
        public void SetWinningAmount(string coinsAmount)
        {
            // A null amount is shown as an empty line rather than passed on.
            _labelTxt.TextLineRenderer.Text = coinsAmount ?? "";
        }

        /// <summary>
        /// These three wrappers only forward to the matching BgPictureStates method, so either name
        /// has the same effect.
        /// </summary>
        public void SetEmptyState()
        {
            BgPictureStates_Empty();
        }

        public void SetDynamicPictureState()
        {
            BgPictureStates_DynamicContent();
        }

        public void SetStaticPictureState()
        {
            BgPictureStates_StaticContent();
        }

        public void FakeBtn_Up()
        {
            _fakeBtn.StateMachine.SendEvent("up");
        }

        public void BgPictureStates_Empty()
        {
            _bgPictureStates.StateMachine.SendEvent("empty");
        }

        public void BgPictureStates_DynamicContent()
        {
            _bgPictureStates.StateMachine.SendEvent("dynamicContent");
        }

        public void BgPictureStates_StaticContent()
        {
            _bgPictureStates.StateMachine.SendEvent("staticContent");
        }

        public void SpinButton_Up()
        {
            _spinButton.StateMachine.SendEvent("up");
        }

        #endregion
        #region Initialize

        protected override void InitializeComponents()
        {
            _fakeBtn = _sceneObject.FindById<ButtonNode>("fakeBtn");
            _bgPictureStates = _sceneObject.FindById<ControlNode>("bgPictureStates");
            _expTxt = _sceneObject.FindById<BitmapTextNode>("expTxt");
            _labelTxt = _sceneObject.FindById<BitmapTextNode>("labelTxt");
            _spinButton = _sceneObject.FindById<ButtonNode>("spinButton");
            // The placeholder is searched under bgPictureStates, so that node must be found first.
            _bgPicturePlaceholder = _bgPictureStates.FindById<ContainerNode>("bgPicturePlaceholder");
            base.InitializeComponents();
        }
        #endregion
    }
}
