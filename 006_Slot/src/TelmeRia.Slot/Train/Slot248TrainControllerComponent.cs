using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;
using TelmeRia.Shared.Slot.SlotCommon.Slot248;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot
{
    /// <summary>
    /// The train of slot 248 as a slot component: its head ("train") and the carriages of the respins' train
    /// ("car_{n}" for the config's carriages, each with a node for each prize type, named by the type in lower case,
    /// holding the reward's text "txt"), and its initial, stop and off screen positions (nodes of those names).
    /// </summary>
    public class Slot248TrainControllerComponent : SlotComponent, ITrainController
    {
        protected readonly ITrainCarriages _trainCarriages;
        protected readonly ITrainPrizes _trainPrizes;
        protected readonly ITrainSound _trainSound;
        protected readonly ISlotSceneProvider _sceneProvider;
        protected List<ICarriage> _cars = new List<ICarriage>();
        protected TrainController _trainController;

        public Slot248TrainControllerComponent(ITrainCarriages trainCarriages, ITrainPrizes trainPrizes, ITrainSound trainSound,
            ISlotSceneProvider sceneProvider)
        {
            _trainCarriages = trainCarriages;
            _trainPrizes = trainPrizes;
            _trainSound = trainSound;
            _sceneProvider = sceneProvider;
        }

        public override void Initialize()
        {
            base.Initialize();
            _cars = _trainCarriages.ReSpins
                .Select(n => (ICarriage)GetCarriage(_sceneProvider.SlotScene.FindById<AbstractNode>($"car_{n}"), GetPrizeViews($"car_{n}")))
                .ToList();
            _trainController = GetController();
        }

        private IReadOnlyList<WheelPrizeView> GetPrizeViews(string carId)
        {
            var car = _sceneProvider.SlotScene.FindById<AbstractNode>(carId);
            return Enum.GetValues(typeof(PrizeType)).Cast<PrizeType>()
                .Select(type =>
                {
                    var node = car.FindById<AbstractNode>(type.ToString().ToLowerInvariant());
                    return new WheelPrizeView(type, node, node.FindById<AbstractTextRendererNode>("txt"));
                })
                .ToList();
        }

        protected virtual Carriage GetCarriage(AbstractNode car, IReadOnlyList<WheelPrizeView> prizeView)
        {
            return new Carriage(car, prizeView);
        }

        protected virtual TrainController GetController()
        {
            var head = _sceneProvider.SlotScene.FindById<AbstractNode>("train");
            return new TrainController(_sceneProvider.GameScene.GetFramePulse(), _trainPrizes.AllPrizes, new CarriageHead(head),
                _cars.ToList(), GetPositionY("initial_position"), GetPositionY("stop_position"), GetPositionY("offscreen_position"), _trainSound);
        }

        private float GetPositionY(string id)
        {
            return _sceneProvider.SlotScene.FindById<AbstractNode>(id).TransformModel.Position.Y;
        }

        public void SetPrizes(IReadOnlyList<int> prizes) => _trainController.SetPrizes(prizes);

        public void SetWins(IReadOnlyList<int> wins) => _trainController.SetWins(wins);

        public virtual void RollOut()
        {
            var totalBet = MachineEnvironment.BetManager.TotalFeatureValue;
            _cars.OfType<Carriage>().ForEach(car => car.SetTotalBet(totalBet));
            _trainController.RollOut();
        }

        public virtual Task RollStartAsync(CancellationToken token) => _trainController.RollStartAsync(token);

        public void Reset() => _trainController.Reset();
    }
}
