/*
 * Describes one local notification: its title, candidate message texts and type, plus optional
 * custom layout size and names. The string constants name keys for these values.
 */
namespace Slots.Common.Notifications.Local
{
    public class LocalNotificationMessage
    {
        public const string TitleKey = "Title";
        public const string MessageKey = "Message";
        public const string MessageTypeKey = "messagetype";
        public const string CustomMessageSizeKey = "customMessageSize";
        public const string CustomMessageContentNameKey = "customMessageContentName";
        public const string CustomMessageDynamicNameKey = "customMessageDynamicName";
        public const string CustomMessageDynamicCollapsedNameKey = "customMessageDynamicCollapsedName";

        public readonly string Title;
        public readonly string[] Messages;
        public readonly LocalMessageType MessageType;

        public readonly CustomMessageSize CustomMessageSize;
        public readonly string CustomMessageContentName;

        public readonly string CustomMessageDynamicName;
        public readonly string CustomMessageDynamicCollapsedName;
        
        /// <summary>
        /// Integer copies of the two enums, set once in the constructor by casting.
        /// </summary>
        public readonly int MessageTypeIndex;
        public readonly int CustomMessageSizeIndex;
        /// <summary>
        /// The only mutable field; LocalNotificationMessageIndexProvider writes the chosen
        /// message's one-based position here as a string.
        /// </summary>
        public string P1;

        /// <summary>
        /// True when either dynamic layout name is set; with the constructor's empty-string
        /// defaults it is false.
        /// </summary>
        public bool HasCustomDynamicMessage =>
            !string.IsNullOrEmpty(CustomMessageDynamicName) || !string.IsNullOrEmpty(CustomMessageDynamicCollapsedName);

        /// <summary>
        /// Only title, messages and type are required; the custom size defaults to Undefined and
        /// the custom names to empty strings.
        /// </summary>
        public LocalNotificationMessage(string title, string[] messages, LocalMessageType messageType,
            CustomMessageSize customMessageSize = CustomMessageSize.Undefined, string customMessageContentName = "",
            string customMessageDynamicName = "", string customMessageDynamicCollapsedName = "")
        {
            Title = title;
            Messages = messages;
            MessageType = messageType;
            MessageTypeIndex = (int) messageType;
            CustomMessageSize = customMessageSize;
            CustomMessageSizeIndex = (int) customMessageSize;
            CustomMessageContentName = customMessageContentName;
            CustomMessageDynamicName = customMessageDynamicName;
            CustomMessageDynamicCollapsedName = customMessageDynamicCollapsedName;
        }

        /// <summary>
        /// Shows only type and title, which is what ScheduledNotification's ToString embeds.
        /// </summary>
        public override string ToString()
        {
            return $"{MessageType} {Title}";
        }
    }
}
