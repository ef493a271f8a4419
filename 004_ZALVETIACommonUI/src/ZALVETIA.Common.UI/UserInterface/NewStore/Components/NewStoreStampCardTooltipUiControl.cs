/*
 * Drives a tooltip for a stamp card whose pieces are each a node with its own state machine,
 * looked up by id under the root stampSM node. Callers choose a card size, apparently 3 to 6 going
 * by the event names, and that size is put into event names such as "intro4" or "bg5" to pick the
 * layout. The stamp, prize and buy-now panels each have intro and outro events, sent through
 * Post...Async calls that return a Task. The caller fills the stamps, quantities, prize amount,
 * timer and background images, and the Reset methods return the stamps, texts and panels to their
 * empty state. Clicks on the tooltip area and on the three info buttons are raised as two C#
 * events.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Fsm;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.NewStore.Components
{
    /// <summary>
    /// The attribute ties the control to the scene resource path it names; every id looked up in
    /// InitializeComponents must exist under that scene's root node.
    /// </summary>
    [SceneResource("NewStore/MainScene/stampTooltip.object")]
    public class NewStoreStampCardTooltipUiControl : UiControl
    {
        /// <summary>
        /// Event names for the node state machines. The methods below send the same strings as
        /// literals instead of using these constants, so renaming an event in the scene means
        /// changing both places.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
            public const string Bg3 = "bg3";
            public const string Bg4 = "bg4";
            public const string Bg5 = "bg5";
            public const string Bg6 = "bg6";
            public const string Custom = "custom";
            public const string Empty = "empty";
            public const string Intro3 = "intro3";
            public const string Intro4 = "intro4";
            public const string Intro5 = "intro5";
            public const string Intro6 = "intro6";
            public const string Outro3 = "outro3";
            public const string Outro4 = "outro4";
            public const string Outro5 = "outro5";
            public const string Outro6 = "outro6";
            public const string Unstamp = "unstamp";
            public const string Stamp = "stamp";
            public const string Clear = "clear";
            public const string PrizeOpen3 = "prizeOpen3";
            public const string PrizeOpen4 = "prizeOpen4";
            public const string PrizeOpen5 = "prizeOpen5";
            public const string PrizeOpen6 = "prizeOpen6";
            public const string PrizeClose3 = "prizeClose3";
            public const string PrizeClose4 = "prizeClose4";
            public const string PrizeClose5 = "prizeClose5";
            public const string PrizeClose6 = "prizeClose6";
            public const string BuyIntro3 = "buyIntro3";
            public const string BuyIntro4 = "buyIntro4";
            public const string BuyIntro5 = "buyIntro5";
            public const string BuyIntro6 = "buyIntro6";
            public const string BuyOutro3 = "buyOutro3";
            public const string BuyOutro4 = "buyOutro4";
            public const string BuyOutro5 = "buyOutro5";
            public const string BuyOutro6 = "buyOutro6";
            public const string TimerOff = "timerOff";
            public const string Timer = "timer";
            public const string TimerDay = "timerDay";
        }

        /// <summary>
        /// Index i holds the action that stamps slot i+1, so SetStamps can fill slots in order from
        /// the first; it is built in SaveUiStates during OnInitialize.
        /// </summary>
        private List<Action> _stampUiStates;
        /// <summary>
        /// The six per-slot amount texts in slot order, so index i of the list given to
        /// SetStampQuantities goes to slot i+1.
        /// </summary>
        private List<BitmapTextNode> _quantityFields;

        // MAIN NODE
        protected ControlNode    _stampSM;

        // CONTROL NODES
        protected ButtonNode     _toolTipBtn;
        /// <summary>
        /// The second of two parallel background state machines; SetTooltipBackGroundSize and
        /// SetBackGroundImage always change both of them together.
        /// </summary>
        protected ControlNode    _backgroundSmSecond;
        protected ControlNode    _backgroundSm;
        protected ControlNode    _stampStates;
        protected ControlNode    _prizeStates;
        protected ControlNode    _buyNowStates;
        protected ControlNode    _stampTimerSM;
        protected ControlNode    _toolTipBgSecond3;
        protected ControlNode    _toolTipBgSecond4;
        protected ControlNode    _toolTipBgSecond5;
        protected ControlNode    _toolTipBgSecond6;
        protected ControlNode    _toolTipBg3;
        protected ControlNode    _toolTipBg4;
        protected ControlNode    _toolTipBg5;
        protected ControlNode    _toolTipBg6;
        protected ControlNode    _stamp1;
        protected ControlNode    _stamp2;
        protected ControlNode    _stamp3;
        protected ControlNode    _stamp4;
        protected ControlNode    _stamp5;
        protected ControlNode    _stamp6;

        // TEXT NODES
        protected BitmapTextNode _stampPrizeAmount;
        protected BitmapTextNode _hourStamp;
        protected BitmapTextNode _timerDayStamp;
        protected BitmapTextNode _minStamp;
        protected BitmapTextNode _secStamp;
        protected BitmapTextNode _stampAmount1;
        protected BitmapTextNode _stampAmount2;
        protected BitmapTextNode _stampAmount3;
        protected BitmapTextNode _stampAmount4;
        protected BitmapTextNode _stampAmount5;
        protected BitmapTextNode _stampAmount6;

        // WIDGET NODES
        protected ButtonNode     _stampStatesiBtn;
        protected ButtonNode     _prizeStatesiBtn;
        protected ButtonNode     _buyNowStatesiBtn;

        // HOLDER NODES
        protected ContainerNode  _toolTipBgHolderSecond3;
        protected ContainerNode  _toolTipBgHolderSecond4;
        protected ContainerNode  _toolTipBgHolderSecond5;
        protected ContainerNode  _toolTipBgHolderSecond6;
        protected ContainerNode  _toolTipBgHolder3;
        protected ContainerNode  _toolTipBgHolder4;
        protected ContainerNode  _toolTipBgHolder5;
        protected ContainerNode  _toolTipBgHolder6;

        /// <summary>
        /// Raised by the large tooltip button that covers the card area, not by the info buttons.
        /// </summary>
        public event Action OnAnywhereClicked;
        /// <summary>
        /// Shared by all three info buttons, so a subscriber cannot tell whether the stamp, prize
        /// or buy-now panel was clicked.
        /// </summary>
        public event Action InfoButtonClicked;

        /// <summary>
        /// Writes the amount into the prize panel text, formatted by the ToCommaSeparatedString
        /// extension; ResetStampQuantities clears it again.
        /// </summary>
        public void SetEstimatedAmount(double rewardAmount)
        {
            _stampPrizeAmount.TextRenderer.Text = rewardAmount.ToCommaSeparatedString();
        }

        /// <summary>
        /// Builds the event name from the size, so size 4 posts "intro4" to the stamp panel. A size
        /// with no matching event in the scene, such as 7, just sends an unknown name. The returned
        /// Task can be awaited with the token.
        /// </summary>
        public Task GetShowStampStateAsync(int size, CancellationToken token)
        {
            return _stampStates.PostStateMachineEventAsync($"intro{size}", token);
        }

        /// <summary>
        /// Same pattern for the prize panel: size 3 posts "prizeOpen3".
        /// </summary>
        public Task GetShowPrizeStateAsync(int size, CancellationToken token)
        {
            return _prizeStates.PostStateMachineEventAsync($"prizeOpen{size}", token);
        }

        /// <summary>
        /// Same pattern for the buy-now panel: size 6 posts "buyIntro6".
        /// </summary>
        public Task GetShowBuyNowStateAsync(int size, CancellationToken token)
        {
            return _buyNowStates.PostStateMachineEventAsync($"buyIntro{size}", token);
        }

        /// <summary>
        /// Outro for the stamp panel, the counterpart of GetShowStampStateAsync; pass the same size
        /// that was used to show it, so 5 posts "outro5".
        /// </summary>
        public Task GetHideStampStateAsync(int size, CancellationToken token)
        {
            return _stampStates.PostStateMachineEventAsync($"outro{size}", token);
        }

        /// <summary>
        /// Counterpart of GetShowPrizeStateAsync: size 3 posts "prizeClose3".
        /// </summary>
        public Task GetHidePrizeStateAsync(int size, CancellationToken token)
        {
            return _prizeStates.PostStateMachineEventAsync($"prizeClose{size}", token);
        }

        /// <summary>
        /// Counterpart of GetShowBuyNowStateAsync: size 4 posts "buyOutro4".
        /// </summary>
        public Task GetHideBuyNowStateAsync(int size, CancellationToken token)
        {
            return _buyNowStates.PostStateMachineEventAsync($"buyOutro{size}", token);
        }

        /// <summary>
        /// Shows the whole tooltip by posting "show" to the root stampSM node, which holds every
        /// panel.
        /// </summary>
        public Task ShowTooltipAsync(CancellationToken token)
        {
            return _stampSM.PostStateMachineEventAsync("show", token);
        }

        /// <summary>
        /// Posts "hide" to the root; the panel states are left as they are, so ResetTooltipStates
        /// is needed to clear them.
        /// </summary>
        public Task HideTooltipAsync(CancellationToken token)
        {
            return _stampSM.PostStateMachineEventAsync("hide", token);
        }

        /// <summary>
        /// The null-conditional returns null when bgObject is null; FindById can also return null
        /// when no holder has that id.
        /// </summary>
        private ContainerNode GetBackgroundHolder(ControlNode bgObject, string holderName)
        {
            return bgObject?.FindById<ContainerNode>(holderName);
        }

        public NewStoreStampCardTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Relies on InitializeComponents having filled the node fields first. Otherwise the
        /// handlers cannot attach, and the quantity list would hold null entries that
        /// ResetStampQuantities then dereferences.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _toolTipBtn.Clicked += () => OnAnywhereClicked?.Invoke();
            _stampStatesiBtn.Clicked += () => InfoButtonClicked?.Invoke();
            _prizeStatesiBtn.Clicked += () => InfoButtonClicked?.Invoke();
            _buyNowStatesiBtn.Clicked += () => InfoButtonClicked?.Invoke();
            // The two lists must be built before ResetStampQuantities runs, because it walks
            // _quantityFields.
            SaveUiStates();
            SaveQuantityFields();
            ResetStampQuantities();
        }

        private void SaveQuantityFields()
        {
            _quantityFields = new List<BitmapTextNode>
            {
                _stampAmount1,
                _stampAmount2,
                _stampAmount3,
                _stampAmount4,
                _stampAmount5,
                _stampAmount6
            };
        }

        /// <summary>
        /// Stores method groups as delegates, so each call from SetStamps sends "stamp" to
        /// whichever node is in the matching field at that time.
        /// </summary>
        private void SaveUiStates()
        {
            _stampUiStates = new List<Action>
            {
                Stamp1_Stamp,
                Stamp2_Stamp,
                Stamp3_Stamp,
                Stamp4_Stamp,
                Stamp5_Stamp,
                Stamp6_Stamp
            };
        }

        /// <summary>
        /// Sets both background layers to the same size, so size 5 sends "bg5" to each. The scene
        /// defines bg3 to bg6.
        /// </summary>
        public void SetTooltipBackGroundSize(int size)
        {
            _backgroundSm.PostStateMachineEvent($"bg{size}");
            _backgroundSmSecond.PostStateMachineEvent($"bg{size}");
        }

        /// <summary>
        /// Chooses the day view when at least one whole day remains and the clock view otherwise,
        /// and switches the timer state machine before writing the text.
        /// </summary>
        public void UpdateCardTimer(TimeSpan remainingTime)
        {
            // TimeSpan.Days is the whole-day part only, so 1 day 23 hours gives 1.
            var days = remainingTime.Days;

            if (days >= 1)
            {
                StampTimerSM_TimerDay();
                // Singular only when days is exactly 1: 1 gives "1 day" and 3 gives "3 days"; 47
                // hours also shows "1 day" because the part-day is dropped.
                _timerDayStamp.TextRenderer.Text = $"{days} day{(days > 1 ? "s" : "")}";
            }
            else
            {
                // Reached when under 24 hours remain. In the hh, mm and ss custom TimeSpan formats
                // each part is two digits, so 5:07:09 writes "05", "07" and "09". hh is the hour
                // part only, which is why the day case has to be handled first.
                StampTimerSM_Timer();
                _hourStamp.TextRenderer.Text = $"{remainingTime:hh}";
                _minStamp.TextRenderer.Text = $"{remainingTime:mm}";
                _secStamp.TextRenderer.Text = $"{remainingTime:ss}";
            }
        }

        /// <summary>
        /// Stamps slots 1 to collected in order; 3 stamps slots 1, 2 and 3. Zero or a negative
        /// count does nothing, and more than six goes past the end of the list and throws. Slots
        /// that were already stamped are not cleared, so call ResetStampsUi first when the count
        /// can go down.
        /// </summary>
        public void SetStamps(int collected)
        {
            for (var i = 0; i < collected; i++)
                _stampUiStates[i]();
        }

        /// <summary>
        /// Fills the amount text of each slot from the matching list entry, formatted with
        /// ToShortNotation("0.#").
        /// </summary>
        public void SetStampQuantities(IList<double> quantities)
        {
            // Returns early when the IsNullOrEmpty extension check holds, which leaves all
            // existing texts untouched.
            if (quantities.IsNullOrEmpty())
                return;

            for (var i = 0; i < quantities.Count; i++)
            {
                // Entries past the sixth are skipped, so a list of 8 values fills slots 1 to 6 and
                // ignores the last two; a shorter list leaves the later slots with their old text.
                if (i < _quantityFields.Count)
                    _quantityFields[i].TextRenderer.Text = quantities[i].ToShortNotation("0.#");
            }
        }

        /// <summary>
        /// Puts two images into the size-specific background objects of both layers. The objects
        /// are looked up here by the size-built ids, such as "toolTipBg4" and "toolTipBgSecond4",
        /// not taken from the cached fields.
        /// </summary>
        public void SetBackGroundImage(WebImageNode bgImage, WebImageNode secondBgImage, int size)
        {
            var bgObject = _backgroundSm.FindById<ControlNode>($"toolTipBg{size}");
            var secondBgObject = _backgroundSmSecond.FindById<ControlNode>($"toolTipBgSecond{size}");

            // Both layers must have an object for the size; when either is missing, neither image
            // is added.
            if (bgObject == null || secondBgObject == null)
                return;

            // The holder ids follow the same pattern, so size 4 looks for "toolTipBgHolder4"
            // inside "toolTipBg4".
            var bgHolder = GetBackgroundHolder(bgObject, $"toolTipBgHolder{size}");
            var secondBgHolder = GetBackgroundHolder(secondBgObject, $"toolTipBgHolderSecond{size}");

            SetBgImage(bgImage, bgHolder, bgObject);
            SetBgImage(secondBgImage, secondBgHolder, secondBgObject);
        }

        /// <summary>
        /// holderNode is used without a null check, so the holder id must exist under the
        /// background object for the given size.
        /// </summary>
        private void SetBgImage(WebImageNode bgImage, ContainerNode holderNode, ControlNode backGroundObject)
        {
            holderNode.AddChild(bgImage);

            // Both events are posted after the image is added, default first and custom last.
            backGroundObject.PostStateMachineEvent("default");
            backGroundObject.PostStateMachineEvent("custom");
        }

        /// <summary>
        /// Clears the six slot amount texts and the prize amount text; it also runs once at the end
        /// of OnInitialize.
        /// </summary>
        public void ResetStampQuantities()
        {
            _quantityFields.ForEach(t => t.TextRenderer.Text = string.Empty);
            _stampPrizeAmount.TextRenderer.Text = string.Empty;
        }

        /// <summary>
        /// Sends each panel its resting event: "empty" to buy-now and stamp, "clear" to prize. This
        /// does not touch the root show or hide state.
        /// </summary>
        public void ResetTooltipStates()
        {
            BuyNowStates_Empty();
            StampStates_Empty();
            PrizeStates_Clear();
        }

        /// <summary>
        /// Sends "unstamp" to all six slots, undoing whatever SetStamps stamped.
        /// </summary>
        public void ResetStampsUi()
        {
            Stamp1_Unstamp();
            Stamp2_Unstamp();
            Stamp3_Unstamp();
            Stamp4_Unstamp();
            Stamp5_Unstamp();
            Stamp6_Unstamp();
        }

        /// <summary>
        /// From here on each wrapper sends one fixed event to one node through
        /// StateMachine.SendEvent, which returns nothing, unlike the Post...Async methods above
        /// that return a Task.
        /// </summary>
        public void StampSM_Default()
        {
            _stampSM.StateMachine.SendEvent("default");
        }
        public void StampSM_Show()
        {
            _stampSM.StateMachine.SendEvent("show");
        }
        public void StampSM_Hide()
        {
            _stampSM.StateMachine.SendEvent("hide");
        }
        /// <summary>
        /// Sends "up" to the full-area tooltip button's own state machine.
        /// </summary>
        public void ToolTipBtn_Up()
        {
            _toolTipBtn.StateMachine.SendEvent("up");
        }
        /// <summary>
        /// Single-layer size events for the second background; SetTooltipBackGroundSize sends the
        /// same events to both layers together.
        /// </summary>
        public void BackgroundSmSecond_Bg3()
        {
            _backgroundSmSecond.StateMachine.SendEvent("bg3");
        }
        public void BackgroundSmSecond_Bg4()
        {
            _backgroundSmSecond.StateMachine.SendEvent("bg4");
        }
        public void BackgroundSmSecond_Bg5()
        {
            _backgroundSmSecond.StateMachine.SendEvent("bg5");
        }
        public void BackgroundSmSecond_Bg6()
        {
            _backgroundSmSecond.StateMachine.SendEvent("bg6");
        }
        /// <summary>
        /// Per-size background objects of the second layer; SetBgImage sends these same default and
        /// custom events to the object it found by id.
        /// </summary>
        public void ToolTipBgSecond3_Default()
        {
            _toolTipBgSecond3.StateMachine.SendEvent("default");
        }
        public void ToolTipBgSecond3_Custom()
        {
            _toolTipBgSecond3.StateMachine.SendEvent("custom");
        }
        public void ToolTipBgSecond4_Default()
        {
            _toolTipBgSecond4.StateMachine.SendEvent("default");
        }
        public void ToolTipBgSecond4_Custom()
        {
            _toolTipBgSecond4.StateMachine.SendEvent("custom");
        }
        public void ToolTipBgSecond5_Default()
        {
            _toolTipBgSecond5.StateMachine.SendEvent("default");
        }
        public void ToolTipBgSecond5_Custom()
        {
            _toolTipBgSecond5.StateMachine.SendEvent("custom");
        }
        public void ToolTipBgSecond6_Default()
        {
            _toolTipBgSecond6.StateMachine.SendEvent("default");
        }
        public void ToolTipBgSecond6_Custom()
        {
            _toolTipBgSecond6.StateMachine.SendEvent("custom");
        }
        /// <summary>
        /// Same bg3 to bg6 events for the first background layer.
        /// </summary>
        public void BackgroundSm_Bg3()
        {
            _backgroundSm.StateMachine.SendEvent("bg3");
        }
        public void BackgroundSm_Bg4()
        {
            _backgroundSm.StateMachine.SendEvent("bg4");
        }
        public void BackgroundSm_Bg5()
        {
            _backgroundSm.StateMachine.SendEvent("bg5");
        }
        public void BackgroundSm_Bg6()
        {
            _backgroundSm.StateMachine.SendEvent("bg6");
        }
        /// <summary>
        /// Per-size background objects of the first layer, mirroring the second-layer wrappers
        /// above.
        /// </summary>
        public void ToolTipBg3_Default()
        {
            _toolTipBg3.StateMachine.SendEvent("default");
        }
        public void ToolTipBg3_Custom()
        {
            _toolTipBg3.StateMachine.SendEvent("custom");
        }
        public void ToolTipBg4_Default()
        {
            _toolTipBg4.StateMachine.SendEvent("default");
        }
        public void ToolTipBg4_Custom()
        {
            _toolTipBg4.StateMachine.SendEvent("custom");
        }
        public void ToolTipBg5_Default()
        {
            _toolTipBg5.StateMachine.SendEvent("default");
        }
        public void ToolTipBg5_Custom()
        {
            _toolTipBg5.StateMachine.SendEvent("custom");
        }
        public void ToolTipBg6_Default()
        {
            _toolTipBg6.StateMachine.SendEvent("default");
        }
        public void ToolTipBg6_Custom()
        {
            _toolTipBg6.StateMachine.SendEvent("custom");
        }
        /// <summary>
        /// Stamp panel events; Empty is what ResetTooltipStates uses, and the intro and outro
        /// wrappers match the strings that GetShowStampStateAsync and GetHideStampStateAsync build.
        /// </summary>
        public void StampStates_Empty()
        {
            _stampStates.StateMachine.SendEvent("empty");
        }
        public void StampStates_Intro3()
        {
            _stampStates.StateMachine.SendEvent("intro3");
        }
        public void StampStates_Intro4()
        {
            _stampStates.StateMachine.SendEvent("intro4");
        }
        public void StampStates_Intro5()
        {
            _stampStates.StateMachine.SendEvent("intro5");
        }
        public void StampStates_Intro6()
        {
            _stampStates.StateMachine.SendEvent("intro6");
        }
        public void StampStates_Outro3()
        {
            _stampStates.StateMachine.SendEvent("outro3");
        }
        public void StampStates_Outro4()
        {
            _stampStates.StateMachine.SendEvent("outro4");
        }
        public void StampStates_Outro5()
        {
            _stampStates.StateMachine.SendEvent("outro5");
        }
        public void StampStates_Outro6()
        {
            _stampStates.StateMachine.SendEvent("outro6");
        }
        /// <summary>
        /// Per-slot wrappers; the Stamp ones are the delegates stored in _stampUiStates, and the
        /// Unstamp ones are called by ResetStampsUi.
        /// </summary>
        public void Stamp1_Unstamp()
        {
            _stamp1.StateMachine.SendEvent("unstamp");
        }
        public void Stamp1_Stamp()
        {
            _stamp1.StateMachine.SendEvent("stamp");
        }
        public void Stamp2_Unstamp()
        {
            _stamp2.StateMachine.SendEvent("unstamp");
        }
        public void Stamp2_Stamp()
        {
            _stamp2.StateMachine.SendEvent("stamp");
        }
        public void Stamp3_Unstamp()
        {
            _stamp3.StateMachine.SendEvent("unstamp");
        }
        public void Stamp3_Stamp()
        {
            _stamp3.StateMachine.SendEvent("stamp");
        }
        /// <summary>
        /// Sends "up" to the stamp panel's info button.
        /// </summary>
        public void StampStatesiBtn_Up()
        {
            _stampStatesiBtn.StateMachine.SendEvent("up");
        }
        public void Stamp4_Unstamp()
        {
            _stamp4.StateMachine.SendEvent("unstamp");
        }
        public void Stamp4_Stamp()
        {
            _stamp4.StateMachine.SendEvent("stamp");
        }
        public void Stamp5_Unstamp()
        {
            _stamp5.StateMachine.SendEvent("unstamp");
        }
        public void Stamp5_Stamp()
        {
            _stamp5.StateMachine.SendEvent("stamp");
        }
        public void Stamp6_Unstamp()
        {
            _stamp6.StateMachine.SendEvent("unstamp");
        }
        public void Stamp6_Stamp()
        {
            _stamp6.StateMachine.SendEvent("stamp");
        }
        /// <summary>
        /// Prize panel events; Clear is its reset event, and the open and close wrappers match the
        /// strings built by the prize Task methods.
        /// </summary>
        public void PrizeStates_Clear()
        {
            _prizeStates.StateMachine.SendEvent("clear");
        }
        public void PrizeStates_PrizeOpen3()
        {
            _prizeStates.StateMachine.SendEvent("prizeOpen3");
        }
        public void PrizeStates_PrizeOpen4()
        {
            _prizeStates.StateMachine.SendEvent("prizeOpen4");
        }
        public void PrizeStates_PrizeOpen5()
        {
            _prizeStates.StateMachine.SendEvent("prizeOpen5");
        }
        public void PrizeStates_PrizeOpen6()
        {
            _prizeStates.StateMachine.SendEvent("prizeOpen6");
        }
        public void PrizeStates_PrizeClose3()
        {
            _prizeStates.StateMachine.SendEvent("prizeClose3");
        }
        public void PrizeStates_PrizeClose4()
        {
            _prizeStates.StateMachine.SendEvent("prizeClose4");
        }
        public void PrizeStates_PrizeClose5()
        {
            _prizeStates.StateMachine.SendEvent("prizeClose5");
        }
        public void PrizeStates_PrizeClose6()
        {
            _prizeStates.StateMachine.SendEvent("prizeClose6");
        }
        /// <summary>
        /// Sends "up" to the prize panel's info button.
        /// </summary>
        public void PrizeStatesiBtn_Up()
        {
            _prizeStatesiBtn.StateMachine.SendEvent("up");
        }
        /// <summary>
        /// Buy-now panel events; Empty is used by ResetTooltipStates, and the intro and outro
        /// wrappers match the buyIntro and buyOutro strings.
        /// </summary>
        public void BuyNowStates_Empty()
        {
            _buyNowStates.StateMachine.SendEvent("empty");
        }
        public void BuyNowStates_BuyIntro3()
        {
            _buyNowStates.StateMachine.SendEvent("buyIntro3");
        }
        public void BuyNowStates_BuyIntro4()
        {
            _buyNowStates.StateMachine.SendEvent("buyIntro4");
        }
        public void BuyNowStates_BuyIntro5()
        {
            _buyNowStates.StateMachine.SendEvent("buyIntro5");
        }
        public void BuyNowStates_BuyIntro6()
        {
            _buyNowStates.StateMachine.SendEvent("buyIntro6");
        }
        public void BuyNowStates_BuyOutro3()
        {
            _buyNowStates.StateMachine.SendEvent("buyOutro3");
        }
        public void BuyNowStates_BuyOutro4()
        {
            _buyNowStates.StateMachine.SendEvent("buyOutro4");
        }
        public void BuyNowStates_BuyOutro5()
        {
            _buyNowStates.StateMachine.SendEvent("buyOutro5");
        }
        public void BuyNowStates_BuyOutro6()
        {
            _buyNowStates.StateMachine.SendEvent("buyOutro6");
        }
        /// <summary>
        /// Sends "up" to the buy-now panel's info button.
        /// </summary>
        public void BuyNowStatesiBtn_Up()
        {
            _buyNowStatesiBtn.StateMachine.SendEvent("up");
        }
        /// <summary>
        /// Timer view events; UpdateCardTimer picks Timer or TimerDay, and TimerOff has no caller
        /// in this class.
        /// </summary>
        public void StampTimerSM_TimerOff()
        {
            _stampTimerSM.StateMachine.SendEvent("timerOff");
        }
        public void StampTimerSM_Timer()
        {
            _stampTimerSM.StateMachine.SendEvent("timer");
        }
        public void StampTimerSM_TimerDay()
        {
            _stampTimerSM.StateMachine.SendEvent("timerDay");
        }

        /// <summary>
        /// Resolves every node by id in parent-first order. Each lookup searches under a node found
        /// on an earlier line, so reordering these lines can leave a search starting from an unset
        /// field.
        /// </summary>
        protected override void InitializeComponents()
        {
            _stampSM = _sceneObject.FindById<ControlNode>("stampSM");
            _toolTipBtn = _stampSM.FindById<ButtonNode>("toolTipBtn");
            _backgroundSmSecond = _stampSM.FindById<ControlNode>("backgroundSmSecond");
            _backgroundSm = _stampSM.FindById<ControlNode>("backgroundSm");
            _stampStates = _stampSM.FindById<ControlNode>("stampStates");
            _prizeStates = _stampSM.FindById<ControlNode>("prizeStates");
            _buyNowStates = _stampSM.FindById<ControlNode>("buyNowStates");
            _stampTimerSM = _stampSM.FindById<ControlNode>("stampTimerSM");
            _toolTipBgSecond3 = _backgroundSmSecond.FindById<ControlNode>("toolTipBgSecond3");
            _toolTipBgSecond4 = _backgroundSmSecond.FindById<ControlNode>("toolTipBgSecond4");
            _toolTipBgSecond5 = _backgroundSmSecond.FindById<ControlNode>("toolTipBgSecond5");
            _toolTipBgSecond6 = _backgroundSmSecond.FindById<ControlNode>("toolTipBgSecond6");
            _toolTipBg3 = _backgroundSm.FindById<ControlNode>("toolTipBg3");
            _toolTipBg4 = _backgroundSm.FindById<ControlNode>("toolTipBg4");
            _toolTipBg5 = _backgroundSm.FindById<ControlNode>("toolTipBg5");
            _toolTipBg6 = _backgroundSm.FindById<ControlNode>("toolTipBg6");
            _stamp1 = _stampStates.FindById<ControlNode>("stamp1");
            _stamp2 = _stampStates.FindById<ControlNode>("stamp2");
            _stamp3 = _stampStates.FindById<ControlNode>("stamp3");
            _stamp4 = _stampStates.FindById<ControlNode>("stamp4");
            _stamp5 = _stampStates.FindById<ControlNode>("stamp5");
            _stamp6 = _stampStates.FindById<ControlNode>("stamp6");
            _stampPrizeAmount = _prizeStates.FindById<BitmapTextNode>("stampPrizeAmount");
            _hourStamp = _stampTimerSM.FindById<BitmapTextNode>("hourStamp");
            _timerDayStamp = _stampTimerSM.FindById<BitmapTextNode>("timerDayStamp");
            _minStamp = _stampTimerSM.FindById<BitmapTextNode>("minStamp");
            _secStamp = _stampTimerSM.FindById<BitmapTextNode>("secStamp");
            // All three info buttons share the id "iBtn"; each one is looked up from a different
            // panel node, which tells them apart.
            _stampStatesiBtn = _stampStates.FindById<ButtonNode>("iBtn");
            _prizeStatesiBtn = _prizeStates.FindById<ButtonNode>("iBtn");
            _buyNowStatesiBtn = _buyNowStates.FindById<ButtonNode>("iBtn");
            _toolTipBgHolderSecond3 = _toolTipBgSecond3.FindById<ContainerNode>("toolTipBgHolderSecond3");
            _toolTipBgHolderSecond4 = _toolTipBgSecond4.FindById<ContainerNode>("toolTipBgHolderSecond4");
            _toolTipBgHolderSecond5 = _toolTipBgSecond5.FindById<ContainerNode>("toolTipBgHolderSecond5");
            _toolTipBgHolderSecond6 = _toolTipBgSecond6.FindById<ContainerNode>("toolTipBgHolderSecond6");
            _toolTipBgHolder3 = _toolTipBg3.FindById<ContainerNode>("toolTipBgHolder3");
            _toolTipBgHolder4 = _toolTipBg4.FindById<ContainerNode>("toolTipBgHolder4");
            _toolTipBgHolder5 = _toolTipBg5.FindById<ContainerNode>("toolTipBgHolder5");
            _toolTipBgHolder6 = _toolTipBg6.FindById<ContainerNode>("toolTipBgHolder6");
            // Each slot amount text is looked up inside its own stamp node, so the ids must stay
            // paired as stamp1 with stampAmount1 and so on.
            _stampAmount1 = _stamp1.FindById<BitmapTextNode>("stampAmount1");
            _stampAmount2 = _stamp2.FindById<BitmapTextNode>("stampAmount2");
            _stampAmount3 = _stamp3.FindById<BitmapTextNode>("stampAmount3");
            _stampAmount4 = _stamp4.FindById<BitmapTextNode>("stampAmount4");
            _stampAmount5 = _stamp5.FindById<BitmapTextNode>("stampAmount5");
            _stampAmount6 = _stamp6.FindById<BitmapTextNode>("stampAmount6");
            base.InitializeComponents();
        }
    }
}
