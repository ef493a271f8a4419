/*
 * Sources of a welcome-bonus collection, numbered 0 to 4 in declaration order, with None as 0.
 */
namespace Slots.Common.Events
{
    public enum WelcomeBonusCollectSource
    {
        None, Error, Messaging, Preloader, Manual
    }
}
