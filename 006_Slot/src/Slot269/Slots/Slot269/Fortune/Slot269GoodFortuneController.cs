/*
 * Loads a good-fortune animation control into a container node in the slot scene, and builds an
 * action sequence that shows it, hides it and then unloads it. LoadAsync has to finish before
 * GetAnimationActions can return anything visible. The sequence ends by calling Unload, so the
 * animation plays once per load.
 */
using System.Threading.Tasks;

using TelmeRia.Slot.Scene;

using Monosyne.Scene.V3;

using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot269.Fortune
{
    internal class Slot269GoodFortuneController : ISlot269GoodFortuneController
    {
        /// <summary>
        /// Id of the container in the slot scene that receives the created control; Unload also
        /// clears this container's children.
        /// </summary>
        private const string HolderId = "good_fortune_holder";

        private readonly IStageHolder _stage;
        private readonly ISlotSceneProvider _scene;
        private readonly ISlotUiControlFactory _factory;

        private Slot269GoodFortuneUiControl _animation;
        private ContainerNode _holder;

        public Slot269GoodFortuneController(
            ISlotSceneProvider scene,
            ISlotUiControlFactory factory,
            IStageHolder stage)
        {
            _scene = scene;
            _stage = stage;
            _factory = factory;
        }

        public async Task LoadAsync(System.Threading.CancellationToken token)
        {
            _holder = _scene.SlotScene.FindById<ContainerNode>(HolderId);

            try
            {
                // If creation is cancelled, the exception is swallowed and _animation stays null,
                // so GetAnimationActions later returns an empty action.
                _animation = await _factory.CreateAndInitializeAsync<Slot269GoodFortuneUiControl>(_holder, token);
            }
            catch (System.OperationCanceledException) { }
        }

        public void Unload()
        {
            // The null check lets Unload run even if LoadAsync never ran.
            _holder?.RemoveAllChildren();
            _animation = null;
        }

        public Monosyne.Actions.Interval.AbstractIntervalAction GetAnimationActions()
        {
            // This covers both a controller that was never loaded and a load that was cancelled.
            if (_animation == null)
            {
                return new Monosyne.Actions.Interval.EmptyIntervalAction();
            }

            // The steps run in order: show, then hide, then Unload, which empties the holder and
            // clears _animation.
            return new Monosyne.Actions.Interval.SequenceInterval(
                _animation.GetShowAction(),
                _animation.GetHideAction(),
                new Monosyne.Actions.FuncIntervalAction(Unload, true));
        }
    }
}
