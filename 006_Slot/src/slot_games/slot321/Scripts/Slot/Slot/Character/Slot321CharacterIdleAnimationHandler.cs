/*
 * Periodically prompts the character's idle animation. Initialize starts a one-shot GameTimer with
 * an interval from RandomUtils.Next between 10000 and 30000. Each time it elapses, the handler
 * tries the idle animation and re-arms with a new interval. The timer is created once and reused
 * through ResetTo afterwards.
 */
using TelmeRia.Slot.Components;
using Monosyne;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot321.Character
{
    public class Slot321CharacterIdleAnimationHandler : SlotComponent
    {
        private int _idleAnimationMinInterval = 10000; 
        private int _idleAnimationMaxInterval = 30000;
        
        private GameTimer _timer;
        
        private readonly Slot321CharacterController _characterController;
        
        public Slot321CharacterIdleAnimationHandler(Slot321CharacterController characterController)
        {
            _characterController = characterController;
        }

        public override void Initialize()
        {
            StartTimer();
        }

        private void StartTimer()
        {
            var interval = RandomUtils.Next(_idleAnimationMinInterval, _idleAnimationMaxInterval);
            if (_timer == null)
            {
                _timer = new GameTimer(interval, GameTimer.TimerMode.Once);
                _timer.Elapsed += OnTimerElapsed;
            }
            else
            {
                _timer.ResetTo(interval);
            }
            
            _timer.Start();
        }
        
        /// <summary>
        /// TryStartIdleAnimation acts only in the "static" state, so an elapse during another
        /// animation just waits for the next interval.
        /// </summary>
        private void OnTimerElapsed()
        {
            _characterController.TryStartIdleAnimation();
            StartTimer();
        }

        /// <summary>
        /// Expects Initialize to have run, since _timer is created only in StartTimer.
        /// Unsubscribing stops any further re-arming.
        /// </summary>
        public override void Dispose()
        {
            _timer.Stop();
            _timer.Elapsed -= OnTimerElapsed;
            base.Dispose();
        }
    }
}
