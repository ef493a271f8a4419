/*
 * Provides the fixed title and three message texts for the super bonus reminder type; the Messages
 * array is built once per instance.
 */
namespace Slots.Common.Notifications.Local
{
    public class SuperBonusNotificationInfo : ILocalNotificationInfo
    {
        public LocalMessageType MessageType => LocalMessageType.SuperReminder;
        public string Title => "Play Your Super Bonus";

        public string[] Messages { get; } =
            {
                "🎀 It's time to win BIG with your Super Bonus spin! 🎀",
                "🎁 Go into your game for surprising Super Bonus spin action! 🎁",
                "Your ✨ AMAZING ✨ Super Bonus Wheel is ready to be spun!"
            }
            ;
    }
}
