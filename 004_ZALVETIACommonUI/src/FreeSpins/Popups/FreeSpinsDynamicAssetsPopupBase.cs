/*
 * Base for free-spins popups whose background image, close-button image and sounds are supplied at
 * runtime. Subclasses expose their containers and close button through the abstract properties,
 * and the setters place sprites into those containers and swap sound nodes in and out of the
 * popup's children. Once initialized, a close-button click plays whichever click sound is stored
 * at the moment of the click, so the sound can be set before or after initialization.
 */
using Slots.Common.Utils;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.DynamicAssets
{
    public abstract class FreeSpinsDynamicAssetsPopupBase : PopupV3Layout<Unit>
    {
        protected readonly TtfTextNodeFactory NodeFactory;

        protected abstract ContainerNode BackgroundImageContainer { get; }
        protected abstract ContainerNode CloseButtonImageContainer { get; }
        protected abstract AbstractButtonNode CloseButton { get; }

        protected SoundNode CloseButtonClickSound { get; set; }
        protected SoundNode BackgroundSound { get; set; }

        public FreeSpinsDynamicAssetsPopupBase(ContainerNode node, TtfTextNodeFactory nodeFactory)
            : base(node)
        {
            NodeFactory = nodeFactory;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // CloseButton is read only once, here; if the subclass's property is still null at
            // this point, no click sound is ever wired.
            if (CloseButton != null)
            {
                CloseButton.Clicked += OnCloseButtonClicked;
            }
        }

        public void SetBackgroundImage(SpriteNode imageNode)
        {
            BackgroundImageContainer.SetImageWithLinearLayout(imageNode);
        }

        public void SetCloseButtonImage(SpriteNode imageNode)
        {
            CloseButtonImageContainer.SetImageWithLinearLayout(imageNode);
        }

        public void SetBackgroundSound(SoundNode sound)
        {
            // The previous sound node is detached before the field is replaced, so repeated calls
            // do not pile up old background sounds; the new sound starts playing at once.
            RemoveChild(BackgroundSound);

            BackgroundSound = sound;
            AddChild(sound);
            sound.Play();
        }

        public void SetCloseButtonClickSound(SoundNode soundNode)
        {
            RemoveChild(CloseButtonClickSound);
            CloseButtonClickSound = soundNode;
            AddChild(soundNode);
        }

        private void OnCloseButtonClicked()
        {
            CloseButtonClickSound?.Play();
        }
    }
}
