/*
 * Bundles the scene nodes for one album card slot: a required card holder container, plus an
 * optional check box and its state-control node, which are null when the caller omits them. All
 * three are fixed at construction.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.GroupPages
{
    class GenericAlbumCardSceneItemModel
    {
        public ContainerNode CardHolder { get; }

        public CheckBoxNode CheckBox { get; }

        public ControlNode CheckBoxStateObject { get; }

        public GenericAlbumCardSceneItemModel(ContainerNode cardHolder, CheckBoxNode checkBox = null, ControlNode checkBoxStatesObject = null)
        {
            CardHolder = cardHolder;
            CheckBox = checkBox;
            CheckBoxStateObject = checkBoxStatesObject;
        }
    }
}
