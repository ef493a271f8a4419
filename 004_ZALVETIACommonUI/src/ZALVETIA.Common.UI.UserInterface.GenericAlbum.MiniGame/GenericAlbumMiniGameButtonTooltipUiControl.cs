/*
 * Drives an album mini-game button tooltip by sending event names to the state machine of one
 * scene node. Show and Hide forward to the show and hide events, and AlbumTooltip_Init sends init.
 * InitializeComponents looks up that node and the holder inside it, and the holder reaches the
 * base class through TooltipHolder.
 */
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.MiniGame;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.MiniGame
{
    [DynamicSceneResource("{GenericAlbum}/Album/albumTooltip.object")]
    public class GenericAlbumMiniGameButtonTooltipUiControl : AlbumMiniGameButtonTooltipUiControlBase 
    {
        protected ControlNode _albumTooltip = null!; /* generated */

        protected RenderStatesNode _bingoTooltipHolder = null!; /* generated */

        public static class States
        {
            public const string Init = "init";
            public const string Show = "show";
            public const string Hide = "hide";
        }
        
        /// <summary>
        /// Returns the node found under albumTooltip, so it stays null until InitializeComponents
        /// has run.
        /// </summary>
        public override ContainerNode TooltipHolder => _bingoTooltipHolder;
        
        public GenericAlbumMiniGameButtonTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        public override void Show()
        {
            AlbumTooltip_Show();
        }

        public override void Hide()
        {
            AlbumTooltip_Hide();
        }

        public  void AlbumTooltip_Init()
        {
            _albumTooltip.StateMachine.SendEvent(States.Init);
        }
        public  void AlbumTooltip_Show()
        {
            _albumTooltip.StateMachine.SendEvent(States.Show);
        }
        public  void AlbumTooltip_Hide()
        {
            _albumTooltip.StateMachine.SendEvent(States.Hide);
        }
            
            
        protected override void InitializeComponents()
        {
            _albumTooltip = _sceneObject.FindById<ControlNode>("albumTooltip");
            // This search runs inside _albumTooltip rather than the whole scene object, so it must
            // stay after the lookup above.
            _bingoTooltipHolder = _albumTooltip.FindById<RenderStatesNode>("bingoTooltipHolder");
            base.InitializeComponents();
        } 
    }
}
