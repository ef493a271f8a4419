/*
 * Preloader screen control: it scales the progress bar to the loading percentage and plays one
 * background sound at a time.
 */
using ZALVETIA.Common.UserInterface.Slot;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Shared.SlotGame.Preloader
{
    [SceneResourceAttribute("SlotPreloader/Preloader/scene.object")]
    public class SlotPreloaderUiControl : UiControl, ISlotPreloaderControl
    {

        public AbstractNode Node => this;

        private SoundNode _backgroundSound;

        public ControlNode BackgroundControlNode => _controlNode_loading;

        protected ControlNode _controlNode_loading;
        protected SpriteNode _progress;
        protected SpriteNode _loading;

        public SlotPreloaderUiControl(AbstractNode rootNode) : base(rootNode) { }

        public void UpdateLoadingStatus(float progress)
        {
            // Progress is a percentage: 45 scales the bar to 0.45 on X, and the Y scale is kept as
            // it is.
            _progress.TransformModel.Scale = new Vector2D(progress/100, _progress.TransformModel.Scale.Y);
        }

        public void SetBackgoundSound(SoundNode soundNode)
        {
            // The previous sound node is removed before the new one is added, so only the latest
            // one stays attached.
            RemoveChild(_backgroundSound);

            _backgroundSound = soundNode;
            this.AddChild(soundNode);

            // Playback starts as soon as the sound is attached.
            soundNode.Play();
        }

        protected override void InitializeComponents()
        {
            // Scene nodes are looked up before base initialization.
            _controlNode_loading = _sceneObject.FindById<ControlNode>("controlNode_loading");
            _progress = _sceneObject.FindById<SpriteNode>("progress");
            _loading = _controlNode_loading.FindById<SpriteNode>("loading");

            base.InitializeComponents();
        }
    }
}
