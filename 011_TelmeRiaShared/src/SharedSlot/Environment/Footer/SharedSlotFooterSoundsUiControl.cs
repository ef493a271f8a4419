/*
 * Loads the shared footer sounds scene as a UiControl and plays one sound per footer action.
 * InitializeComponents finds the control nodes by id under the "game" node, ExtractSounds then
 * pulls a SoundPlayerNode from each, and the play methods use those nodes. ExtractSounds must be
 * called after the control is initialized and before any play method, or the sound fields are
 * still null.
 */
using TelmeRia.Core.Sounds;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Shared.SharedSlot.Environment.Footer
{
    [SceneResource("Sounds/ShareableFooterSounds/scene.object")]
    public class SharedSlotFooterSoundsUiControl : UiControl
    {
        private SoundPlayerNode _increaseSoundNode;
        private SoundPlayerNode _decreaseSoundNode;
        private SoundPlayerNode _paytableSoundNode;
        private SoundPlayerNode _spinClickSoundNode;
        private SoundPlayerNode _stopClickSoundNode;
        private SoundPlayerNode _autoSpinsMenuSoundNode;
        
        protected ControlNode _game;
        protected ControlNode _autoSpinsMenu;
        protected ControlNode _paytableSound;
        protected ControlNode _spinClick;
        protected ControlNode _stopClick;
        protected ControlNode _decrease;
        protected ControlNode _increase;
        
        public SharedSlotFooterSoundsUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Relies on InitializeComponents having resolved every control node; the sounds controller
        /// calls this right after the factory creates and initializes the control.
        /// </summary>
        public void ExtractSounds()
        {
            _increaseSoundNode = _increase.ExtractSound();
            _decreaseSoundNode = _decrease.ExtractSound();
            _paytableSoundNode = _paytableSound.ExtractSound();
            _spinClickSoundNode = _spinClick.ExtractSound();
            _stopClickSoundNode = _stopClick.ExtractSound();
            _autoSpinsMenuSoundNode = _autoSpinsMenu.ExtractSound();
        }

        public void Increase() => _increaseSoundNode.PlaySound();
        public void Decrease() => _decreaseSoundNode.PlaySound();
        public void Paytable() => _paytableSoundNode.PlaySound();
        public void Spin() => _spinClickSoundNode.PlaySound();
        public void Stop() => _stopClickSoundNode.PlaySound();
        public void AutoSpinsMenu() => _autoSpinsMenuSoundNode.PlaySound();

        protected override void InitializeComponents()
        {
            // Every other lookup is relative to the "game" node, and the base initialization runs
            // only after all fields are assigned.
            _game = _sceneObject.FindById<ControlNode>("game");
            _autoSpinsMenu = _game.FindById<ControlNode>("autoSpinsMenu");
            _paytableSound = _game.FindById<ControlNode>("paytableSound");
            _spinClick = _game.FindById<ControlNode>("spinClick");
            _stopClick = _game.FindById<ControlNode>("stopClick");
            _decrease = _game.FindById<ControlNode>("decrease");
            _increase = _game.FindById<ControlNode>("increase");
            base.InitializeComponents();
        }
    }
}
