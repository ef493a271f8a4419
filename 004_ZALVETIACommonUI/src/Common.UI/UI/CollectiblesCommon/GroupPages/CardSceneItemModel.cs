/*
 * Holds the scene nodes that make up one card slot on a group page, so other code can pass a
 * card's holder, buttons, image, stars and optional parts around as one value; each property is
 * set once in the constructor and is read-only after that.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.GroupPages
{
    class CardSceneItemModel
    {
        public ContainerNode CardHolder { get; }
        public ButtonNode CardButton { get; }
        public ButtonNode StarsButton { get; }
        public ContainerNode CardImageHolder { get; }
        public ContainerNode CardStarsObject { get; }
        public AbstractNode ItemBackground { get; }
        public ControlNode CheckBoxStateObject { get; }
        public CheckBoxNode CheckBox { get; }

        /// <summary>
        /// The background, check box and check box state node default to null, so a caller that
        /// omits them gets a model where those three properties are null.
        /// </summary>
        public CardSceneItemModel(
            ContainerNode cardHolder,
            ButtonNode cardButton,
            ButtonNode starsButton,
            ContainerNode cardImageHolder,
            ContainerNode cardStarsObject,
            AbstractNode itemBackground = null,
            CheckBoxNode checkBox = null,
            ControlNode checkBoxStatesObject = null)
        {
            CardHolder = cardHolder;
            CardButton = cardButton;
            StarsButton = starsButton;
            CardImageHolder = cardImageHolder;
            CardStarsObject = cardStarsObject;
            ItemBackground = itemBackground;
            CheckBox = checkBox;
            CheckBoxStateObject = checkBoxStatesObject;
        }
    }
}
