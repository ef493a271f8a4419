using System;
using EventStreaming;
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    /// <summary>
    /// The event sent when the player receives a toaster about the retrigger ticket event.
    /// </summary>
    public class TicketToasterImpressionSuccessEvent : ESEventBase
    {
        public string package_id;

        public string ticket_source;

        public TicketToasterImpressionSuccessEvent(
            object packageId,
            object ticketSource) : base("ticket_toaster_impression_success")
        {
            this.package_id = packageId != null ? Convert.ToString(packageId, CultureInfo.InvariantCulture) : null;
            this.ticket_source = ticketSource != null ? Convert.ToString(ticketSource, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player fails to receive a toaster about the retrigger ticket event.
    /// </summary>
    public class TicketToasterImpressionFailedEvent : ESEventBase
    {
        public string package_id;

        public string ticket_source;

        public TicketToasterImpressionFailedEvent(
            object packageId,
            object ticketSource) : base("ticket_toaster_impression_failed")
        {
            this.package_id = packageId != null ? Convert.ToString(packageId, CultureInfo.InvariantCulture) : null;
            this.ticket_source = ticketSource != null ? Convert.ToString(ticketSource, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player clicks ball eligibility.
    /// </summary>
    public class UzBallEligibilityClickEvent : ESEventBase
    {
        public string package_id;

        public string ticket_source;

        public UzBallEligibilityClickEvent(
            object packageId,
            object ticketSource) : base("uz_ball_eligibility_click")
        {
            this.package_id = packageId != null ? Convert.ToString(packageId, CultureInfo.InvariantCulture) : null;
            this.ticket_source = ticketSource != null ? Convert.ToString(ticketSource, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// Event sent when the player sees successfully the to ball page/popup.
    /// </summary>
    public class UzBallEligibilityImpressionSuccessEvent : ESEventBase
    {
        public string package_id;

        public string ticket_source;

        public UzBallEligibilityImpressionSuccessEvent(
            object packageId,
            object ticketSource) : base("uz_ball_eligibility_impression_success")
        {
            this.package_id = packageId != null ? Convert.ToString(packageId, CultureInfo.InvariantCulture) : null;
            this.ticket_source = ticketSource != null ? Convert.ToString(ticketSource, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// Event sent when the player failed to see the to ball page/popup.
    /// </summary>
    public class UzBallEligibilityImpressionFailEvent : ESEventBase
    {
        public string package_id;

        public string ticket_source;

        public UzBallEligibilityImpressionFailEvent(
            object packageId,
            object ticketSource) : base("uz_ball_eligibility_impression_fail")
        {
            this.package_id = packageId != null ? Convert.ToString(packageId, CultureInfo.InvariantCulture) : null;
            this.ticket_source = ticketSource != null ? Convert.ToString(ticketSource, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player clicks on machine via tool tip.
    /// </summary>
    public class UzToolTipClickEvent : ESEventBase
    {
        public string package_id;

        public string ticket_source;

        public UzToolTipClickEvent(
            object packageId,
            object ticketSource) : base("uz_tool_tip_click")
        {
            this.package_id = packageId != null ? Convert.ToString(packageId, CultureInfo.InvariantCulture) : null;
            this.ticket_source = ticketSource != null ? Convert.ToString(ticketSource, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player sees successfully tool tips for machine.
    /// </summary>
    public class UzToolTipImpressionSuccessEvent : ESEventBase
    {
        public string package_id;

        public string ticket_source;

        public UzToolTipImpressionSuccessEvent(
            object packageId,
            object ticketSource) : base("uz_tool_tip_impression_success")
        {
            this.package_id = packageId != null ? Convert.ToString(packageId, CultureInfo.InvariantCulture) : null;
            this.ticket_source = ticketSource != null ? Convert.ToString(ticketSource, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player fails to see tool tips for machine.
    /// </summary>
    public class UzToolTipImpressionFailEvent : ESEventBase
    {
        public string package_id;

        public string ticket_source;

        public UzToolTipImpressionFailEvent(
            object packageId,
            object ticketSource) : base("uz_tool_tip_impression_fail")
        {
            this.package_id = packageId != null ? Convert.ToString(packageId, CultureInfo.InvariantCulture) : null;
            this.ticket_source = ticketSource != null ? Convert.ToString(ticketSource, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// Event sent when the player sees successfully the ball auto popup.
    /// </summary>
    public class UzBallEligibilityAutoOpenImpressionSuccessEvent : ESEventBase
    {
        public string package_id;

        public string ticket_source;

        public UzBallEligibilityAutoOpenImpressionSuccessEvent(
            object packageId,
            object ticketSource) : base("uz_ball_eligibility_auto_open_impression_success")
        {
            this.package_id = packageId != null ? Convert.ToString(packageId, CultureInfo.InvariantCulture) : null;
            this.ticket_source = ticketSource != null ? Convert.ToString(ticketSource, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// Event sent when the player failed to see ball auto open popup.
    /// </summary>
    public class UzBallEligibilityAutoOpenImpressionFailEvent : ESEventBase
    {
        public string package_id;

        public string ticket_source;

        public UzBallEligibilityAutoOpenImpressionFailEvent(
            object packageId,
            object ticketSource) : base("uz_ball_eligibility_auto_open_impression_fail")
        {
            this.package_id = packageId != null ? Convert.ToString(packageId, CultureInfo.InvariantCulture) : null;
            this.ticket_source = ticketSource != null ? Convert.ToString(ticketSource, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player successfully sees the collect ellipse button make.
    /// </summary>
    public class UzOpenImpressionSuccessEvent : ESEventBase
    {
        public string win_dialog;

        public UzOpenImpressionSuccessEvent(
            object winDialog) : base("uz_open_impression_success")
        {
            this.win_dialog = winDialog != null ? Convert.ToString(winDialog, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player sees the win dialog (after the ticket and the nudge).
    /// </summary>
    public class UzWinDialogImpressionSuccessEvent : ESEventBase
    {
        public string win_dialog;

        public UzWinDialogImpressionSuccessEvent(
            object winDialog) : base("uz_win_dialog_impression_success")
        {
            this.win_dialog = winDialog != null ? Convert.ToString(winDialog, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player failed to see the win dialog or block by any system.
    /// </summary>
    public class UzWinDialogImpressionFailEvent : ESEventBase
    {
        public string win_dialog;

        public UzWinDialogImpressionFailEvent(
            object winDialog) : base("uz_win_dialog_impression_fail")
        {
            this.win_dialog = winDialog != null ? Convert.ToString(winDialog, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player clicks on machine via tool tip in win dialog popup.
    /// </summary>
    public class UzMachineToolTipClicksEvent : ESEventBase
    {
        public string win_dialog;

        public UzMachineToolTipClicksEvent(
            object winDialog) : base("uz_machine_tool_tip_clicks")
        {
            this.win_dialog = winDialog != null ? Convert.ToString(winDialog, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player fails to see the collect ellipse button.
    /// </summary>
    public class UzOpenImpressionFailEvent : ESEventBase
    {
        public string message;

        public string stack_trace;

        public UzOpenImpressionFailEvent(
            object message,
            object stackTrace) : base("uz_open_impression_fail")
        {
            this.message = message != null ? Convert.ToString(message, CultureInfo.InvariantCulture) : null;
            this.stack_trace = stackTrace != null ? Convert.ToString(stackTrace, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the player clicks next.
    /// </summary>
    public class UzTicketTutorialClickNextEvent : ESEventBase
    {
        public UzTicketTutorialClickNextEvent() : base("uz_ticket_tutorial_click_next")
        {
        }
    }

    /// <summary>
    /// The event sent when the player clicks done.
    /// </summary>
    public class UzTicketTutorialClickDoneEvent : ESEventBase
    {
        public UzTicketTutorialClickDoneEvent() : base("uz_ticket_tutorial_click_done")
        {
        }
    }

    /// <summary>
    /// The event sent when the player clicks next.
    /// </summary>
    public class UzTicketTutorialInSlotTutorialClickNextEvent : ESEventBase
    {
        public UzTicketTutorialInSlotTutorialClickNextEvent() : base("uz_ticket_tutorial_in_slot_tutorial_click_next")
        {
        }
    }

    /// <summary>
    /// The event sent when the player clicks done.
    /// </summary>
    public class UzTicketTutorialInSlotTutorialClickDoneEvent : ESEventBase
    {
        public UzTicketTutorialInSlotTutorialClickDoneEvent() : base("uz_ticket_tutorial_in_slot_tutorial_click_done")
        {
        }
    }

    /// <summary>
    /// The event sent when the player clicks next.
    /// </summary>
    public class UzTutorialClickNextEvent : ESEventBase
    {
        public UzTutorialClickNextEvent() : base("uz_tutorial_click_next")
        {
        }
    }

    /// <summary>
    /// The event sent when the player clicks done.
    /// </summary>
    public class UzTutorialClickDoneEvent : ESEventBase
    {
        public UzTutorialClickDoneEvent() : base("uz_tutorial_click_done")
        {
        }
    }
}
