/*
 * Raw in-app message data: type, action and group as plain ints, display and timer options, media
 * URLs, plus lists of extra actions and positioned text labels.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.LobbyService.InApp
{
    public class UserMessageDataDto
    {
        /// <summary>
        /// Type, action and group are plain ints here, unlike the enum-typed MessageType and
        /// MessageAction that the in-app helpers take.
        /// </summary>
        public int type;
        public int action;
        public int group;
        public int rotation;
        public string url;
        public string adaptiveVideoUrl;
        public string actionData;
        public bool withoutCloseButton;
        public bool showTimer;
        public string finePrint;
        public string timerText;
        public string upgradeVersionText;
        public int showTime;
        public string imageUrl;
        public string pollId;
        public string background;
        public bool showGameIndication;
        public string title;
        public bool showEliteRibbon;
        public string ctaText;
        public bool loopVideo;
        public bool hideReplayIcon;
        /// <summary>
        /// Each extra action pairs its own int action code with an action data string, apart from
        /// the top-level action and actionData.
        /// </summary>
        public IList<UserMessageActionDto> actions;
        public IList<UserMessageLabelDto> labels;
    }

    public class UserMessageActionDto
    {
        public int action;
        public string actionData;
    }

    public class UserMessageLabelDto
    {
        public string text;
        public string style;
        public string align;
        /// <summary>
        /// Label position comes as a raw float array; nothing here fixes its length.
        /// </summary>
        public float[] coordinates;
    }
}
