/*
 * Wraps one tutorial page scene object and exposes its background placeholder as the container
 * that page content goes into.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CoinDozer
{
    [SceneResource("CoinDozer/Tutorial/pageItem.object")]
    public class CoinDozerTutorialPage : UiControl
    {
        //Protected members

        protected ControlNode _backgroundPlaceholder;


        //Public properties

        public ContainerNode PageContentHolder => _backgroundPlaceholder;

        //Public constructors

        public CoinDozerTutorialPage(AbstractNode rootNode) : base(rootNode)
        {
        }


        //Protected methods
        
        protected override void InitializeComponents()
        {
            // PageContentHolder returns null until this lookup has run.
            _backgroundPlaceholder = _sceneObject.FindById<ControlNode>("backgroundPlaceholder");
            base.InitializeComponents();
        }
    }
}
