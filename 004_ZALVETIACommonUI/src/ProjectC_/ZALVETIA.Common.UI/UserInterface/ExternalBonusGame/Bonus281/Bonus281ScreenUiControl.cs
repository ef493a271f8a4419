/*
 * Drives the prize elements of a bonus screen by sending fixed, named events to the state machine
 * on each element's node. Each public method makes exactly one `SendEvent` call on one field's
 * `StateMachine`, with no branching, no state kept here and no return value. The plain prize
 * elements (7 to 16) get "static", "win", "empty" and "anim" and their "dimmed_" twins. Each
 * reward node and its dimmed twin gets "prize_0" to "prize_5". What each event does, and which
 * event orders are valid, is decided by the nodes' state machines, so callers must sequence the
 * calls.
 */
#region

using JetBrains.Annotations;
using Monosyne.Fsm;
using Monosyne.Scene;
using Monosyne.Scene.Tools;
using Monosyne.Tools;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Scene.Resources;
using UiNode = Monosyne.Scene.UiNode;
#endregion

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus281
{
    public partial class Bonus281ScreenUiControl
    :
    global::ZALVETIA.Common.UI.UserInterface.Popups.PopupV3Layout<ExternalBonusGameScreenResult>
    ,IExternalBonusGameScreen
    {
    /// <summary>
    /// Sends "prize_5" to the `_prize_6dimmed_reward` node. Like every method below, it returns as
    /// soon as `SendEvent` returns, so any animation timing or follow-up state change comes from
    /// that node's state machine, not from this class.
    /// </summary>
    public void Prize6dimmedReward_Prize5()
    {
    // The event name is a string literal, so the compiler cannot check it against the events the
    // state machine defines; a misspelling would compile and only show up at run time. The field
    // must already hold a node, since member access on a null field throws a
    // `NullReferenceException`.
    _prize_6dimmed_reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// Starts the prize 7 group: eight methods, each sending one event to `_prize_7`. A caller
    /// chooses a state by choosing the method. Nothing here records which event was sent last, so
    /// code that needs the current look must track it itself.
    /// </summary>
    public void Prize7_Static()
    {
    _prize_7.StateMachine.SendEvent("static");
    }
    /// <summary>
    /// Affects only `_prize_7`; every other prize element stays in whatever state its own machine
    /// holds. Updating several elements therefore takes one call per element.
    /// </summary>
    public void Prize7_Win()
    {
    _prize_7.StateMachine.SendEvent("win");
    }
    public void Prize7_Empty()
    {
    _prize_7.StateMachine.SendEvent("empty");
    }
    /// <summary>
    /// Calling this twice sends "anim" twice. Whether a repeated event restarts, is ignored or
    /// fails depends on the state machine's definition, not on this method.
    /// </summary>
    public void Prize7_Anim()
    {
    _prize_7.StateMachine.SendEvent("anim");
    }
    /// <summary>
    /// The dimmed variants send separate event names instead of passing a flag to the plain ones,
    /// so the state machine needs its own entry for each. For example, `Prize7_DimmedWin` sends
    /// "dimmed_win", never "win".
    /// </summary>
    public void Prize7_DimmedStatic()
    {
    _prize_7.StateMachine.SendEvent("dimmed_static");
    }
    public void Prize7_DimmedWin()
    {
    _prize_7.StateMachine.SendEvent("dimmed_win");
    }
    public void Prize7_DimmedEmpty()
    {
    _prize_7.StateMachine.SendEvent("dimmed_empty");
    }
    public void Prize7_DimmedAnim()
    {
    _prize_7.StateMachine.SendEvent("dimmed_anim");
    }
    /// <summary>
    /// Starts the reward group for prize 7: six methods sending "prize_0" to "prize_5" to
    /// `_prize_7reward`. The trailing digit of the method name is the digit in the event, so
    /// `Prize7reward_Prize3` sends "prize_3". No method takes an index, so a value chosen at run
    /// time needs a branch over these six calls in the caller.
    /// </summary>
    public void Prize7reward_Prize0()
    {
    _prize_7reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize7reward_Prize1()
    {
    _prize_7reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize7reward_Prize2()
    {
    _prize_7reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize7reward_Prize3()
    {
    _prize_7reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize7reward_Prize4()
    {
    _prize_7reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize7reward_Prize5()
    {
    _prize_7reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// Starts the dimmed reward group for prize 7. It sends the same six "prize_N" names, but to
    /// the separate field `_prize_7dimmed_reward`. Because the event names match the reward
    /// group's, only the method called decides which node receives them.
    /// </summary>
    public void Prize7dimmedReward_Prize0()
    {
    _prize_7dimmed_reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize7dimmedReward_Prize1()
    {
    _prize_7dimmed_reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize7dimmedReward_Prize2()
    {
    _prize_7dimmed_reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize7dimmedReward_Prize3()
    {
    _prize_7dimmed_reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize7dimmedReward_Prize4()
    {
    _prize_7dimmed_reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize7dimmedReward_Prize5()
    {
    _prize_7dimmed_reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// The prize 8 group has the same eight events as prize 7, aimed at `_prize_8`. Each method
    /// hard-codes its own literal, so changing an event name for one element leaves every other
    /// element's methods untouched.
    /// </summary>
    public void Prize8_Static()
    {
    _prize_8.StateMachine.SendEvent("static");
    }
    public void Prize8_Win()
    {
    _prize_8.StateMachine.SendEvent("win");
    }
    public void Prize8_Empty()
    {
    _prize_8.StateMachine.SendEvent("empty");
    }
    public void Prize8_Anim()
    {
    _prize_8.StateMachine.SendEvent("anim");
    }
    public void Prize8_DimmedStatic()
    {
    _prize_8.StateMachine.SendEvent("dimmed_static");
    }
    public void Prize8_DimmedWin()
    {
    _prize_8.StateMachine.SendEvent("dimmed_win");
    }
    public void Prize8_DimmedEmpty()
    {
    _prize_8.StateMachine.SendEvent("dimmed_empty");
    }
    public void Prize8_DimmedAnim()
    {
    _prize_8.StateMachine.SendEvent("dimmed_anim");
    }
    /// <summary>
    /// The six reward methods for prize 8 target `_prize_8reward`. Note the field naming as it
    /// stands: an underscore before the element number but none before "reward", unlike
    /// `_prize_8dimmed_reward`.
    /// </summary>
    public void Prize8reward_Prize0()
    {
    _prize_8reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize8reward_Prize1()
    {
    _prize_8reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize8reward_Prize2()
    {
    _prize_8reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize8reward_Prize3()
    {
    _prize_8reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize8reward_Prize4()
    {
    _prize_8reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize8reward_Prize5()
    {
    _prize_8reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// Dimmed reward methods for prize 8. "prize_5" is the highest event sent to any reward node
    /// here, so a reward state above five has no method in this class.
    /// </summary>
    public void Prize8dimmedReward_Prize0()
    {
    _prize_8dimmed_reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize8dimmedReward_Prize1()
    {
    _prize_8dimmed_reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize8dimmedReward_Prize2()
    {
    _prize_8dimmed_reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize8dimmedReward_Prize3()
    {
    _prize_8dimmed_reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize8dimmedReward_Prize4()
    {
    _prize_8dimmed_reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize8dimmedReward_Prize5()
    {
    _prize_8dimmed_reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// The prize 9 group uses the same eight event names on `_prize_9`. Across elements 7 to 15 the
    /// layout is fixed: eight plain-node methods, six reward methods and six dimmed reward methods,
    /// twenty per element.
    /// </summary>
    public void Prize9_Static()
    {
    _prize_9.StateMachine.SendEvent("static");
    }
    public void Prize9_Win()
    {
    _prize_9.StateMachine.SendEvent("win");
    }
    public void Prize9_Empty()
    {
    _prize_9.StateMachine.SendEvent("empty");
    }
    public void Prize9_Anim()
    {
    _prize_9.StateMachine.SendEvent("anim");
    }
    public void Prize9_DimmedStatic()
    {
    _prize_9.StateMachine.SendEvent("dimmed_static");
    }
    public void Prize9_DimmedWin()
    {
    _prize_9.StateMachine.SendEvent("dimmed_win");
    }
    public void Prize9_DimmedEmpty()
    {
    _prize_9.StateMachine.SendEvent("dimmed_empty");
    }
    public void Prize9_DimmedAnim()
    {
    _prize_9.StateMachine.SendEvent("dimmed_anim");
    }
    /// <summary>
    /// Reward methods for prize 9. Worked trace: `Prize9reward_Prize4` reads `_prize_9reward`,
    /// takes its `StateMachine` and sends "prize_4". The other two nodes of element 9 receive
    /// nothing.
    /// </summary>
    public void Prize9reward_Prize0()
    {
    _prize_9reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize9reward_Prize1()
    {
    _prize_9reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize9reward_Prize2()
    {
    _prize_9reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize9reward_Prize3()
    {
    _prize_9reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize9reward_Prize4()
    {
    _prize_9reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize9reward_Prize5()
    {
    _prize_9reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// Dimmed reward methods for prize 9, targeting `_prize_9dimmed_reward`. Sending here does not
    /// change `_prize_9reward`; if both nodes must agree, the caller sends to both.
    /// </summary>
    public void Prize9dimmedReward_Prize0()
    {
    _prize_9dimmed_reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize9dimmedReward_Prize1()
    {
    _prize_9dimmed_reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize9dimmedReward_Prize2()
    {
    _prize_9dimmed_reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize9dimmedReward_Prize3()
    {
    _prize_9dimmed_reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize9dimmedReward_Prize4()
    {
    _prize_9dimmed_reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize9dimmedReward_Prize5()
    {
    _prize_9dimmed_reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// The prize 10 group targets `_prize_10`. A caller that wants element 10 on "dimmed_static"
    /// and its dimmed reward on "prize_2" makes two separate calls, `Prize10_DimmedStatic` and
    /// `Prize10dimmedReward_Prize2`. This class never combines them.
    /// </summary>
    public void Prize10_Static()
    {
    _prize_10.StateMachine.SendEvent("static");
    }
    public void Prize10_Win()
    {
    _prize_10.StateMachine.SendEvent("win");
    }
    /// <summary>
    /// "empty" is a distinct event from "dimmed_empty"; which one a caller sends selects the state
    /// machine entry, and neither implies the other.
    /// </summary>
    public void Prize10_Empty()
    {
    _prize_10.StateMachine.SendEvent("empty");
    }
    public void Prize10_Anim()
    {
    _prize_10.StateMachine.SendEvent("anim");
    }
    public void Prize10_DimmedStatic()
    {
    _prize_10.StateMachine.SendEvent("dimmed_static");
    }
    public void Prize10_DimmedWin()
    {
    _prize_10.StateMachine.SendEvent("dimmed_win");
    }
    public void Prize10_DimmedEmpty()
    {
    _prize_10.StateMachine.SendEvent("dimmed_empty");
    }
    public void Prize10_DimmedAnim()
    {
    _prize_10.StateMachine.SendEvent("dimmed_anim");
    }
    /// <summary>
    /// Reward methods for prize 10 on `_prize_10reward`. The two-digit element number only changes
    /// which field is used; the event names stay "prize_0" to "prize_5".
    /// </summary>
    public void Prize10reward_Prize0()
    {
    _prize_10reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize10reward_Prize1()
    {
    _prize_10reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize10reward_Prize2()
    {
    _prize_10reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize10reward_Prize3()
    {
    _prize_10reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize10reward_Prize4()
    {
    _prize_10reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize10reward_Prize5()
    {
    _prize_10reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// Dimmed reward methods for prize 10. Every method has a fixed target, so swapping the node
    /// held by `_prize_10dimmed_reward` changes which scene element all six of them drive.
    /// </summary>
    public void Prize10dimmedReward_Prize0()
    {
    _prize_10dimmed_reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize10dimmedReward_Prize1()
    {
    _prize_10dimmed_reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize10dimmedReward_Prize2()
    {
    _prize_10dimmed_reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize10dimmedReward_Prize3()
    {
    _prize_10dimmed_reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize10dimmedReward_Prize4()
    {
    _prize_10dimmed_reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize10dimmedReward_Prize5()
    {
    _prize_10dimmed_reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// The prize 11 group sends the eight plain and dimmed events to `_prize_11`. None of these
    /// methods checks the current state first, so a transition the machine does not allow is left
    /// to the machine to handle.
    /// </summary>
    public void Prize11_Static()
    {
    _prize_11.StateMachine.SendEvent("static");
    }
    public void Prize11_Win()
    {
    _prize_11.StateMachine.SendEvent("win");
    }
    public void Prize11_Empty()
    {
    _prize_11.StateMachine.SendEvent("empty");
    }
    public void Prize11_Anim()
    {
    _prize_11.StateMachine.SendEvent("anim");
    }
    public void Prize11_DimmedStatic()
    {
    _prize_11.StateMachine.SendEvent("dimmed_static");
    }
    public void Prize11_DimmedWin()
    {
    _prize_11.StateMachine.SendEvent("dimmed_win");
    }
    public void Prize11_DimmedEmpty()
    {
    _prize_11.StateMachine.SendEvent("dimmed_empty");
    }
    public void Prize11_DimmedAnim()
    {
    _prize_11.StateMachine.SendEvent("dimmed_anim");
    }
    /// <summary>
    /// Reward methods for prize 11 on `_prize_11reward`. A trace for the lowest index:
    /// `Prize11reward_Prize0` sends "prize_0".
    /// </summary>
    public void Prize11reward_Prize0()
    {
    _prize_11reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize11reward_Prize1()
    {
    _prize_11reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize11reward_Prize2()
    {
    _prize_11reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize11reward_Prize3()
    {
    _prize_11reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize11reward_Prize4()
    {
    _prize_11reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize11reward_Prize5()
    {
    _prize_11reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// Dimmed reward methods for prize 11 on `_prize_11dimmed_reward`. The names follow the
    /// `PrizeNdimmedReward_PrizeK` pattern, with N the element and K the event digit.
    /// </summary>
    public void Prize11dimmedReward_Prize0()
    {
    _prize_11dimmed_reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize11dimmedReward_Prize1()
    {
    _prize_11dimmed_reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize11dimmedReward_Prize2()
    {
    _prize_11dimmed_reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize11dimmedReward_Prize3()
    {
    _prize_11dimmed_reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize11dimmedReward_Prize4()
    {
    _prize_11dimmed_reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize11dimmedReward_Prize5()
    {
    _prize_11dimmed_reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// The prize 12 group targets `_prize_12` with the same eight events. Any rename of an event in
    /// the state machine data must be repeated in each element's method, because nothing here
    /// shares the literal.
    /// </summary>
    public void Prize12_Static()
    {
    _prize_12.StateMachine.SendEvent("static");
    }
    public void Prize12_Win()
    {
    _prize_12.StateMachine.SendEvent("win");
    }
    public void Prize12_Empty()
    {
    _prize_12.StateMachine.SendEvent("empty");
    }
    public void Prize12_Anim()
    {
    _prize_12.StateMachine.SendEvent("anim");
    }
    public void Prize12_DimmedStatic()
    {
    _prize_12.StateMachine.SendEvent("dimmed_static");
    }
    public void Prize12_DimmedWin()
    {
    _prize_12.StateMachine.SendEvent("dimmed_win");
    }
    public void Prize12_DimmedEmpty()
    {
    _prize_12.StateMachine.SendEvent("dimmed_empty");
    }
    public void Prize12_DimmedAnim()
    {
    _prize_12.StateMachine.SendEvent("dimmed_anim");
    }
    /// <summary>
    /// Reward methods for prize 12. Each method is independent, so the order of calls matters only
    /// through the state machine's own transitions.
    /// </summary>
    public void Prize12reward_Prize0()
    {
    _prize_12reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize12reward_Prize1()
    {
    _prize_12reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize12reward_Prize2()
    {
    _prize_12reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize12reward_Prize3()
    {
    _prize_12reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize12reward_Prize4()
    {
    _prize_12reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize12reward_Prize5()
    {
    _prize_12reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// Dimmed reward methods for prize 12, all sending to `_prize_12dimmed_reward`.
    /// </summary>
    public void Prize12dimmedReward_Prize0()
    {
    _prize_12dimmed_reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize12dimmedReward_Prize1()
    {
    _prize_12dimmed_reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize12dimmedReward_Prize2()
    {
    _prize_12dimmed_reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize12dimmedReward_Prize3()
    {
    _prize_12dimmed_reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize12dimmedReward_Prize4()
    {
    _prize_12dimmed_reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize12dimmedReward_Prize5()
    {
    _prize_12dimmed_reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// The prize 13 group targets `_prize_13`. The member access on `_prize_13` happens on every
    /// call, so the node must stay assigned for as long as these methods may run.
    /// </summary>
    public void Prize13_Static()
    {
    _prize_13.StateMachine.SendEvent("static");
    }
    public void Prize13_Win()
    {
    _prize_13.StateMachine.SendEvent("win");
    }
    public void Prize13_Empty()
    {
    _prize_13.StateMachine.SendEvent("empty");
    }
    public void Prize13_Anim()
    {
    _prize_13.StateMachine.SendEvent("anim");
    }
    public void Prize13_DimmedStatic()
    {
    _prize_13.StateMachine.SendEvent("dimmed_static");
    }
    public void Prize13_DimmedWin()
    {
    _prize_13.StateMachine.SendEvent("dimmed_win");
    }
    public void Prize13_DimmedEmpty()
    {
    _prize_13.StateMachine.SendEvent("dimmed_empty");
    }
    public void Prize13_DimmedAnim()
    {
    _prize_13.StateMachine.SendEvent("dimmed_anim");
    }
    /// <summary>
    /// Reward methods for prize 13. Worked example: `Prize13reward_Prize5` sends "prize_5" to
    /// `_prize_13reward` and leaves `_prize_13` and `_prize_13dimmed_reward` as they were.
    /// </summary>
    public void Prize13reward_Prize0()
    {
    _prize_13reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize13reward_Prize1()
    {
    _prize_13reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize13reward_Prize2()
    {
    _prize_13reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize13reward_Prize3()
    {
    _prize_13reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize13reward_Prize4()
    {
    _prize_13reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize13reward_Prize5()
    {
    _prize_13reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// Dimmed reward methods for prize 13 on `_prize_13dimmed_reward`.
    /// </summary>
    public void Prize13dimmedReward_Prize0()
    {
    _prize_13dimmed_reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize13dimmedReward_Prize1()
    {
    _prize_13dimmed_reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize13dimmedReward_Prize2()
    {
    _prize_13dimmed_reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize13dimmedReward_Prize3()
    {
    _prize_13dimmed_reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize13dimmedReward_Prize4()
    {
    _prize_13dimmed_reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize13dimmedReward_Prize5()
    {
    _prize_13dimmed_reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// The prize 14 group targets `_prize_14` with the eight plain and dimmed events.
    /// </summary>
    public void Prize14_Static()
    {
    _prize_14.StateMachine.SendEvent("static");
    }
    public void Prize14_Win()
    {
    _prize_14.StateMachine.SendEvent("win");
    }
    public void Prize14_Empty()
    {
    _prize_14.StateMachine.SendEvent("empty");
    }
    public void Prize14_Anim()
    {
    _prize_14.StateMachine.SendEvent("anim");
    }
    public void Prize14_DimmedStatic()
    {
    _prize_14.StateMachine.SendEvent("dimmed_static");
    }
    public void Prize14_DimmedWin()
    {
    _prize_14.StateMachine.SendEvent("dimmed_win");
    }
    public void Prize14_DimmedEmpty()
    {
    _prize_14.StateMachine.SendEvent("dimmed_empty");
    }
    public void Prize14_DimmedAnim()
    {
    _prize_14.StateMachine.SendEvent("dimmed_anim");
    }
    /// <summary>
    /// Reward methods for prize 14 on `_prize_14reward`. Six methods map one to one to the digits 0
    /// through 5.
    /// </summary>
    public void Prize14reward_Prize0()
    {
    _prize_14reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize14reward_Prize1()
    {
    _prize_14reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize14reward_Prize2()
    {
    _prize_14reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize14reward_Prize3()
    {
    _prize_14reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize14reward_Prize4()
    {
    _prize_14reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize14reward_Prize5()
    {
    _prize_14reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// Dimmed reward methods for prize 14 on `_prize_14dimmed_reward`.
    /// </summary>
    public void Prize14dimmedReward_Prize0()
    {
    _prize_14dimmed_reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize14dimmedReward_Prize1()
    {
    _prize_14dimmed_reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize14dimmedReward_Prize2()
    {
    _prize_14dimmed_reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize14dimmedReward_Prize3()
    {
    _prize_14dimmed_reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize14dimmedReward_Prize4()
    {
    _prize_14dimmed_reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize14dimmedReward_Prize5()
    {
    _prize_14dimmed_reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// The prize 15 group targets `_prize_15`. It is the last element here that has all twenty
    /// methods.
    /// </summary>
    public void Prize15_Static()
    {
    _prize_15.StateMachine.SendEvent("static");
    }
    public void Prize15_Win()
    {
    _prize_15.StateMachine.SendEvent("win");
    }
    public void Prize15_Empty()
    {
    _prize_15.StateMachine.SendEvent("empty");
    }
    public void Prize15_Anim()
    {
    _prize_15.StateMachine.SendEvent("anim");
    }
    public void Prize15_DimmedStatic()
    {
    _prize_15.StateMachine.SendEvent("dimmed_static");
    }
    public void Prize15_DimmedWin()
    {
    _prize_15.StateMachine.SendEvent("dimmed_win");
    }
    public void Prize15_DimmedEmpty()
    {
    _prize_15.StateMachine.SendEvent("dimmed_empty");
    }
    public void Prize15_DimmedAnim()
    {
    _prize_15.StateMachine.SendEvent("dimmed_anim");
    }
    /// <summary>
    /// Reward methods for prize 15. For example, `Prize15reward_Prize1` sends "prize_1" to
    /// `_prize_15reward`.
    /// </summary>
    public void Prize15reward_Prize0()
    {
    _prize_15reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize15reward_Prize1()
    {
    _prize_15reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize15reward_Prize2()
    {
    _prize_15reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize15reward_Prize3()
    {
    _prize_15reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize15reward_Prize4()
    {
    _prize_15reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize15reward_Prize5()
    {
    _prize_15reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// Dimmed reward methods for prize 15 on `_prize_15dimmed_reward`.
    /// </summary>
    public void Prize15dimmedReward_Prize0()
    {
    _prize_15dimmed_reward.StateMachine.SendEvent("prize_0");
    }
    public void Prize15dimmedReward_Prize1()
    {
    _prize_15dimmed_reward.StateMachine.SendEvent("prize_1");
    }
    public void Prize15dimmedReward_Prize2()
    {
    _prize_15dimmed_reward.StateMachine.SendEvent("prize_2");
    }
    public void Prize15dimmedReward_Prize3()
    {
    _prize_15dimmed_reward.StateMachine.SendEvent("prize_3");
    }
    public void Prize15dimmedReward_Prize4()
    {
    _prize_15dimmed_reward.StateMachine.SendEvent("prize_4");
    }
    public void Prize15dimmedReward_Prize5()
    {
    _prize_15dimmed_reward.StateMachine.SendEvent("prize_5");
    }
    /// <summary>
    /// The prize 16 group targets `_prize_16`. Only six events are sent to it here: "static",
    /// "win", "empty", "anim", "dimmed_static" and "dimmed_win". No reward methods for element 16
    /// appear among them.
    /// </summary>
    public void Prize16_Static()
    {
    _prize_16.StateMachine.SendEvent("static");
    }
    public void Prize16_Win()
    {
    _prize_16.StateMachine.SendEvent("win");
    }
    public void Prize16_Empty()
    {
    _prize_16.StateMachine.SendEvent("empty");
    }
    public void Prize16_Anim()
    {
    _prize_16.StateMachine.SendEvent("anim");
    }
    public void Prize16_DimmedStatic()
    {
    _prize_16.StateMachine.SendEvent("dimmed_static");
    }
    /// <summary>
    /// Sends "dimmed_win" to `_prize_16`. As with the other dimmed methods, it selects a separate
    /// state machine entry from `Prize16_Win`.
    /// </summary>
    public void Prize16_DimmedWin()
    {
    _prize_16.StateMachine.SendEvent("dimmed_win");
    }
    }}
