using System;
using EventStreaming;
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    /// <summary>
    /// The event sent when the player clicks view all odyssey banner on the lobby.
    /// </summary>
    public class OdysseyMenuButtonClickEvent : ESEventBase
    {
        public OdysseyMenuButtonClickEvent() : base("odyssey_menu_button_click")
        {
        }
    }

    /// <summary>
    /// The event sent when the player clicks on how to play button on the main Odyssey screen in the lobby.
    /// </summary>
    public class OdysseyHowToPlayButtonClickEvent : ESEventBase
    {
        public OdysseyHowToPlayButtonClickEvent() : base("odyssey_how_to_play_button_click")
        {
        }
    }

    /// <summary>
    /// The event sent when the player clicks a tutorial page.
    /// </summary>
    public class OdysseyTutorialPageEvent : ESEventBase
    {
        public string page;

        public OdysseyTutorialPageEvent(
            object page) : base("odyssey_tutorial_page")
        {
            this.page = page != null ? Convert.ToString(page, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player clicks the upgrade button at the hot streak win dialog.
    /// </summary>
    public class OdysseyUpgradeButtonClickedEvent : ESEventBase
    {
        public string range;

        public OdysseyUpgradeButtonClickedEvent(
            object range) : base("odyssey_upgrade_button_clicked")
        {
            this.range = range != null ? Convert.ToString(range, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player clicks the upgrade button on the hot streak tickets toaster.
    /// </summary>
    public class TicketsUpgradeButtonClickedEvent : ESEventBase
    {
        public string range;

        public TicketsUpgradeButtonClickedEvent(
            object range) : base("tickets_upgrade_button_clicked")
        {
            this.range = range != null ? Convert.ToString(range, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player clicks the upgrade button on the hot streak penny collectible toaster.
    /// </summary>
    public class CollectiblesUpgradeButtonClickedEvent : ESEventBase
    {
        public string range;

        public CollectiblesUpgradeButtonClickedEvent(
            object range) : base("collectibles_upgrade_button_clicked")
        {
            this.range = range != null ? Convert.ToString(range, CultureInfo.InvariantCulture) : null;
        }
    }
}
