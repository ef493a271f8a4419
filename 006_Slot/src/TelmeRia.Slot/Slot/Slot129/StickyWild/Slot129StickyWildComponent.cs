using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot129
{
    /// <summary>
    /// Sticks the helper's wild icon where it lands while sticking is on (free spins): each landed sticky wild stays
    /// over the reels as a sticky entity for the spins that follow; the free spins' recovery puts back those of the
    /// restored response, and the end of the free spins takes them all away.
    /// </summary>
    public class Slot129StickyWildComponent : EnvironmentComponent
    {
        protected readonly BaseStickyWildHelper _helper;

        public Slot129StickyWildComponent(BaseStickyWildHelper helper)
        {
            _helper = helper;
        }

        public override void Subscribe()
        {
            GameStateMachine.MakeRequest.ParamedEntered += MakeRequestOnParamedEntering;
            GameStateMachine.FreeSpinRecovery.ParamedEntered += FreeSpinRecoveryParamedEntered;
            GameStateMachine.EndOfFreeSpins.ParamedEntering += EndFreeSpin;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedEntered -= MakeRequestOnParamedEntering;
                GameStateMachine.FreeSpinRecovery.ParamedEntered -= FreeSpinRecoveryParamedEntered;
                GameStateMachine.EndOfFreeSpins.ParamedEntering -= EndFreeSpin;
            }
        }

        protected virtual bool IsStickingActive(SpinResponse current, SpinResponse previous)
        {
            return _helper.IsActive(current);
        }

        protected void MakeRequestOnParamedEntering(SpinResponse current, SpinResponse previous)
        {
            if (IsStickingActive(current, previous))
            {
                StickWilds(current);
            }
        }

        protected void FreeSpinRecoveryParamedEntered(SpinResponse current, SpinResponse previous)
        {
            if (_helper.IsActive(current))
            {
                StickWilds(current);
            }
        }

        protected void EndFreeSpin(SpinResponse current, SpinResponse previous)
        {
            MachineEnvironment.ReelEngine.EntitiesEngine.RemoveAllStickyIconEntities();
        }

        private void StickWilds(SpinResponse response)
        {
            var reelEngine = MachineEnvironment.ReelEngine;
            for (var reel = 0; reel < response.ViewReels.Count; reel++)
            {
                for (var line = 0; line < response.ViewReels[reel].Count; line++)
                {
                    if (response.ViewReels[reel][line] == _helper.StickyWildId
                        && reelEngine.GetStickyIconEntity(reel, line) == null)
                    {
                        reelEngine.CreateStickyWildIconEntity(reel, line, _helper.StickyWildId);
                    }
                }
            }
        }
    }
}
