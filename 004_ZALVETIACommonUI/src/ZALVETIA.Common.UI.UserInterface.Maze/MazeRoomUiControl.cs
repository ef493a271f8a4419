/*
 * Wraps one maze room scene object, finding its "mainSound" node during component initialization
 * and starting or stopping the room's sound by sending events to that node's state machine.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Maze
{
    [DynamicSceneResource("{ReadySetShowMaze}/Rooms/room{1}.object")]
    public class MazeRoomUiControl : UiControl
    {
        public static class States
        {
            public const string SoundStop = "sound_stop";
            public const string SoundPlay = "sound_play";
        }

        protected ControlNode _mainSound;

        public MazeRoomUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
            
        }

        public void MainSound_SoundStop() { _mainSound.StateMachine.SendEvent("sound_stop"); }

        public void MainSound_SoundPlay() { _mainSound.StateMachine.SendEvent("sound_play"); }

        /// <summary>
        /// _mainSound stays null until this runs, so the sound methods throw if they are called
        /// earlier.
        /// </summary>
        protected override void InitializeComponents()
        {
            _mainSound = _sceneObject.FindById<ControlNode>("mainSound");
           
            base.InitializeComponents();
        }
    }
}
