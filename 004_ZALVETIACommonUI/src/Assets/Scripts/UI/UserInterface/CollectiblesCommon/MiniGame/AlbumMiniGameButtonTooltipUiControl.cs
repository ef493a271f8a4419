/*
 * Concrete album mini-game tooltip that turns the base Show and Hide calls into "show" and "hide"
 * events on the albumTooltip node's state machine. TooltipHolder is not overridden, so it stays
 * null for this control.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using StringLoc =Monosyne.StringLocExtension;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.MiniGame
{
    [DynamicSceneResource("{RomanRiddle}/Album/albumTooltip.object")]
    public class AlbumMiniGameButtonTooltipUiControl : AlbumMiniGameButtonTooltipUiControlBase
    {
        protected ControlNode _albumTooltip;

        public AlbumMiniGameButtonTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        /// <summary>
        /// Callers holding only the base type reach the tooltip's state machine through this
        /// override.
        /// </summary>
        public override void Show()
        {
            AlbumTooltip_Show();
        }

        public override void Hide()
        {
            AlbumTooltip_Hide();
        }

        public static class States
        {
            public const string Init = "init";
            public const string Show = "show";
            public const string Hide = "hide";
        }

        /// <summary>
        /// Sends "init", which neither Show nor Hide uses, so only callers of this method reach
        /// that state.
        /// </summary>
        public void AlbumTooltip_Init() {
            _albumTooltip.StateMachine.SendEvent("init");
        }

        public void AlbumTooltip_Show() {
            _albumTooltip.StateMachine.SendEvent("show");
        }

        public void AlbumTooltip_Hide() {
            _albumTooltip.StateMachine.SendEvent("hide");
        }
        protected override void InitializeComponents()
        {
          // Must be assigned before Show or Hide runs, since both send events through this node.
          _albumTooltip = _sceneObject.FindById<ControlNode>("albumTooltip");
          base.InitializeComponents();
        }
    }
}
