/*
 * Turns background music play and stop requests into Play and Stop messages on the event
 * publisher. The messages carry no data; the message type alone tells listeners what to do.
 */
namespace Slots.Common.StagesBase
{
    public class BackgroundSoundEventSender : IBackgroundSound
    {
        private readonly IEventPublisher _eventPublisher;

        public BackgroundSoundEventSender(IEventPublisher eventPublisher)
        {
            _eventPublisher = eventPublisher;
        }

        public void PlayMusic()
        {
            _eventPublisher.SendMessage<BackgroundSoundEvents.Play>();
        }

        public void StopMusic()
        {
            _eventPublisher.SendMessage<BackgroundSoundEvents.Stop>();
        }
    }
}
