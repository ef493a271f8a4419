/*
 * Binds one tutorial page item, finding its bgPlaceholder node and exposing it as a ContainerNode
 * holder.
 */
using System.Diagnostics.CodeAnalysis;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GameRoom
{
    [NotUniquePerMoment(3)]
    [SceneResource("GameRoom/Tutorial/pageItem.object")]
    [SuppressMessage("ReSharper", "InconsistentNaming", Justification = "Generated file")]
    [SuppressMessage("ReSharper", "ConvertToAutoProperty")]
    public class GameRoomTutorialItem : UiControl
    {

        #region Fields

        protected ControlNode _bgPlaceholder;

        #endregion

        #region Properties

        public ContainerNode Holder
        {
            get { return _bgPlaceholder; }
        }
        #endregion

        #region Ctor

        public GameRoomTutorialItem(AbstractNode node) : base(node)
        {
        }

        #endregion
        
        #region Node discovery

        /// <summary>
        /// The placeholder is assigned before the base call runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bgPlaceholder = _sceneObject.FindById<ControlNode>("bgPlaceholder");
            base.InitializeComponents();
        }

        #endregion
    }
}
