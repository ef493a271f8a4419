using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot333.FakeReels {
    /// <summary>
    /// Класс компонента игрового процесса, отвечающего
    /// за обновление фейковых барабанов
    /// </summary>
    public class Slot333FakeReelsMakeRequestUpdateComponent : SlotComponent {
        /// <summary>
        /// Ссылка на контроллер фейковых барабанов
        /// </summary>
        private readonly IFakeReelsController _fakeReelsController;

        /// <summary>
        /// Ссылка на стейт-машину игрового процесса
        /// </summary>
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        /// <summary>
        /// Конструктор класса Slot333FakeReelsMakeRequestUpdateComponent
        /// </summary>
        /// <param name="fakeReelsController"></param>
        /// <param name="stateMachine"></param>
        public Slot333FakeReelsMakeRequestUpdateComponent(IFakeReelsController fakeReelsController,
            IGameStateMachine<SpinResponse> stateMachine) {
            _fakeReelsController = fakeReelsController;
            _stateMachine = stateMachine;
        }

        /// <summary>
        /// Подписка на состояние игрового процесса
        /// </summary>
        public override void Subscribe() {
            base.Subscribe();
            _stateMachine.GetMakeRequest().ParamedEntering += OnMakeRequest;
        }

        /// <summary>
        /// Отписка от состояния игрового процесса
        /// </summary>
        public override void Unsubscribe() {
            _stateMachine.GetMakeRequest().ParamedEntering -= OnMakeRequest;
            base.Unsubscribe();
        }

        /// <summary>
        /// Обраотка перехода в состояние запроса на спин
        /// </summary>
        /// <param name="previous"></param>
        /// <param name="current"></param>
        private void OnMakeRequest(SpinResponse previous, SpinResponse current) {
            _fakeReelsController.UpdateFakeReels();
        }
    }
}
