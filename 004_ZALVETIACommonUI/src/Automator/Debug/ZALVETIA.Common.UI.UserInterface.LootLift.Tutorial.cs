/*
 * Builds loot lift tutorial pages. The factory creates an initialized LootLiftTutorialPage through
 * the injected control factory and switches it to the requested index. The page maps that index to
 * an event string sent to its "placeholderStates" state machine. SwitchPage depends on two earlier
 * steps: InitializeComponents must have found that node, and OnInitialize must have filled the
 * index table.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.LootLift.Tutorial
{
    public class LootLiftTutorialPageFactory : ITutorialPageFactoryAsync
    {
        private readonly IUiControlFactory _uiControlFactory;

        public LootLiftTutorialPageFactory(IUiControlFactory uiControlFactory)
        {
            _uiControlFactory = uiControlFactory;
        }

        public async Task<T> GetPageAsync<T>(int index) where T : UiControl
        {
            var page = await _uiControlFactory.CreateAndInitializeAsync<LootLiftTutorialPage>();
            page.SwitchPage(index);
            // The cast goes through object so the concrete page can convert to the generic T. `as`
            // yields null instead of throwing when T is not LootLiftTutorialPage or one of its
            // base types.
            return (object)page as T;
        }
    }

    [SceneResource("LootLift/Tutorial/page.object")]
    public class LootLiftTutorialPage : UiControl
    {
        public static class States
        {
            public const string Step1 = "step1";
            public const string Step2 = "step2";
            public const string Step3 = "step3";
        }

        protected ControlNode _placeholderStates;

        /// <summary>
        /// Holds keys 0, 1 and 2 only. Dictionary.Add throws on a duplicate key, so the table can
        /// be filled just once per page.
        /// </summary>
        private readonly IDictionary<int, System.Action> _pageStatesDic = new Dictionary<int, System.Action>();

        public LootLiftTutorialPage(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _pageStatesDic.Add(0, PlaceholderStates_Step1);
            _pageStatesDic.Add(1, PlaceholderStates_Step2);
            _pageStatesDic.Add(2, PlaceholderStates_Step3);
        }

        public void SwitchPage(int pageIndex)
        {
            // An index with no entry throws KeyNotFoundException; for example, index 3 fails
            // because only steps 0–2 are registered.
            _pageStatesDic[pageIndex]();
        }

        public void PlaceholderStates_Step1()
        {
            _placeholderStates.StateMachine.SendEvent("step1");
        }

        public void PlaceholderStates_Step2()
        {
            _placeholderStates.StateMachine.SendEvent("step2");
        }

        public void PlaceholderStates_Step3()
        {
            _placeholderStates.StateMachine.SendEvent("step3");
        }

        protected override void InitializeComponents()
        {
            _placeholderStates = _sceneObject.FindById<ControlNode>("placeholderStates");

            base.InitializeComponents();
        }
    }
}
