/*
 * Manages the craft page background. Component initialization finds the backgroundContent control
 * and its child nodes. SetBackgroundImage then either switches that control to its found state and
 * parents the supplied image under the holder, or switches it to its not-found state when no image
 * is given. BackgroundImgHolder exposes the same holder to other code.
 */
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    [SceneResource("Crafting/CraftPage/background.object")]
    public class CraftingCraftPageBackgroundUiControl : UiControl, IBackgroundUiControl
    {
        #region Constructor

        public CraftingCraftPageBackgroundUiControl([NotNull] AbstractNode rootNode) : base(rootNode)
        {
        }
        #endregion
        #region Nodes

        protected ControlNode _backgroundContent;
        protected ContainerNode _backgroundImgHolder;
        protected SpriteNode _backgroundImgNotFound;

        #endregion

        #region State Names

        /// <summary>
        /// The two event methods below send these same strings as literals, so a rename here must
        /// also be made there.
        /// </summary>
        public static class States
        {
            public const string Found = "found";
            public const string NotFound = "notFound";
        }

        #endregion
        #region Public Properties
        public ContainerNode BackgroundImgHolder
        { 
            get{ return _backgroundImgHolder; } 
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sends the found event before adding the image. Each non-null call adds one more child to
        /// the holder; earlier images are not removed here.
        /// </summary>
        internal void SetBackgroundImage(WebImageNode imgNode)
        {
            if(imgNode != null)
            {
                BackgroundContent_Found();
                _backgroundImgHolder.AddChild(imgNode);
            }
            else
            {
                BackgroundContent_NotFound();
            }
        }

        public void BackgroundContent_Found()
        {
            _backgroundContent.StateMachine.SendEvent("found");
        }

        public void BackgroundContent_NotFound()
        {
            _backgroundContent.StateMachine.SendEvent("notFound");
        }

        #endregion
        #region Initialize

        protected override void InitializeComponents()
        {
            _backgroundContent = _sceneObject.FindById<ControlNode>("backgroundContent");
            // Both children are searched under backgroundContent, so that lookup must run first.
            _backgroundImgHolder = _backgroundContent.FindById<ContainerNode>("backgroundImgHolder");
            _backgroundImgNotFound = _backgroundContent.FindById<SpriteNode>("backgroundImgNotFound");
            base.InitializeComponents();
        }
        #endregion
    }

}
