/*
 * Exposes a layout node from a cover scene and reports a fixed portrait orientation. Its only
 * lookup, contentLayout, happens during component initialization, before the base initialization
 * runs.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using JetBrains.Annotations;

namespace ZALVETIA.Common.UI.UserInterface.Dev
{
    [SceneResource("Dev/IPhoneX/scene.object")]
    public class IPhoneXCoverUiControl : UiControl, IChangeOrientationSupport
    {
        #region Constructor

        public IPhoneXCoverUiControl([NotNull] AbstractNode rootNode) : base(rootNode)
        {
        }
        #endregion
        #region Nodes

        protected BoundsLayoutElementNode _contentLayout;

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns NotRotated in every case; nothing in this class changes it.
        /// </summary>
        public OrientationInPortrait OrientationInPortrait
        {
            get { return OrientationInPortrait.NotRotated; }
        }

        #endregion

        #region Initialize

        protected override void InitializeComponents()
        {
            _contentLayout = _sceneObject.FindById<BoundsLayoutElementNode>("contentLayout");
            base.InitializeComponents();
        }
        #endregion

        /// <summary>
        /// Returns the field set in InitializeComponents, so it is null if read before that has
        /// run.
        /// </summary>
        public BoundsLayoutElementNode ContentLayout { get{ return _contentLayout; } }
    }
}
