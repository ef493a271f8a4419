/*
 * Delegates to the nudge controller's NudgeAsync with the given token and returns its task
 * unchanged. Cancellation and errors therefore surface to the caller.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot408.NudgeIcons;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot408.Workers
{
    public class Slot408NudgeWorker : IWorker
    {
        private readonly Slot408NudgeController _nudgeController;
    
        public Slot408NudgeWorker(Slot408NudgeController nudgeController)
        {
            _nudgeController = nudgeController;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            return _nudgeController.NudgeAsync(token);
        }
    }
}
