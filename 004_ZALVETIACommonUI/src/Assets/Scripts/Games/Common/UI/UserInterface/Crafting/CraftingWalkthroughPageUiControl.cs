/*
 * Runs a step-by-step crafting walkthrough page. It looks up named nodes in a scene object, routes
 * button clicks and scene events into the "walkStates" state machine, and fills reward texts,
 * progress bars and resource counts from values that callers pass in. InitializeComponents
 * resolves the nodes, OnInitialize subscribes to them and Dispose removes those button
 * subscriptions, so the nodes must be found before any handler is attached. Outside code listens
 * to three events and drives the page through the Set methods and the one-line state helpers.
 * Resource counts are shown in two phases: SetResourceQuantities shows the starting numbers and
 * stores the post-preparation numbers, and the scene's "resourceConsumed" event later swaps the
 * stored numbers in.
 */
using System;
using System.Collections.Generic;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3;
using Slots.Common;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    using Slots.Common.Scene.Resources;
    using Slots.Common.Utils;

    [SceneResource("Crafting/WalkThrough/walkthrough.object", AsyncStates.Preload)]
    public class CraftingWalkthroughPageUiControl : CraftingPageUiControlBase
    {
        private const int _resourceControlTexts = 4;

        /// <summary>
        /// Root of the walkthrough steps: it is the state machine that every WalkStates_ helper
        /// drives, and the parent under which most other nodes are searched in
        /// InitializeComponents.
        /// </summary>
        protected ControlNode _walkStates;
        protected ControlNode _bgSound1;
        protected ControlNode _bgSound2;
        protected ControlNode _bgSound3;
        protected BitmapTextNode _itemRewardTxt1;
        protected ButtonNode _gotItBtn;
        protected ContainerNode _bubblechatPlaceholder;
        protected ButtonNode _showMeHow;
        protected ProgressBarNode _progressbar2;
        protected ProgressBarNode _progressbar3;
        protected ButtonNode _awesomeBtn;
        protected ButtonNode _satrtCookingBtn;
        protected ProgressBarNode _progressbar;
        protected ControlNode _qtable3;
        protected BitmapTextNode _itemRewardTxt2;
        protected BitmapTextNode _itemRewardTxt3;
        protected BitmapTextNode _truckCompleteReward;
        protected ButtonNode _goTo6;
        protected ProgressBarNode _progressbar2_above;
        protected SpriteNode _dish;
        protected ButtonNode _goTo11;
        protected ButtonNode _goTo2;
        protected ControlNode _qtable4;
        protected ButtonNode _goTo3;
        protected ButtonNode _collectBtn;
        protected BitmapTextNode _itemRewardTxt2_above;
        protected ControlNode _qtable2;
        protected ControlNode _qtable1;
        protected ProgressBarNode _progressbar_above;
        protected BitmapTextNode _craftRewardTxt;
        protected BitmapTextNode _resourceRequiredQuantity;
        protected BitmapTextNode _resourceGainedQuantity;
        protected BitmapTextNode _featureCompleteReward;
        protected BitmapTextNode _resourceRequiredQuantity2;
        protected BitmapTextNode _resourceGainedQuantity2;
        protected BitmapTextNode _resourceRequiredQuantity3;
        protected BitmapTextNode _resourceGainedQuantity3;
        protected BitmapTextNode _resourceRequiredQuantity4;
        protected BitmapTextNode _resourceGainedQuantity4;
        protected ControlNode _craftBtnBitmapStates;
        protected ButtonNode _goTo7;
        protected BitmapTextNode _itemRewardTxt1_above;
        protected BitmapTextNode _itemRewardTxt3_above;
        protected ProgressBarNode _progressBarTruckComplete;
        protected ProgressBarNode _progressbar3_above;
        protected BitmapTextNode _truckCompleteReward_above;
        protected ButtonNode _goTo9;
        protected ButtonNode _goTo10;
        /// <summary>
        /// Every sprite under _walkStates that shares the id "ingridients", collected with
        /// FindAllById rather than a single lookup.
        /// </summary>
        protected IReadOnlyCollection<SpriteNode> _walkStatesingridients;
        protected ControlNode _prepareBtnSoundStates;

        /// <summary>
        /// Gives outside code the container where a chat bubble can be placed; it stays null until
        /// InitializeComponents has run.
        /// </summary>
        public ContainerNode BubblechatHolder => _bubblechatPlaceholder;

        /// <summary>
        /// Each of these three events is raised before the matching walk transition is sent, so a
        /// listener sees the click while the page is still in the earlier step.
        /// </summary>
        public event Action CollectButtonClicked;
        public event Action PrepareButtonClicked;
        public event Action ReadyButtonClicked;

        /// <summary>
        /// Holds the gained-minus-required value of each of the four resource pairs, filled by
        /// SetResourceQuantities and read by OnResourcesConsumed at indices 0 to 3.
        /// </summary>
        private List<int> _resourcesAfterPrepare = new List<int>();


        public CraftingWalkthroughPageUiControl(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Every subscription here dereferences a field assigned in InitializeComponents, so those
        /// lookups must have completed before this runs.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Most goTo buttons jump straight to a walk step; goTo11 goes through
            // OnReadyBtnClicked so that ReadyButtonClicked is raised before step 11 is sent.
            _goTo2.Clicked += WalkStates_Walk2;
            _goTo3.Clicked += WalkStates_Walk3;
            _goTo6.Clicked += WalkStates_Walk6;
            _goTo7.Clicked += WalkStates_Walk7;
            _goTo9.Clicked += WalkStates_Walk9;
            _goTo10.Clicked += WalkStates_Walk10;
            _goTo11.Clicked += OnReadyBtnClicked;

            _collectBtn.Clicked += OnCollectBtnClicked;

            // These two hooks react to events that the walkStates scene emits, not to clicks:
            // "tryCraftDish" is reported outward as PrepareButtonClicked, and "resourceConsumed"
            // swaps the resource labels to their post-preparation values.
            _walkStates.EventFilters.Add(new EventFilterByEventName("tryCraftDish", () => OnPrepareBtnClicked()));
            _walkStates.EventFilters.Add(new EventFilterByEventName("resourceConsumed", () => OnResourcesConsumed()));
        }

        /// <summary>
        /// Raises CollectButtonClicked first, then moves the walkthrough to step 4.
        /// </summary>
        private void OnCollectBtnClicked()
        {
            CollectButtonClicked?.Invoke();
            WalkStates_Walk4();
        }

        private void OnPrepareBtnClicked()
        {
            PrepareButtonClicked?.Invoke();
        }

        /// <summary>
        /// Raises ReadyButtonClicked, then sends walk11; goTo11 is the only button wired here.
        /// </summary>
        private void OnReadyBtnClicked()
        {
            ReadyButtonClicked?.Invoke();
            WalkStates_Walk11();
        }

        /// <summary>
        /// Expects four (gained, required) pairs laid out flat: gained at even indices and required
        /// at the next odd index. A null list throws NullReferenceException when Count is read.
        /// </summary>
        public void SetResourceQuantities(IList<int> resources)
        {
            // With fewer than 8 entries nothing is stored and no label changes; any entries past
            // index 7 are ignored.
            if (resources.Count < 8)
            {
                return;
            }

            // Stores the value each pair has after preparation. Example: [10,3, 8,2, 5,5, 7,1]
            // appends 7, 6, 0 and 6 to _resourcesAfterPrepare.
            for (var i = 0; i < 4; ++i)
            {
                _resourcesAfterPrepare.Add(resources[i * 2] - resources[i * 2 + 1]);
            }

            // Labels are not filled in pair order: label set 1 shows pair 2 (indices 4,5), set 2
            // shows pair 1, set 3 shows pair 3 and set 4 shows pair 0. With the example list, set
            // 1 reads 5 / 5, set 2 8 / 2, set 3 7 / 1 and set 4 10 / 3.
            _resourceGainedQuantity.TextRenderer.Text = resources[4].ToString();
            _resourceRequiredQuantity.TextRenderer.Text = resources[5].ToString();

            _resourceGainedQuantity2.TextRenderer.Text = resources[2].ToString();
            _resourceRequiredQuantity2.TextRenderer.Text = resources[3].ToString();

            _resourceGainedQuantity3.TextRenderer.Text = resources[6].ToString();
            _resourceRequiredQuantity3.TextRenderer.Text = resources[7].ToString();

            _resourceGainedQuantity4.TextRenderer.Text = resources[0].ToString();
            _resourceRequiredQuantity4.TextRenderer.Text = resources[1].ToString();
        }

        /// <summary>
        /// Uses the same pair-to-label mapping as SetResourceQuantities, but replaces only the
        /// gained labels; the required labels keep their values. With the earlier example, sets 1
        /// to 4 change to 0, 6, 6 and 7. SetResourceQuantities must have stored a full list first,
        /// or the indexing throws ArgumentOutOfRangeException.
        /// </summary>
        private void OnResourcesConsumed()
        {
            _resourceGainedQuantity.TextRenderer.Text = _resourcesAfterPrepare[2].ToString();
            _resourceGainedQuantity2.TextRenderer.Text = _resourcesAfterPrepare[1].ToString();
            _resourceGainedQuantity3.TextRenderer.Text = _resourcesAfterPrepare[3].ToString();
            _resourceGainedQuantity4.TextRenderer.Text = _resourcesAfterPrepare[0].ToString();
        }

        public void SetAlbumRewardText(double coinsAmount)
        {
            _featureCompleteReward.TextRenderer.Text = coinsAmount.ToCommaSeparatedString();
        }

        public void SetCraftRewardText(double coinsAmount)
        {
            _craftRewardTxt.TextRenderer.Text = coinsAmount.ToCommaSeparatedString();
        }

        /// <summary>
        /// Writes through TextLineRenderer rather than TextRenderer. It uses the same shortening
        /// call for the text and its _above twin so that both show an identical string.
        /// </summary>
        public void SetTruckrewardText(double coinsAmount)
        {
            _truckCompleteReward.TextLineRenderer.Text = coinsAmount.ToShortenedString(4, "#,0");
            _truckCompleteReward_above.TextLineRenderer.Text = coinsAmount.ToShortenedString(4, "#,0");
        }

        /// <summary>
        /// Passes the value to the truck-complete bar unchanged; this method neither checks nor
        /// clamps it.
        /// </summary>
        public void SetCategoryProgress(float progress)
        {
            _progressBarTruckComplete.Numeric.Value = progress;
        }

        /// <summary>
        /// Index 0, 1 or 2 selects one of three item rows. Each row has a normal and an "_above"
        /// copy of both its text and its progress bar, and both copies are set together. Any other
        /// index falls through the switch and changes nothing.
        /// </summary>
        public void SetItemModels(int index, double coinsAmount, float progress)
        {
            switch (index)
            {
                case 0:
                    _itemRewardTxt1.TextRenderer.Text = coinsAmount.ToShortenedString(4, "#,0");
                    _itemRewardTxt1_above.TextRenderer.Text = coinsAmount.ToShortenedString(4, "#,0");
                    _progressbar.Numeric.Value = progress;
                    _progressbar_above.Numeric.Value = progress;
                    break;

                case 1:
                    _itemRewardTxt2.TextRenderer.Text = coinsAmount.ToShortenedString(4, "#,0");
                    _itemRewardTxt2_above.TextRenderer.Text = coinsAmount.ToShortenedString(4, "#,0");
                    _progressbar2.Numeric.Value = progress;
                    _progressbar2_above.Numeric.Value = progress;
                    break;

                case 2:
                    _itemRewardTxt3.TextRenderer.Text = coinsAmount.ToShortenedString(4, "#,0");
                    _itemRewardTxt3_above.TextRenderer.Text = coinsAmount.ToShortenedString(4, "#,0");
                    _progressbar3.Numeric.Value = progress;
                    _progressbar3_above.Numeric.Value = progress;
                    break;
            }
        }

        /// <summary>
        /// Each removal mirrors a subscription added in OnInitialize, and base.Dispose is called
        /// only after the buttons have been detached. The two event filters added to _walkStates
        /// are not removed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _goTo2.Clicked -= WalkStates_Walk2;
            _goTo3.Clicked -= WalkStates_Walk3;
            _goTo6.Clicked -= WalkStates_Walk6;
            _goTo7.Clicked -= WalkStates_Walk7;
            _goTo9.Clicked -= WalkStates_Walk9;
            _goTo10.Clicked -= WalkStates_Walk10;
            _goTo11.Clicked -= OnReadyBtnClicked;

            _collectBtn.Clicked -= OnCollectBtnClicked;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each WalkStates_ helper sends its own event name to the walkStates state machine; the
        /// state machine defined in the scene decides what, if anything, that event changes.
        /// </summary>
        public void WalkStates_Walk8() => _walkStates.StateMachine.SendEvent("walk8");

        public void WalkStates_Walk9() => _walkStates.StateMachine.SendEvent("walk9");

        public void WalkStates_Walk10() => _walkStates.StateMachine.SendEvent("walk10");

        public void WalkStates_Walk11() => _walkStates.StateMachine.SendEvent("walk11");

        public void WalkStates_Walk1() => _walkStates.StateMachine.SendEvent("walk1");

        public void WalkStates_Walk2() => _walkStates.StateMachine.SendEvent("walk2");

        public void WalkStates_Walk3() => _walkStates.StateMachine.SendEvent("walk3");

        public void WalkStates_Walk4() => _walkStates.StateMachine.SendEvent("walk4");

        public void WalkStates_Walk5() => _walkStates.StateMachine.SendEvent("walk5");

        public void WalkStates_Walk6() => _walkStates.StateMachine.SendEvent("walk6");

        public void WalkStates_Walk7() => _walkStates.StateMachine.SendEvent("walk7");

        /// <summary>
        /// These helpers send event names ending in "old" to the same state machine as the other
        /// walk helpers.
        /// </summary>
        public void WalkStates_Walk8old() => _walkStates.StateMachine.SendEvent("walk8old");

        public void WalkStates_Walk9old() => _walkStates.StateMachine.SendEvent("walk9old");

        public void WalkStates_Walk10old() => _walkStates.StateMachine.SendEvent("walk10old");

        public void WalkStates_Walk11old() => _walkStates.StateMachine.SendEvent("walk11old");

        /// <summary>
        /// The Up and Dis helpers send "up" or "dis" to a button's own state machine, separate from
        /// the walk steps.
        /// </summary>
        public void GotItBtn_Up() => _gotItBtn.StateMachine.SendEvent("up");

        public void GotItBtn_Dis() => _gotItBtn.StateMachine.SendEvent("dis");

        public void ShowMeHow_Up() => _showMeHow.StateMachine.SendEvent("up");

        public void ShowMeHow_Dis() => _showMeHow.StateMachine.SendEvent("dis");

        public void AwesomeBtn_Up() => _awesomeBtn.StateMachine.SendEvent("up");

        public void AwesomeBtn_Dis() => _awesomeBtn.StateMachine.SendEvent("dis");

        public void SatrtCookingBtn_Up() => _satrtCookingBtn.StateMachine.SendEvent("up");

        public void SatrtCookingBtn_Dis() => _satrtCookingBtn.StateMachine.SendEvent("dis");

        /// <summary>
        /// The qtable helpers switch one of the four qtable nodes between its "t1" and "t2" states.
        /// </summary>
        public void Qtable3_T1() => _qtable3.StateMachine.SendEvent("t1");

        public void Qtable3_T2() => _qtable3.StateMachine.SendEvent("t2");

        public void GoTo6_Up() => _goTo6.StateMachine.SendEvent("up");

        public void GoTo11_Up() => _goTo11.StateMachine.SendEvent("up");

        public void GoTo2_Up() => _goTo2.StateMachine.SendEvent("up");

        public void Qtable4_T1() => _qtable4.StateMachine.SendEvent("t1");

        public void Qtable4_T2() => _qtable4.StateMachine.SendEvent("t2");

        public void GoTo3_Up() => _goTo3.StateMachine.SendEvent("up");

        public void CollectBtn_Up() => _collectBtn.StateMachine.SendEvent("up");

        public void Qtable2_T1() => _qtable2.StateMachine.SendEvent("t1");

        public void Qtable2_T2() => _qtable2.StateMachine.SendEvent("t2");

        public void Qtable1_T1() => _qtable1.StateMachine.SendEvent("t1");

        public void Qtable1_T2() => _qtable1.StateMachine.SendEvent("t2");

        /// <summary>
        /// Switches the craft button's bitmap state node between its "onBtn" and "offBtn" states.
        /// </summary>
        public void CraftBtnBitmapStates_OnBtn() => _craftBtnBitmapStates.StateMachine.SendEvent("onBtn");

        public void CraftBtnBitmapStates_OffBtn() => _craftBtnBitmapStates.StateMachine.SendEvent("offBtn");

        public void GoTo7_Up() => _goTo7.StateMachine.SendEvent("up");

        /// <summary>
        /// Drives the sound-state node that InitializeComponents finds inside the goTo7 button.
        /// </summary>
        public void PrepareBtnSoundStates_Empty() => _prepareBtnSoundStates.StateMachine.SendEvent("empty");

        public void PrepareBtnSoundStates_On() => _prepareBtnSoundStates.StateMachine.SendEvent("on");

        public void GoTo9_Up() => _goTo9.StateMachine.SendEvent("up");

        public void GoTo10_Up() => _goTo10.StateMachine.SendEvent("up");

        /// <summary>
        /// Each of the three background sound nodes has its own "on" and "off" events.
        /// </summary>
        public void BgSound1_On() => _bgSound1.StateMachine.SendEvent("on");

        public void BgSound1_Off() => _bgSound1.StateMachine.SendEvent("off");

        public void BgSound2_Off() => _bgSound2.StateMachine.SendEvent("off");

        public void BgSound2_On() => _bgSound2.StateMachine.SendEvent("on");

        public void BgSound3_Off() => _bgSound3.StateMachine.SendEvent("off");

        public void BgSound3_On() => _bgSound3.StateMachine.SendEvent("on");

        /// <summary>
        /// The order of the lookups matters: _walkStates must be found before the nodes searched
        /// under it, and _goTo7 before _prepareBtnSoundStates, which is searched under that button.
        /// </summary>
        protected override void InitializeComponents()
        {
            _walkStates = _sceneObject.FindById<ControlNode>("walkStates");
            // The three background sound nodes are searched from the scene object root, while the
            // remaining nodes are searched under _walkStates.
            _bgSound1 = _sceneObject.FindById<ControlNode>("bgSound1");
            _bgSound2 = _sceneObject.FindById<ControlNode>("bgSound2");
            _bgSound3 = _sceneObject.FindById<ControlNode>("bgSound3");
            _itemRewardTxt1 = _walkStates.FindById<BitmapTextNode>("itemRewardTxt1");
            _gotItBtn = _walkStates.FindById<ButtonNode>("gotItBtn");
            _bubblechatPlaceholder = _walkStates.FindById<ContainerNode>("bubblechatPlaceholder");
            _showMeHow = _walkStates.FindById<ButtonNode>("showMeHow");
            _progressbar2 = _walkStates.FindById<ProgressBarNode>("progressbar2");
            _progressbar3 = _walkStates.FindById<ProgressBarNode>("progressbar3");
            _awesomeBtn = _walkStates.FindById<ButtonNode>("awesomeBtn");
            _satrtCookingBtn = _walkStates.FindById<ButtonNode>("satrtCookingBtn");
            _progressbar = _walkStates.FindById<ProgressBarNode>("progressbar");
            _qtable3 = _walkStates.FindById<ControlNode>("qtable3");
            _itemRewardTxt2 = _walkStates.FindById<BitmapTextNode>("itemRewardTxt2");
            _itemRewardTxt3 = _walkStates.FindById<BitmapTextNode>("itemRewardTxt3");
            _truckCompleteReward = _walkStates.FindById<BitmapTextNode>("truckCompleteReward");
            _goTo6 = _walkStates.FindById<ButtonNode>("goTo6");
            _progressbar2_above = _walkStates.FindById<ProgressBarNode>("progressbar2_above");
            _dish = _walkStates.FindById<SpriteNode>("dish");
            _goTo11 = _walkStates.FindById<ButtonNode>("goTo11");
            _goTo2 = _walkStates.FindById<ButtonNode>("goTo2");
            _qtable4 = _walkStates.FindById<ControlNode>("qtable4");
            _goTo3 = _walkStates.FindById<ButtonNode>("goTo3");
            _collectBtn = _walkStates.FindById<ButtonNode>("collectBtn");
            _itemRewardTxt2_above = _walkStates.FindById<BitmapTextNode>("itemRewardTxt2_above");
            _qtable2 = _walkStates.FindById<ControlNode>("qtable2");
            _qtable1 = _walkStates.FindById<ControlNode>("qtable1");
            _progressbar_above = _walkStates.FindById<ProgressBarNode>("progressbar_above");
            _craftRewardTxt = _walkStates.FindById<BitmapTextNode>("craftRewardTxt");
            _resourceRequiredQuantity = _walkStates.FindById<BitmapTextNode>("resourceRequiredQuantity");
            _resourceGainedQuantity = _walkStates.FindById<BitmapTextNode>("resourceGainedQuantity");
            _featureCompleteReward = _walkStates.FindById<BitmapTextNode>("featureCompleteReward");
            _resourceRequiredQuantity2 = _walkStates.FindById<BitmapTextNode>("resourceRequiredQuantity2");
            _resourceGainedQuantity2 = _walkStates.FindById<BitmapTextNode>("resourceGainedQuantity2");
            _resourceRequiredQuantity3 = _walkStates.FindById<BitmapTextNode>("resourceRequiredQuantity3");
            _resourceGainedQuantity3 = _walkStates.FindById<BitmapTextNode>("resourceGainedQuantity3");
            _resourceRequiredQuantity4 = _walkStates.FindById<BitmapTextNode>("resourceRequiredQuantity4");
            _resourceGainedQuantity4 = _walkStates.FindById<BitmapTextNode>("resourceGainedQuantity4");
            _craftBtnBitmapStates = _walkStates.FindById<ControlNode>("craftBtnBitmapStates");
            _goTo7 = _walkStates.FindById<ButtonNode>("goTo7");
            _itemRewardTxt1_above = _walkStates.FindById<BitmapTextNode>("itemRewardTxt1_above");
            _itemRewardTxt3_above = _walkStates.FindById<BitmapTextNode>("itemRewardTxt3_above");
            _progressBarTruckComplete = _walkStates.FindById<ProgressBarNode>("progressBarTruckComplete");
            _progressbar3_above = _walkStates.FindById<ProgressBarNode>("progressbar3_above");
            _truckCompleteReward_above = _walkStates.FindById<BitmapTextNode>("truckCompleteReward_above");
            _goTo9 = _walkStates.FindById<ButtonNode>("goTo9");
            _goTo10 = _walkStates.FindById<ButtonNode>("goTo10");
            // Returns a read-only collection rather than one node, because several sprites carry
            // this id.
            _walkStatesingridients = _walkStates.FindAllById<SpriteNode>("ingridients");
            _prepareBtnSoundStates = _goTo7.FindById<ControlNode>("prepareBtnSoundStates");
            // The base initialization runs only after every field of this page has been assigned.
            base.InitializeComponents();
        }
        /// <summary>
        /// Holds the event names as constants, but the helper methods above pass their own string
        /// literals, so editing a constant here does not change what those helpers send.
        /// </summary>
        public static class States
        {
            public const string Walk8 = "walk8";
            public const string Walk9 = "walk9";
            public const string Walk10 = "walk10";
            public const string Walk11 = "walk11";
            public const string Walk1 = "walk1";
            public const string Walk2 = "walk2";
            public const string Walk3 = "walk3";
            public const string Walk4 = "walk4";
            public const string Walk5 = "walk5";
            public const string Walk6 = "walk6";
            public const string Walk7 = "walk7";
            public const string Walk8old = "walk8old";
            public const string Walk9old = "walk9old";
            public const string Walk10old = "walk10old";
            public const string Walk11old = "walk11old";
            public const string Up = "up";
            public const string Dis = "dis";
            public const string T1 = "t1";
            public const string T2 = "t2";
            public const string OnBtn = "onBtn";
            public const string OffBtn = "offBtn";
            public const string Empty = "empty";
            public const string On = "on";
            public const string Off = "off";
        }
    }
}
