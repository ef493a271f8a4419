/*
 * Picks the free-spins transition after a spin from the current spin response. A spin with no new
 * free spins plays nothing. A response with no coil explosion replacements plays the standard
 * transition, and any other response plays the explosion transition.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot355.Model;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot355.Features.FreeSpins
{
    public class Slot355FreeSpinsAnimationTransitionWorker : IWorker
    {
        private readonly Slot355FreeSpinsStandardTransitionController _standardTransitionController;
        
        private readonly IResponseProvider<Slot355MaasSpinModel> _spinResponseProvider;
        private readonly Slot355FreeSpinsExplosionTransitionController _explosionTransitionController;

        public Slot355FreeSpinsAnimationTransitionWorker(
            Slot355FreeSpinsStandardTransitionController standardTransitionController, 
            IResponseProvider<Slot355MaasSpinModel> spinResponseProvider, 
            Slot355FreeSpinsExplosionTransitionController explosionTransitionController)
        {
            _standardTransitionController = standardTransitionController;
            _spinResponseProvider = spinResponseProvider;
            _explosionTransitionController = explosionTransitionController;
        }

        /// <summary>
        /// The chosen controller's task is returned directly, so the caller awaits that transition.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token)
        {
            if (_spinResponseProvider.Current.NewFreeSpinCount == 0)
            {
                return Task.CompletedTask;
            }

            // Only a null table selects the standard transition; an empty table still goes to the
            // explosion controller.
            if (_spinResponseProvider.Current.CoilsExplosionTableReplacements == null)
            {
                return _standardTransitionController.GetTransitionAsync(token);
            }

            return _explosionTransitionController.GetTransitionAsync(token);
        }
    }
}
