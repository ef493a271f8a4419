/*
 * Renders one service feature as a row in a scroll list. SetData writes the feature's index and
 * name into the text node, adds a note when the model's status differs from the server, and sets
 * the checkbox from the model's active flag. InitializeComponents must run before SetData, because
 * it looks up the checkbox and text nodes by id in the loaded scene object.
 */
using Monosyne.Scene.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.Model.Test.ServiceFeatureChecker;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.ServiceFeatureChecker
{
    [SceneResourceAttribute("Dev/Popups/Service/serverSelectionItem.object", AsyncStates.NeedOpenAsync)]
    [NotUniquePerMoment(200)]
    public class ServiceFeatureCheckerItemUiControl : ScrollItemUiControl, IDataView<ServiceFeatureModel>
    {
        protected CheckBoxNode _checkboxItem;
        protected BitmapTextNode _textItem;

        public ServiceFeatureCheckerItemUiControl(ContainerNode rootNode) : base(rootNode)
        {
        }

        public void SetData(ServiceFeatureModel model)
        {
            // For Index 3 and Name "Sound" the row reads "3 - Sound", and the server note below is
            // added after this text.
            _textItem.TextRenderer.Text = string.Format("{0} - {1}", model.Index, model.Name);

            if (model.IsChangedStatus)
            {
                _textItem.TextRenderer.Text += " (Different state on server)";
            }

            _checkboxItem.Checked = model.IsActive;
        }

        public void CheckboxItem_Up()
        {
            _checkboxItem.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _checkboxItem = _sceneObject.FindById<CheckBoxNode>("CheckboxItem");
            _textItem = _sceneObject.FindById<BitmapTextNode>("TextItem");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Up = "up";
        }
    }
}
