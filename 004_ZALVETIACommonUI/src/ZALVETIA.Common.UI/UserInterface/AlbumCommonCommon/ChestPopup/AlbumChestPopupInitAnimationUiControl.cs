/*
 * Chest animation control that also serves as an IChestPopup. It exposes itself as the Scene node.
 * AnimateChest posts the anim event to the eternalAnim node found in InitializeComponents.
 */
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.GenericAlbum.ChestPopup;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup
{
    [DynamicSceneResource("AlbumPotPopupChests/chest{21}/chest.object")]
    public class AlbumChestPopupInitAnimationUiControl :UiControl, IChestPopup
    {
        /// <summary>
        /// Returns the control itself as the scene node.
        /// </summary>
        public AbstractNode Scene
        {
            get { return this; }
        }

        public AlbumChestPopupInitAnimationUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        public void AnimateChest()
        {
           // Uses PostStateMachineEvent, while EternalAnim_Anim sends the same event directly
           // through SendEvent.
           _eternalAnim.PostStateMachineEvent(States.Anim);
        }
        
        protected ControlNode _eternalAnim;
        public void EternalAnim_Default() { _eternalAnim.StateMachine.SendEvent(States.Default); }
        public void EternalAnim_Anim() { _eternalAnim.StateMachine.SendEvent(States.Anim); }

        protected override void InitializeComponents()
        {
             // Stays null until this runs, so AnimateChest needs the components initialized first.
             _eternalAnim = _sceneObject.FindById<ControlNode>("eternalAnim");

            base.InitializeComponents();
        }

        public static class States
        {
            public const string Default = "default";
            public const string Anim = "anim";
        }
    }
}
