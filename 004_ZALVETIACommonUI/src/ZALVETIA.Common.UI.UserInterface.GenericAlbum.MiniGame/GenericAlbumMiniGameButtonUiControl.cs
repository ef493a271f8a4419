/*
 * Binds the album's mini-game button to its dynamically loaded scene object, resolving the button
 * and its per-state holder containers by id. Callers show or hide it through
 * SetPathButtonVisibility. SetPathButtonState makes it visible and then switches its state machine
 * between the up and dis events. ButtonAssetsModel hands the state holders to a
 * GenericAlbumMainPageButtonDynamicAssetsModel.
 */
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album;
using ZALVETIA.Common.UI.UserInterface.GenericAlbum.Models;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System.Threading;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.MiniGame
{
    [DynamicSceneResource("{GenericAlbum}/Album/miniGameButton.object")]
    public class GenericAlbumMiniGameButtonUiControl : AlbumMiniGameButtonUiControlBase  
    {
        public static class States
        {
            public const string Dis = "dis";

            public const string Up = "up";
        }

        protected ButtonNode _miniGameButton;

        protected ContainerNode _bingoDisabledHolder;

        protected ContainerNode _bingoUpHolder;

        protected ContainerNode _bingoDownHolder;

        protected ContainerNode _bingoHoverHolder;

        protected ControlNode _tooltipHolder;

        public GenericAlbumMiniGameButtonUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public override ButtonNode Button => _miniGameButton;
        public override ContainerNode TooltipHolder => _tooltipHolder;
        /// <summary>
        /// Builds a new model on every read, so repeated reads give distinct instances that wrap
        /// the same holders.
        /// </summary>
        public override GenericAlbumMainPageButtonDynamicAssetsModel ButtonAssetsModel => InitializeButtonAssetsModel();

        private GenericAlbumMainPageButtonDynamicAssetsModel InitializeButtonAssetsModel()
        {
            // No handler holder exists in this scene, so that slot is passed as null; the other
            // four are the button's down, up, hover and disabled containers, in the constructor's
            // order.
            return new GenericAlbumMainPageButtonDynamicAssetsModel(
                _bingoDownHolder,
                _bingoUpHolder, 
                _bingoHoverHolder,
                handlerHolder: null,
                _bingoDisabledHolder);
        }

        public override void SetPathButtonVisibility(bool visible)
        {
            Visible = visible;
        }

        /// <summary>
        /// Always shows the button first, so calling this on a hidden button also makes it visible;
        /// enabled selects the up event, otherwise dis.
        /// </summary>
        public override void SetPathButtonState(bool enabled, CancellationToken token)
        {
            SetPathButtonVisibility(true);
            if (enabled)
            {
                MiniGameButton_Up();
            }
            else
            {
                MiniGameButton_Dis();
            }
        }

        public void MiniGameButton_Dis()
        {
            _miniGameButton.StateMachine.SendEvent("dis");
        }

        public void MiniGameButton_Up()
        {
            _miniGameButton.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            _miniGameButton = _sceneObject.FindById<ButtonNode>("miniGameButton");
            // The holders and the tooltip live under the button node, so _miniGameButton must be
            // found before these lookups.
            _bingoDisabledHolder = _miniGameButton.FindById<ContainerNode>("bingoDisabledHolder");
            _bingoUpHolder = _miniGameButton.FindById<ContainerNode>("bingoUpHolder");
            _bingoDownHolder = _miniGameButton.FindById<ContainerNode>("bingoDownHolder");
            _bingoHoverHolder = _miniGameButton.FindById<ContainerNode>("bingoHoverHolder");
            _tooltipHolder = _miniGameButton.FindById<ControlNode>("tooltipHolder");
            base.InitializeComponents();
        }
    }
}
