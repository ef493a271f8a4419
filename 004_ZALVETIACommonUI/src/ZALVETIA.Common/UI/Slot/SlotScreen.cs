/*
 * Hosts a slot game screen with three holder nodes, one each for the slot, the bonus and the
 * loading views. Each Set method adds a node to its holder and remembers it. The matching Remove
 * method detaches the remembered node and clears the reference. Back navigation is passed on to
 * the handlers registered in the internal collection.
 */
using Monosyne.Scene.V3;
using Slots.Common.Navigation;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.Slot
{
    [SceneResource("Slot/Screen/scene.object")]
    public class SlotScreen : UiControl, INavigationBackSupport
    {
        /// <summary>
        /// Holds the back-navigation handlers registered through RegisterNavigationBack; Dispose
        /// clears it.
        /// </summary>
        private readonly NavigationBackSupportCollection _navigationBackSupportCollection = new NavigationBackSupportCollection();

        private AbstractNode _currentSlotNode;
        private AbstractNode _currentBonusNode;
        private AbstractNode _currentLoadingNode;

        protected ControlNode _slot_holder;
        protected ControlNode _bonus_holder;
        protected ControlNode _loading_holder;

        public SlotScreen(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Setting does not remove an earlier node. Call RemoveSlot first, or the old node stays in
        /// the holder and is no longer tracked. The same holds for SetBonus and SetLoading.
        /// </summary>
        public void SetSlot(AbstractNode slotNode)
        {
            _slot_holder.AddChild(slotNode);
            _currentSlotNode = slotNode;
        }

        public void SetBonus(AbstractNode bonusNode)
        {
            _bonus_holder.AddChild(bonusNode);
            _currentBonusNode = bonusNode;
        }

        public void SetLoading(AbstractNode loadingNode)
        {
            _loading_holder.AddChild(loadingNode);
            _currentLoadingNode = loadingNode;
        }

        public void RemoveSlot()
        {
            _slot_holder.RemoveChild(_currentSlotNode);
            _currentSlotNode = null;
        }

        public void RemoveBonus()
        {
            _bonus_holder.RemoveChild(_currentBonusNode);
            _currentBonusNode = null;
        }

        public void RemoveLoading()
        {
            _loading_holder.RemoveChild(_currentLoadingNode);
            _currentLoadingNode = null;
        }

        public void RegisterNavigationBack(INavigationBackSupport obj)
        {
            _navigationBackSupportCollection.Register(obj);
        }

        public void UnRegisterNavigationBack(INavigationBackSupport obj)
        {
            _navigationBackSupportCollection.UnRegister(obj);
        }

        /// <summary>
        /// Whether the back action was handled depends on the registered handlers.
        /// </summary>
        public bool OnNavigateBack()
        {
            return _navigationBackSupportCollection.OnNavigateBack();
        }

        protected override void Dispose(bool disposing)
        {
            // The base class is disposed first; the handler list is cleared afterwards, and only
            // on an explicit dispose.
            base.Dispose(disposing);

            if (disposing)
            {
                _navigationBackSupportCollection.Clear();
            }
        }

        protected override void InitializeComponents()
        {
            _slot_holder = _sceneObject.FindById<ControlNode>("slot_holder");
            _bonus_holder = _sceneObject.FindById<ControlNode>("bonus_holder");
            _loading_holder = _sceneObject.FindById<ControlNode>("loading_holder");
            base.InitializeComponents();
        }
    }
}
