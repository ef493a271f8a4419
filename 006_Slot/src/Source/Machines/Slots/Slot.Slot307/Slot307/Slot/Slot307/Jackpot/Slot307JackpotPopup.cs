/*
 * Popup scene for a jackpot win that closes itself after three seconds and ignores touches. The
 * controller first posts a state event to pick the jackpot's look, then writes the win amount with
 * comma separators into the totalwin text node.
 */
namespace TelmeRia.Slot.Slot.Slot307.Jackpot
{
    using ZALVETIA.Common.UI.UserInterface.Popups;

    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;

    using Slots.Common.Scene.Resources;

    using System;

    [SceneResource("game307/slot/popups/jackpot/scene.object", AsyncStates.BlockOnPreload)]
    public class Slot307JackpotPopup : AutoClosePopupV3Layout<Unit>
    {
        #region Variables

        protected BitmapTextNode _totalwin;

        #endregion

        #region Properties

        protected override TimeSpan AutoCloseTime { get; } = TimeSpan.FromMilliseconds(3000);

        protected override bool IsCloseByTouch => false;

        #endregion

        #region Constructors and Destructors

        public Slot307JackpotPopup(ContainerNode node) :
            base(node)
        {
        }

        #endregion

        #region Methods

        public void Init(string state)
        {
            _sceneObject.PostStateMachineEvent(state);
        }

        public void SetWinAmount(double winAmount)
        {
            _totalwin.TextRenderer.Text = winAmount.ToCommaSeparatedString();
        }

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            // The text node is looked up before the base initialization runs, and SetWinAmount
            // depends on this lookup having happened.
            _totalwin = _sceneObject.FindById<BitmapTextNode>("totalwin");
            base.InitializeComponents();
        }

        #endregion
    }
}
