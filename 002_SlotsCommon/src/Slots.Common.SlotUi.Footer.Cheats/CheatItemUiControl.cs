/*
 * Binds one checkbox row of the cheat panel scene to code. InitializeComponents finds the checkbox
 * and its text node by id, and Checked reads and writes the checkbox state directly.
 */
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.Common.Widgets;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace Slots.Common.SlotUi.Footer.Cheats
{
    [NotUniquePerMoment(50)]
    [SceneResource("SlotCheatPanel/CustomCheat/sceneItem.object", AsyncStates.No)]
    public class CheatItemUiControl : UiControl
    {
        protected CheckBoxNode _item_chbx;
        protected MultilineBitmapTextNode _mixTxt;

        public CheckBoxNode CheckBox => _item_chbx;

        public bool Checked
        {
            get => _item_chbx.Checked;
            set => _item_chbx.Checked = value;
        }

        public CheatItemUiControl(AbstractNode rootSceneObject)
          : base(rootSceneObject)
        {
        }

        /// <summary>
        /// Sends the event synchronously to the checkbox's own state machine.
        /// </summary>
        public void ItemChbx_Up()
        {
            _item_chbx.StateMachine.SendEvent("up");
        }


        protected override void InitializeComponents()
        {
            this._item_chbx = _sceneObject.FindById<CheckBoxNode>("item_chbx");
            // Searched under the checkbox, not the scene root, so the checkbox lookup must come
            // first.
            this._mixTxt = this._item_chbx.FindById<MultilineBitmapTextNode>("MixTxt");
            base.InitializeComponents();
        }

        /// <summary>
        /// Event names matching the literal the method above sends; the two must be kept in step by
        /// hand.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
        }
    }
}
