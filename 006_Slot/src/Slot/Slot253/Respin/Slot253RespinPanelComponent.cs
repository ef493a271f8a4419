/*
 * Keeps the respin counter panel in step with the game state machine. Initialize shows the respin
 * count from the start-game response when any respins remain. When a request is made, the panel
 * shows the count after one respin is used up. When the stop state exits after a spin that kept or
 * raised the count, the panel shows the new count. Handlers are attached in Subscribe and detached
 * in reverse order in Unsubscribe.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot253.Respin
{
    class Slot253RespinPanelComponent : SlotComponent
    {
        private readonly IRespinPanelController _controller;
        private readonly Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> _stm;
        private readonly IStartGameResponseProvider _sgrProvider;

        public Slot253RespinPanelComponent(
            Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> stm,
            IRespinPanelController controller,
            IStartGameResponseProvider sgrProvider)
        {
            this._stm = stm;
            this._controller = controller;
            this._sgrProvider = sgrProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            this._stm.GetStop().ParamedExited += this.OnStop;
            this._stm.GetMakeRequest().ParamedEntered += this.OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            this._stm.GetMakeRequest().ParamedEntered -= this.OnMakeRequest;
            this._stm.GetStop().ParamedExited -= this.OnStop;

            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();

            var respinCount = this._sgrProvider.Response.SpinResponse.ReSpinCount;

            if (respinCount > 0)
            {
                this._controller.UpdateCounter(respinCount);
            }
        }

        private void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            // Nothing is shown when the previous response had no respins left.
            if (previous.ReSpinCount > 0)
            {
                // A count that held or grew shows the previous count minus one; for example,
                // previous 3 and current 3 shows 2. A count that fell shows the current value; for
                // example, previous 3 and current 1 shows 1.
                if (current.ReSpinCount >= previous.ReSpinCount)
                {
                    this._controller.UpdateCounter(previous.ReSpinCount - 1);
                }
                else
                {
                    this._controller.UpdateCounter(current.ReSpinCount);
                }
            }
        }

        private void OnStop(SpinResponse current, SpinResponse previous)
        {
            // A falling count was already shown at request time, so only a count that held or grew
            // is refreshed here. For example, previous 2 and current 3 first shows 1 at the
            // request and then 3 here.
            if (previous.ReSpinCount > 0 && current.ReSpinCount >= previous.ReSpinCount)
            {
                this._controller.UpdateCounter(current.ReSpinCount);
            }
        }
    }
}
