/*
 * Shows a popup announcing free spins and closes it with Unit.Nothing when the start button is
 * clicked or back navigation happens. OnInitialize subscribes the close handler to both sources,
 * and OnDeinitialize removes both subscriptions before the base deinitializes. Callers set the
 * count with SetFreeSpinsCount and then await ShowAsync, which posts freespins to the root node.
 */
namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus291
{
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    using Slots.Common.StagesBase;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using System.Threading;
    using System.Threading.Tasks;
    using Slots.Common.Helpers;

    [DynamicSceneResource("SlotBonuses/Bonus{291}/startFreeSpinsPopup.object")]
    public class Slot291StartFreeSpinsPopup : PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Default = "default";
            public const string Freespins = "freespins";
            public const string FreespinsAdd = "freespins_add";
            public const string Up = "up";
        }

        /// <summary>
        /// Root node; the text, the page sprite and the start button are searched inside it.
        /// </summary>
        protected ControlNode _startFreeSpinsPopup;
        protected BitmapTextNode _freespin_text;
        protected SpriteNode _page;
        protected ButtonNode _start_button;

        public Slot291StartFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The button and back navigation lead to the same handler, so either one ends the
            // popup with the same Unit result.
            this._start_button.Clicked += this.OnPopupClosed;
            this.OnNavigatedBack += this.OnPopupClosed;
        }

        protected override void OnDeinitialize()
        {
            // Unsubscribes in the reverse order of OnInitialize, before calling the base.
            this.OnNavigatedBack -= this.OnPopupClosed;
            this._start_button.Clicked -= this.OnPopupClosed;

            base.OnDeinitialize();
        }

        /// <summary>
        /// Takes a double and formats it with ToCommaSeparatedString, so the display follows that
        /// helper's formatting rather than plain ToString.
        /// </summary>
        public void SetFreeSpinsCount(double value) =>
            this._freespin_text.TextRenderer.Text = value.ToCommaSeparatedString();

        /// <summary>
        /// Only the token is passed to PostStateMachineEventAsync; unlike the screen control's
        /// ShowAsync, no WithCancellation wrapper is applied.
        /// </summary>
        public Task ShowAsync(CancellationToken token) =>
            this._startFreeSpinsPopup.PostStateMachineEventAsync("freespins", token);

        /// <summary>
        /// Unit.Nothing is the only result this popup returns.
        /// </summary>
        private void OnPopupClosed() =>
            this.Close(Unit.Nothing);

        public void StartFreeSpinsPopup_Default() =>
            this._startFreeSpinsPopup.StateMachine.SendEvent("default");

        public void StartFreeSpinsPopup_Freespins() =>
            this._startFreeSpinsPopup.StateMachine.SendEvent("freespins");

        /// <summary>
        /// freespins_add is a separate event from freespins; ShowAsync only posts freespins.
        /// </summary>
        public void StartFreeSpinsPopup_FreespinsAdd() =>
            this._startFreeSpinsPopup.StateMachine.SendEvent("freespins_add");

        public void StartButton_Up() =>
            this._start_button.StateMachine.SendEvent("up");

        /// <summary>
        /// startFreeSpinsPopup must be found first because the text, page and button lookups search
        /// inside it.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._startFreeSpinsPopup = this._sceneObject.FindById<ControlNode>("startFreeSpinsPopup");
            this._freespin_text = this._startFreeSpinsPopup.FindById<BitmapTextNode>("freespin_text");
            this._page = this._startFreeSpinsPopup.FindById<SpriteNode>("page");
            this._start_button = this._startFreeSpinsPopup.FindById<ButtonNode>("start_button");

            base.InitializeComponents();
        }
    }
}
