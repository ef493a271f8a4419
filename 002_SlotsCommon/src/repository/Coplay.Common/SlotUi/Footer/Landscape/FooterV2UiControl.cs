/*
 * Wraps a loaded footer scene object. InitializeComponents resolves its named nodes once, walking
 * down from SceneRoot, and each lookup starts at a node found earlier. Callers reach those nodes
 * through the interface properties, several of which return null. Callers change the visuals by
 * sending event names from the nested States class to the nodes' state machines, either through
 * one-line wrappers or through guarded methods that first check the current state. The only data
 * kept is the last total bet: SetTotalBet and any component added to the chest holder both
 * re-render the total bet text, and its format depends on the upgrade button states node and the
 * screen orientation. OnInitialize subscribes to the chest holder and OnDeinitialize unsubscribes,
 * so the holder must already be resolved when initialization runs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.SlotUi;
using Slots.Common.SuperBonus;
using Slots.Common.Utils;
namespace Slots.Common.SlotUi.Footer.Landscape {
    /// <summary>
    /// Binds the control to its footer scene file. The path carries a {Skinable} token, so which
    /// file is loaded depends on the value given for that token, and the attribute passes
    /// AsyncStates.No as its loading flag. The class then implements a set of footer interfaces;
    /// members this scene has no node for return null or do nothing.
    /// </summary>
    [DynamicSceneResource("LobbyCustomization/FooterInSlot/scene{Skinable}.object", AsyncStates.No)]
    public class FooterV2UiControl : UiControl, ISlotFooterBase, ISlotFooter
                                                       ,IWheelIconFooter, IDisposable
                                                       ,ISkinableFooter, ISkinEntranceUi, IUltraBetFooter, IFooterFeaturesUi, IBetIndexWalkthroughFooter {
        /// <summary>
        /// Read in only one place: UpdateTotalBetText checks its Orientation to choose between the
        /// full and the shortened total bet format.
        /// </summary>
        private readonly ScreenManager _screenManager;
        /// <summary>
        /// Root of every lookup in InitializeComponents and exposed as RootComponent; all other
        /// node fields are reached by searching beneath it, directly or through an intermediate
        /// node.
        /// </summary>
        protected ProjectionBoundsNode _sceneRoot;
        protected ContainerNode _overlayHolder;
        /// <summary>
        /// Parent of most footer nodes. It is also the node whose state machine receives "appeare"
        /// and "disappeare" from ShowPanelAsync, HidePanelAsync and the SkinableStates wrappers, so
        /// the whole panel appears and disappears as one.
        /// </summary>
        protected ControlNode _skinableStates;
        protected ContainerNode _wheelPlaceholder;
        protected ContainerNode _footer_bg_holder;
        protected ContainerNode _fxHolder;
        protected ContainerNode _counterPlaceholder;
        protected ControlNode _skip_tooltip;
        protected ContainerNode _cashBackTeaserPlaceholder;
        protected ButtonNode _spinBtn;
        protected ControlNode _spinsPanel;
        protected ControlNode _max_bet_tooltip;
        protected ControlNode _interfaceStates;
        protected ControlNode _betIndexRibbonStates;
        protected ControlNode _betIndexStates;
        protected ControlNode _upgrade_btn_tooltip;
        protected ControlNode _upgrade_btn_info_tooltip;
        protected ControlNode _min_bet_tooltip;
        protected ControlNode _winFolderStates;
        protected ContainerNode _ultraBetTooltipHolder;
        protected ColorCorrectionNode _spinButton_holder;
        protected ContainerNode _spinContour_holder;
        protected BitmapTextNode _spinsCountText;
        protected ControlNode _electricityStates;
        protected ButtonNode _spinsVal2Btn;
        protected ButtonNode _spinsVal1Btn;
        protected ButtonNode _spinsVal0Btn;
        protected ButtonNode _spinsVal4Btn;
        protected ButtonNode _spinsVal3Btn;
        protected LinearLayoutGroupNode _tooltipTipPosition;
        protected ControlNode _skinablePositionStates;
        protected ButtonNode _paytable_button;
        protected ControlNode _switchStates;
        protected ButtonNode _switchBtn;
        protected BitmapTextNode _title_win;
        protected ControlNode _winTextStates;
        protected ContainerNode _ultraBetLabelHolder;
        protected ControlNode _indicator;
        protected ButtonNode _upgrade_btn;
        protected ContainerNode _hGToasterHolder;
        protected ControlNode _footer_splash;
        protected ControlNode _soundParticle;
        protected BitmapTextNode _title_bet;
        protected BitmapTextNode _bet_text;
        /// <summary>
        /// Holds the container whose id is also "betIndexRibbonStates", found inside the control
        /// node of the same id; the field name joins the parent and child ids so the two stay
        /// distinct, and the ribbon button is searched for inside this inner container.
        /// </summary>
        protected ContainerNode _betIndexRibbonStatesbetIndexRibbonStates;
        protected ButtonNode _betIndexBtn;
        protected ControlNode _win_holder;
        protected BitmapTextNode _spinsText2;
        protected BitmapTextNode _spinsText1;
        protected BitmapTextNode _spinsText0;
        protected BitmapTextNode _spinsText4;
        protected BitmapTextNode _spinsText3;
        protected BitmapTextNode _maxBetTxt;
        protected ButtonNode _maxlines_button;
        protected ControlNode _skinSpinStates;
        protected ColorCorrectionNode _payTableIcon;
        protected ControlNode _upgradeControlB;
        protected ControlNode _upgradeControlL;
        protected ContainerNode _decorBetAndLine_holder;
        protected BitmapTextNode _win_text;
        protected MaskTextureNode _scatter_sprite;
        protected ContainerNode _custom_indicator;
        /// <summary>
        /// Its state drives two things: the chests, tickets and animation looks of the upgrade
        /// button, and, through its "hide" state, whether UpdateTotalBetText writes the full or the
        /// shortened total bet.
        /// </summary>
        protected ControlNode _upgradeBtn_states;
        protected ButtonNode _ribbonBtn;
        protected BitmapTextNode _indexTxt;
        protected ControlNode _increseBetFx;
        protected ColorCorrectionNode _maxBetIcon_holder;
        protected ContainerNode _featureBtnHolder;
        protected ControlNode _betDecoreStates;
        protected ControlNode _totalBetTxtStates;
        protected BitmapTextNode _totalbet_text;
        protected ButtonNode _betDecrease_button;
        protected ButtonNode _bet_button;
        protected BitmapTextNode _lines_text;
        protected ButtonNode _linesDecrease_button;
        protected ButtonNode _lines_button;
        protected ControlNode _free_spin_holder;
        protected BitmapTextNode _freespins_text;
        protected BitmapTextNode _infoText;
        protected ContainerNode _anim_holders;
        protected ControlNode _featureBtnLoading;
        /// <summary>
        /// Exposed as CollectiblesHolder; every component added to it raises ComponentAdded, which
        /// OnUpgradeButtonAdded handles while the control is initialized.
        /// </summary>
        protected RenderStatesNode _chest_holder;
        protected RenderStatesNode _tickets_holder;
        /// <summary>
        /// These four field names join a button id with a child id, because the bet and lines
        /// buttons each contain a child with the same id; each field holds the child found beneath
        /// its own button.
        /// </summary>
        protected ColorCorrectionNode _betDecrease_buttondecreaseBtn_holder;
        protected ColorCorrectionNode _linesDecrease_buttondecreaseBtn_holder;
        protected ColorCorrectionNode _bet_buttonicreaseBtn_holder;
        protected ColorCorrectionNode _lines_buttonicreaseBtn_holder;
        /// <summary>
        /// Same naming scheme one level deeper: both decrease holders contain a sprite with the id
        /// "decreaseHolder", and each field keeps the one under its own holder.
        /// </summary>
        protected SpriteNode _betDecrease_buttondecreaseBtn_holderdecreaseHolder;
        protected SpriteNode _linesDecrease_buttondecreaseBtn_holderdecreaseHolder;
        /// <summary>
        /// Returns the holder found inside the skin spin states node, so its visibility follows
        /// ShowSkinSpinUi and HideSkinSpinUi.
        /// </summary>
        public ContainerNode FeatureButtonHolder {
            get { return _featureBtnHolder; }
        }

        public event Action SkinClicked;
        /// <summary>
        /// Uses -1 as the "no bet yet" mark: UpdateTotalBetText writes text only when the value is
        /// zero or more. For example, before any SetTotalBet call the text keeps whatever the scene
        /// gave it, and SetTotalBet(0) writes a zero amount.
        /// </summary>
        private long _totalBet = -1;

        /// <summary>
        /// Passes the scene node to the UiControl base. The screen manager is kept only so the
        /// total bet format can follow the current orientation.
        /// </summary>
        public FooterV2UiControl(AbstractNode node, ScreenManager screenManager) : base(node) {
            _screenManager = screenManager;
        }

        /// <summary>
        /// Returns the control itself, so code that works through the footer interfaces gets this
        /// control, not the inner scene root, as the scene object.
        /// </summary>
        public AbstractNode SceneObject {
            get { return this; }
        }

        /// <summary>
        /// Unlike SceneObject, returns the SceneRoot projection node resolved in
        /// InitializeComponents; it stays null until that method has run.
        /// </summary>
        public ContainerNode RootComponent {
            get { return _sceneRoot; }
        }

        public ControlNode SpinsPanel {
            get { return _spinsPanel; }
        }

        /// <summary>
        /// Returns the "indicator" node, whose state machine the Indicator_* wrappers switch
        /// between empty, free spins, pick stuff and custom indicator looks.
        /// </summary>
        public ControlNode BorderIndicator {
            get { return _indicator; }
        }

        public ControlNode SkipTooltip {
            get { return _skip_tooltip; }
        }

        public ControlNode MaxBetTooltip {
            get { return _max_bet_tooltip; }
        }

        public ControlNode MinBetTooltip {
            get { return _min_bet_tooltip; }
        }

        public ControlNode WinHolder {
            get { return _win_holder; }
        }

        public ControlNode SplashHolder {
            get { return _footer_splash; }
        }

        /// <summary>
        /// This scene has no footer bounds node, so callers receive null here, as they also do from
        /// SkinButton and several holder properties below.
        /// </summary>
        public LinearLayoutGroupNode FooterBounds {
            get { return null; }
        }

        /// <summary>
        /// The free spin holder sits inside the scatter sprite mask under the indicator, so what it
        /// shows depends on the indicator state.
        /// </summary>
        public ContainerNode FreeSpinHolder {
            get { return _free_spin_holder; }
        }

        public ContainerNode CustomIndicatorHolder {
            get { return _custom_indicator; }
        }

        /// <summary>
        /// Both wheel holders live directly under the skinable states node and disappear along with
        /// it when the panel's disappear event is sent.
        /// </summary>
        public ContainerNode SuperBonusWheelIconHolder {
            get { return _wheelPlaceholder; }
        }

        public ContainerNode SuperBonusWheelCounterIconHolder {
            get { return _counterPlaceholder; }
        }

        public ButtonNode PaytableButton {
            get { return _paytable_button; }
        }

        public ButtonNode MaxLinesButton {
            get { return _maxlines_button; }
        }

        public ButtonNode BetDecreaseButton {
            get { return _betDecrease_button; }
        }

        /// <summary>
        /// The increase buttons are the ones named "bet_button" and "lines_button"; the decrease
        /// buttons carry "Decrease" in their ids.
        /// </summary>
        public ButtonNode BetIncreaseButton {
            get { return _bet_button; }
        }

        public ButtonNode LinesDecreaseButton {
            get { return _linesDecrease_button; }
        }

        public ButtonNode LinesIncreaseButton {
            get { return _lines_button; }
        }

        /// <summary>
        /// The bet index button lies inside the bet index states node, so ShowBetIndex and
        /// HideBetIndex decide whether it can be seen.
        /// </summary>
        public ButtonNode BetIndexButton {
            get { return _betIndexBtn; }
        }

        public ButtonNode SpinButton {
            get { return _spinBtn; }
        }

        public ButtonNode SkinButton {
            get { return null; }
        }

        /// <summary>
        /// The five spin value buttons and their texts (SpinsText0 to SpinsText4) are resolved in
        /// pairs, each text from inside its own button, so index n of the button always matches
        /// index n of the text.
        /// </summary>
        public ButtonNode SpinsVal0Button {
            get { return _spinsVal0Btn; }
        }

        public ButtonNode SpinsVal1Button {
            get { return _spinsVal1Btn; }
        }

        public ButtonNode SpinsVal2Button {
            get { return _spinsVal2Btn; }
        }

        public ButtonNode SpinsVal3Button {
            get { return _spinsVal3Btn; }
        }

        public ButtonNode SpinsVal4Button {
            get { return _spinsVal4Btn; }
        }

        public ButtonNode UpgradeButton {
            get { return _upgrade_btn; }
        }

        public BitmapTextNode FreeSpinsText {
            get { return _freespins_text; }
        }

        public BitmapTextNode SpinsCountText {
            get { return _spinsCountText; }
        }

        public BitmapTextNode WinText {
            get { return _win_text; }
        }

        public BitmapTextNode TitleWinText {
            get { return _title_win; }
        }

        /// <summary>
        /// Its text is written only by UpdateTotalBetText, which SetTotalBet and
        /// OnUpgradeButtonAdded call; the same text node is reached here through the TotalBetText
        /// property.
        /// </summary>
        public BitmapTextNode TotalBetText {
            get { return _totalbet_text; }
        }

        public BitmapTextNode LinesText {
            get { return _lines_text; }
        }

        public BitmapTextNode BetText {
            get { return _bet_text; }
        }

        public BitmapTextNode InfoText {
            get { return _infoText; }
        }

        public BitmapTextNode SpinsText0 {
            get { return _spinsText0; }
        }

        public BitmapTextNode SpinsText1 {
            get { return _spinsText1; }
        }

        public BitmapTextNode SpinsText2 {
            get { return _spinsText2; }
        }

        public BitmapTextNode SpinsText3 {
            get { return _spinsText3; }
        }

        public BitmapTextNode SpinsText4 {
            get { return _spinsText4; }
        }

        /// <summary>
        /// Returns the text found inside the max bet tooltip's tip position group, so it belongs to
        /// that tooltip and is shown or hidden along with it.
        /// </summary>
        public BitmapTextNode CoinsText {
            get { return _maxBetTxt; }
        }

        public BitmapTextNode BetIndexText {
            get { return _indexTxt; }
        }

        /// <summary>
        /// Callers that add components here trigger OnUpgradeButtonAdded, which may re-enter the
        /// chests state and re-render the total bet.
        /// </summary>
        public ContainerNode CollectiblesHolder {
            get { return _chest_holder; }
        }

        public ControlNode UpgradeBtnInfoTooltipHolder {
            get { return _upgrade_btn_info_tooltip; }
        }

        public ContainerNode BackgroundHolder {
            get { return _footer_bg_holder; }
        }

        public ContainerNode SpinContourHolder {
            get { return _spinContour_holder; }
        }

        /// <summary>
        /// The spin button holder and the button holders below are color correction nodes returned
        /// as ContainerNode, which compiles because ColorCorrectionNode derives from ContainerNode.
        /// </summary>
        public ContainerNode SpinButtonHolder {
            get { return _spinButton_holder; }
        }

        public ContainerNode IncreaseBetButtonHolder {
            get { return _bet_buttonicreaseBtn_holder; }
        }

        public ContainerNode IncreaseLinesButtonHolder {
            get { return _lines_buttonicreaseBtn_holder; }
        }

        public ContainerNode DecreaseBetButtonHolder {
            get { return _betDecrease_buttondecreaseBtn_holder; }
        }

        public ContainerNode DecreaseLinesButtonHolder {
            get { return _linesDecrease_buttondecreaseBtn_holder; }
        }

        /// <summary>
        /// Like the other null-returning holders, this scene has no node for it, so callers receive
        /// null.
        /// </summary>
        public ContainerNode DecorBetLinesHolder {
            get { return null; }
        }

        public ContainerNode DecorBetHolder {
            get { return null; }
        }

        public ContainerNode SkinButtonHolder {
            get { return null; }
        }

        public ContainerNode SkinDecorHolder {
            get { return null; }
        }

        public ContainerNode MaxBetButtonHolder {
            get { return _maxBetIcon_holder; }
        }

        public ContainerNode MaxBetDecorHolder {
            get { return null; }
        }

        public ContainerNode SwitchLinesToBetHolder {
            get { return null; }
        }

        /// <summary>
        /// Returns the icon node found inside the paytable button, not the button itself, which
        /// PaytableButton exposes.
        /// </summary>
        public ContainerNode InfoButtonHolder {
            get { return _payTableIcon; }
        }

        public ContainerNode InfoButtonDecorHolder {
            get { return null; }
        }

        public ContainerNode FxHolder {
            get { return _fxHolder; }
        }

        public ContainerNode SkinTooltipHolder {
            get { return null; }
        }

        /// <summary>
        /// Returns the node looked up with the id "HGToasterHolder", the only lookup in
        /// InitializeComponents whose id does not match the field name with a leading underscore.
        /// </summary>
        public ContainerNode HatchingGiftsToasterHolder {
            get { return _hGToasterHolder; }
        }

        public ContainerNode UltraBetLabelHolder {
            get { return _ultraBetLabelHolder; }
        }

        public ContainerNode UltraBetTooltipHolder {
            get { return _ultraBetTooltipHolder; }
        }

        /// <summary>
        /// The overlay holder is found directly under SceneRoot rather than under the skinable
        /// states node, so the panel's appear and disappear events on that node do not act on it.
        /// </summary>
        public ContainerNode BetIndexWalkthroughOverlayHolder {
            get { return _overlayHolder; }
        }

        public ButtonNode BetIndexRibbonButton {
            get { return _ribbonBtn; }
        }

        /// <summary>
        /// Sends only the intro event to the ribbon state machine; the static and empty ribbon
        /// events are reachable only through the BetIndexRibbonStates wrappers.
        /// </summary>
        public void ShowBetIndexRibbon() {
            BetIndexRibbonStates_IntroRibbon();
        }

        /// <summary>
        /// Sends the outro event without checking the current ribbon state, unlike the guarded
        /// ultra bet and electricity methods further down.
        /// </summary>
        public void HideBetIndexRibbon() {
            BetIndexRibbonStates_OutroRibbon();
        }

        /// <summary>
        /// This footer has no notification node, so this method and RemoveNotification leave the
        /// scene untouched.
        /// </summary>
        public void SetNotification(string text) {
        }

        public void RemoveNotification() {
        }

        /// <summary>
        /// Lock, WithoutLock, SetLoading and SetMaintenance have empty bodies, so calling them has
        /// no effect on this footer.
        /// </summary>
        public void Lock() {
        }

        /// <summary>
        /// Returns an already completed task, so a caller awaiting the unlock continues at once and
        /// the token is never observed.
        /// </summary>
        public Task Unlock(CancellationToken token) {
            return Task.CompletedTask;
        }

        public void WithoutLock() {
        }

        public void SetLoading() {
        }

        /// <summary>
        /// The buttonType argument, including its SpinSkin default, is ignored because the body is
        /// empty.
        /// </summary>
        public void SetReady(SkinableButtonType buttonType = SkinableButtonType.SpinSkin) {
        }

        public void SetMaintenance(bool enable) {
        }

        /// <summary>
        /// Sends "on" to the skin spin states node, which contains the feature button holder
        /// exposed as FeatureButtonHolder.
        /// </summary>
        public void ShowSkinSpinUi() {
            SkinSpinStates_On();
        }

        public void HideSkinSpinUi() {
            SkinSpinStates_Off();
        }

        /// <summary>
        /// Stores the value before rendering so that OnUpgradeButtonAdded can render the same
        /// amount again later. A negative value is stored but renders nothing; for example,
        /// SetTotalBet(-1) resets to the "no bet yet" mark and keeps the old text.
        /// </summary>
        public void SetTotalBet(long totalBet) {
            _totalBet = totalBet;
            UpdateTotalBetText();
        }

        /// <summary>
        /// Maps touchable to the inverse of Disabled: passing false sets Disabled to true, and
        /// passing true enables the button.
        /// </summary>
        public void SetUpgradeButtonTouchable(bool value) {
            _upgrade_btn.Disabled = !value;
        }

        /// <summary>
        /// Sets the state first and Hidden second. Hidden is what OnUpgradeButtonAdded checks
        /// later, so after SetUpgradeButtonVisibility(false) adding a chest component neither
        /// restores the chests state nor re-renders the total bet. The "hide" state sent here also
        /// switches UpdateTotalBetText to the full format on its next call; this method does not
        /// re-render the text itself.
        /// </summary>
        public void SetUpgradeButtonVisibility(bool isChestButtonEnable) {
            if (isChestButtonEnable) {
                UpgradeBtnStates_Chests();
            } else {
                UpgradeBtnStates_Hide();
            }

            _upgrade_btn.Hidden = !isChestButtonEnable;
        }

        /// <summary>
        /// Sends "hide" only when the tooltip is in "show". In the default state, or after it has
        /// already been hidden, nothing is sent. The literals match States.Show and States.Hide,
        /// and MaxBetTooltip_Hide below sends the same event with no check.
        /// </summary>
        public void HideMaxBetTooltip() {
            if (_max_bet_tooltip.IsInState("show")) {
                _max_bet_tooltip.StateMachine.SendEvent("hide");
            }
        }

        /// <summary>
        /// The added component is not inspected; any addition while the button is visible puts the
        /// states node back into "chests" and then re-renders the total bet. That order matters
        /// because UpdateTotalBetText reads the states node, so the re-render already sees the
        /// chests state.
        /// </summary>
        private void OnUpgradeButtonAdded(AbstractNode obj) {
            if (!_upgrade_btn.Hidden) {
                UpgradeBtnStates_Chests();
                UpdateTotalBetText();
            }
        }

        /// <summary>
        /// Picks the format from two conditions. The full ToCommaSeparatedString form is used when
        /// the upgrade states node is in "hide" or the orientation is anything but Portrait. The
        /// shortened form is used only when both fail. For example, a bet of 1500 in Portrait with
        /// the upgrade states in "chests" goes through ToShortenedString, while the same bet with
        /// the states in "hide" gets the full form. A negative stored bet skips both, and the text
        /// stays as it was.
        /// </summary>
        private void UpdateTotalBetText() {
            if (_totalBet >= 0) {
                if (_upgradeBtn_states.IsInState("hide") || _screenManager.Orientation != GameOrientation.Portrait) {
                    TotalBetText.TextRenderer.Text = _totalBet.ToCommaSeparatedString();
                } else {
                    // Passes the fixed arguments 4, 3, "#.###" and RoundingMode.None to the
                    // shortening extension from Slots.Common.Utils; they are the same on every
                    // call.
                    TotalBetText.TextRenderer.Text =
                        _totalBet.ToShortenedString(4, 3, "#.###", Slots.Common.Utils.TypeExtensions.RoundingMode.None);
                }
            }
        }

        /// <summary>
        /// Runs base initialization first and then subscribes, using the chest holder resolved in
        /// InitializeComponents; if that field were still null, the += would throw a
        /// NullReferenceException.
        /// </summary>
        protected override void OnInitialize() {
            base.OnInitialize();
            _chest_holder.ComponentAdded += OnUpgradeButtonAdded;
        }

        /// <summary>
        /// Unsubscribes before base deinitialization, the reverse of OnInitialize, so the handler
        /// is detached while the chest holder is still reachable and chests added afterwards no
        /// longer touch the footer.
        /// </summary>
        protected override void OnDeinitialize() {
            _chest_holder.ComponentAdded -= OnUpgradeButtonAdded;

            base.OnDeinitialize();
        }

        /// <summary>
        /// Posts the same "disappeare" event that SkinableStates_Disappeare sends, but through
        /// PostStateMachineEventAsync with the caller's token, and returns that call's task to the
        /// caller.
        /// </summary>
        public Task HidePanelAsync(CancellationToken token) {
            return _skinableStates.PostStateMachineEventAsync("disappeare", token);
        }

        /// <summary>
        /// Counterpart of HidePanelAsync: posts "appeare" to the skinable states node, passing the
        /// token through and returning the posted task.
        /// </summary>
        public Task ShowPanelAsync(CancellationToken token) {
            return _skinableStates.PostStateMachineEventAsync("appeare", token);
        }

        /// <summary>
        /// SetReadyAnimation, SetDefaultAnimation and SetProgressAnimation have empty bodies; the
        /// progress value passed to the last one is not read.
        /// </summary>
        public void SetReadyAnimation() {
        }

        public void SetDefaultAnimation() {
        }

        public void SetProgressAnimation(int progress) {
        }

        /// <summary>
        /// Starts the ultra bet intro only from "totalUltraBetOutro" or "totalBetStatic". If the
        /// text is already in "totalUltraBetIntro" or "totalUltraBetStatic", nothing is sent, so
        /// repeated calls do not restart the intro.
        /// </summary>
        public void DisplayUltraBetText() {
            if (_totalBetTxtStates.IsInState("totalUltraBetOutro") || _totalBetTxtStates.IsInState("totalBetStatic")) {
                TotalBetTxtStates_TotalUltraBetIntro();
            }
        }

        /// <summary>
        /// Mirror of DisplayUltraBetText: sends the outro only from the intro or the ultra static
        /// state. From "totalBetStatic" or during an outro, the call does nothing.
        /// </summary>
        public void HideUltraBetText() {
            if (_totalBetTxtStates.IsInState("totalUltraBetIntro") ||
                _totalBetTxtStates.IsInState("totalUltraBetStatic")) {
                TotalBetTxtStates_TotalUltraBetOutro();
            }
        }

        /// <summary>
        /// Shows the electricity only from "hide" or "empty". While it is already in "show", the
        /// call sends nothing.
        /// </summary>
        public void DisplayUltraBetSpinButtonElectricity() {
            if (_electricityStates.IsInState("hide") || _electricityStates.IsInState("empty")) {
                ElectricityStates_Show();
            }
        }

        /// <summary>
        /// Hides only from "show". From "empty" or "hide" the state machine gets no event, so the
        /// empty state is not turned into the hide state.
        /// </summary>
        public void HideUltraBetSpinButtonElectricity() {
            if (_electricityStates.IsInState("show")) {
                ElectricityStates_Hide();
            }
        }

        /// <summary>
        /// Sends the intro to the bet index states node, which contains the bet index button and
        /// its text.
        /// </summary>
        public void ShowBetIndex() {
            BetIndexStates_Intro();
        }

        /// <summary>
        /// Sends "empty" rather than "outro", so HideBetIndex is a separate path from
        /// BetIndexStates_Outro.
        /// </summary>
        public void HideBetIndex() {
            BetIndexStates_Empty();
        }

        /// <summary>
        /// Sends "change" to the bet decor states node; BetDecoreStates_Static sends the other
        /// event this node receives from this class.
        /// </summary>
        public void ApplyGlowingEffectOnBetArea() {
            BetDecoreStates_Change();
        }

        public void HighlightBetIndexButton() {
            BetIndexStates_Highlight();
        }

        /// <summary>
        /// The increase and decrease animations are events on the bet index states node, not on the
        /// increse bet FX node inside the button, which has its own wrappers below.
        /// </summary>
        public void ShowBetIndexIncreaseAnimation() {
            BetIndexStates_Increase();
        }

        public void ShowBetIndexDecreaseAnimation() {
            BetIndexStates_Decrease();
        }
        /// <summary>
        /// From here to InitializeComponents, each method sends one States constant to one node's
        /// state machine, with no check of the current state. The generated wrappers come in
        /// groups, one group per node, in the order the nodes are resolved.
        /// </summary>
        public void SkinableStates_Default() {
            _skinableStates.StateMachine.SendEvent(States.Default);
        }

        public void SkinableStates_Appeare() {
            _skinableStates.StateMachine.SendEvent(States.Appeare);
        }

        public void SkinableStates_Disappeare() {
            _skinableStates.StateMachine.SendEvent(States.Disappeare);
        }
        /// <summary>
        /// The skip tooltip group sends "skip_show" and "skip_hide", not the plain show and hide
        /// events the other tooltips use.
        /// </summary>
        public void SkipTooltip_Default() {
            _skip_tooltip.StateMachine.SendEvent(States.Default);
        }

        public void SkipTooltip_SkipShow() {
            _skip_tooltip.StateMachine.SendEvent(States.SkipShow);
        }

        public void SkipTooltip_SkipHide() {
            _skip_tooltip.StateMachine.SendEvent(States.SkipHide);
        }
        /// <summary>
        /// The spin button takes paired up and dis events for the numbers 3, 4, 5, 6 and 8, plus
        /// the two hover events; each method sends exactly one of them.
        /// </summary>
        public void SpinBtn_NoSoundHover() {
            _spinBtn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void SpinBtn_YesSoundHover() {
            _spinBtn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void SpinBtn_Up3() {
            _spinBtn.StateMachine.SendEvent(States.Up3);
        }

        public void SpinBtn_Dis3() {
            _spinBtn.StateMachine.SendEvent(States.Dis3);
        }

        public void SpinBtn_Up4() {
            _spinBtn.StateMachine.SendEvent(States.Up4);
        }

        public void SpinBtn_Dis4() {
            _spinBtn.StateMachine.SendEvent(States.Dis4);
        }

        public void SpinBtn_Up5() {
            _spinBtn.StateMachine.SendEvent(States.Up5);
        }

        public void SpinBtn_Dis5() {
            _spinBtn.StateMachine.SendEvent(States.Dis5);
        }

        public void SpinBtn_Up6() {
            _spinBtn.StateMachine.SendEvent(States.Up6);
        }

        public void SpinBtn_Dis6() {
            _spinBtn.StateMachine.SendEvent(States.Dis6);
        }

        public void SpinBtn_Up8() {
            _spinBtn.StateMachine.SendEvent(States.Up8);
        }

        public void SpinBtn_Dis8() {
            _spinBtn.StateMachine.SendEvent(States.Dis8);
        }
        /// <summary>
        /// Unlike DisplayUltraBetSpinButtonElectricity and HideUltraBetSpinButtonElectricity, these
        /// send their event whatever state the electricity node is in.
        /// </summary>
        public void ElectricityStates_Empty() {
            _electricityStates.StateMachine.SendEvent(States.Empty);
        }

        public void ElectricityStates_Show() {
            _electricityStates.StateMachine.SendEvent(States.Show);
        }

        public void ElectricityStates_Hide() {
            _electricityStates.StateMachine.SendEvent(States.Hide);
        }
        /// <summary>
        /// The spins panel takes "hide_panel" and "show_panel", separate values from the plain
        /// "hide" and "show" in States.
        /// </summary>
        public void SpinsPanel_HidePanel() {
            _spinsPanel.StateMachine.SendEvent(States.HidePanel);
        }

        public void SpinsPanel_ShowPanel() {
            _spinsPanel.StateMachine.SendEvent(States.ShowPanel);
        }
        /// <summary>
        /// Each spin value button group sends the same three events (no-sound hover, sound hover
        /// and up) to its own button; only the target node changes between groups.
        /// </summary>
        public void SpinsVal2Btn_NoSoundHover() {
            _spinsVal2Btn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void SpinsVal2Btn_YesSoundHover() {
            _spinsVal2Btn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void SpinsVal2Btn_Up() {
            _spinsVal2Btn.StateMachine.SendEvent(States.Up);
        }
        public void SpinsVal1Btn_NoSoundHover() {
            _spinsVal1Btn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void SpinsVal1Btn_YesSoundHover() {
            _spinsVal1Btn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void SpinsVal1Btn_Up() {
            _spinsVal1Btn.StateMachine.SendEvent(States.Up);
        }
        public void SpinsVal0Btn_NoSoundHover() {
            _spinsVal0Btn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void SpinsVal0Btn_YesSoundHover() {
            _spinsVal0Btn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void SpinsVal0Btn_Up() {
            _spinsVal0Btn.StateMachine.SendEvent(States.Up);
        }
        public void SpinsVal4Btn_NoSoundHover() {
            _spinsVal4Btn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void SpinsVal4Btn_YesSoundHover() {
            _spinsVal4Btn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void SpinsVal4Btn_Up() {
            _spinsVal4Btn.StateMachine.SendEvent(States.Up);
        }
        public void SpinsVal3Btn_NoSoundHover() {
            _spinsVal3Btn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void SpinsVal3Btn_YesSoundHover() {
            _spinsVal3Btn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void SpinsVal3Btn_Up() {
            _spinsVal3Btn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// MaxBetTooltip_Hide sends "hide" even when the tooltip is not showing; HideMaxBetTooltip
        /// is the checked version.
        /// </summary>
        public void MaxBetTooltip_Default() {
            _max_bet_tooltip.StateMachine.SendEvent(States.Default);
        }

        public void MaxBetTooltip_Show() {
            _max_bet_tooltip.StateMachine.SendEvent(States.Show);
        }

        public void MaxBetTooltip_Hide() {
            _max_bet_tooltip.StateMachine.SendEvent(States.Hide);
        }
        /// <summary>
        /// The interface states node contains most of the bet, win and indicator nodes, so its
        /// default, big bet and multiplier events act on that whole part of the footer.
        /// </summary>
        public void InterfaceStates_Default() {
            _interfaceStates.StateMachine.SendEvent(States.Default);
        }

        public void InterfaceStates_Bigbet() {
            _interfaceStates.StateMachine.SendEvent(States.Bigbet);
        }

        public void InterfaceStates_Multiplier() {
            _interfaceStates.StateMachine.SendEvent(States.Multiplier);
        }
        public void SkinablePositionStates_Right() {
            _skinablePositionStates.StateMachine.SendEvent(States.Right);
        }

        public void SkinablePositionStates_Left() {
            _skinablePositionStates.StateMachine.SendEvent(States.Left);
        }
        /// <summary>
        /// The max lines button takes the largest event set in this class: up and dis events in
        /// plain, numbered, max bet and toggle max bet variants.
        /// </summary>
        public void MaxlinesButton_NoSoundHover() {
            _maxlines_button.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void MaxlinesButton_YesSoundHover() {
            _maxlines_button.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void MaxlinesButton_Up3MaxBet() {
            _maxlines_button.StateMachine.SendEvent(States.Up3MaxBet);
        }

        public void MaxlinesButton_Dis3MaxBet() {
            _maxlines_button.StateMachine.SendEvent(States.Dis3MaxBet);
        }

        public void MaxlinesButton_Up() {
            _maxlines_button.StateMachine.SendEvent(States.Up);
        }

        public void MaxlinesButton_Dis() {
            _maxlines_button.StateMachine.SendEvent(States.Dis);
        }

        public void MaxlinesButton_UpMaxBet() {
            _maxlines_button.StateMachine.SendEvent(States.UpMaxBet);
        }

        public void MaxlinesButton_DisMaxBet() {
            _maxlines_button.StateMachine.SendEvent(States.DisMaxBet);
        }

        public void MaxlinesButton_Up2() {
            _maxlines_button.StateMachine.SendEvent(States.Up2);
        }

        public void MaxlinesButton_Dis2() {
            _maxlines_button.StateMachine.SendEvent(States.Dis2);
        }

        public void MaxlinesButton_Up2MaxBet() {
            _maxlines_button.StateMachine.SendEvent(States.Up2MaxBet);
        }

        public void MaxlinesButton_Dis2MaxBet() {
            _maxlines_button.StateMachine.SendEvent(States.Dis2MaxBet);
        }

        public void MaxlinesButton_UpTougleMaxBet() {
            _maxlines_button.StateMachine.SendEvent(States.UpTougleMaxBet);
        }

        public void MaxlinesButton_DisTougleMaxBet() {
            _maxlines_button.StateMachine.SendEvent(States.DisTougleMaxBet);
        }
        /// <summary>
        /// ShowSkinSpinUi and HideSkinSpinUi call these two methods.
        /// </summary>
        public void SkinSpinStates_On() {
            _skinSpinStates.StateMachine.SendEvent(States.On);
        }

        public void SkinSpinStates_Off() {
            _skinSpinStates.StateMachine.SendEvent(States.Off);
        }
        /// <summary>
        /// These methods target the loading node inside the feature button holder, which itself
        /// lies inside the skin spin states node.
        /// </summary>
        public void FeatureBtnLoading_Loading() {
            _featureBtnLoading.StateMachine.SendEvent(States.Loading);
        }

        public void FeatureBtnLoading_Loading1() {
            _featureBtnLoading.StateMachine.SendEvent(States.Loading1);
        }

        public void FeatureBtnLoading_Empty() {
            _featureBtnLoading.StateMachine.SendEvent(States.Empty);
        }
        public void PaytableButton_NoSoundHover() {
            _paytable_button.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void PaytableButton_YesSoundHover() {
            _paytable_button.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void PaytableButton_Up() {
            _paytable_button.StateMachine.SendEvent(States.Up);
        }

        public void PaytableButton_Dis() {
            _paytable_button.StateMachine.SendEvent(States.Dis);
        }

        public void PaytableButton_Up2() {
            _paytable_button.StateMachine.SendEvent(States.Up2);
        }

        public void PaytableButton_Dis2() {
            _paytable_button.StateMachine.SendEvent(States.Dis2);
        }
        /// <summary>
        /// The switch states node contains both upgrade control nodes: upgradeControlB holds the
        /// bet texts and buttons, and upgradeControlL holds the lines ones.
        /// </summary>
        public void SwitchStates_ShowBet() {
            _switchStates.StateMachine.SendEvent(States.ShowBet);
        }

        public void SwitchStates_ShowLines() {
            _switchStates.StateMachine.SendEvent(States.ShowLines);
        }
        public void UpgradeControlB_HideUpgrade() {
            _upgradeControlB.StateMachine.SendEvent(States.HideUpgrade);
        }

        public void UpgradeControlB_ShowUpgrade() {
            _upgradeControlB.StateMachine.SendEvent(States.ShowUpgrade);
        }
        public void BetDecoreStates_Static() {
            _betDecoreStates.StateMachine.SendEvent(States.Static);
        }

        public void BetDecoreStates_Change() {
            _betDecoreStates.StateMachine.SendEvent(States.Change);
        }
        /// <summary>
        /// These send their event directly. DisplayUltraBetText and HideUltraBetText use the intro
        /// and outro events only after checking the current state.
        /// </summary>
        public void TotalBetTxtStates_TotalBetStatic() {
            _totalBetTxtStates.StateMachine.SendEvent(States.TotalBetStatic);
        }

        public void TotalBetTxtStates_TotalUltraBetIntro() {
            _totalBetTxtStates.StateMachine.SendEvent(States.TotalUltraBetIntro);
        }

        public void TotalBetTxtStates_TotalUltraBetStatic() {
            _totalBetTxtStates.StateMachine.SendEvent(States.TotalUltraBetStatic);
        }

        public void TotalBetTxtStates_TotalUltraBetOutro() {
            _totalBetTxtStates.StateMachine.SendEvent(States.TotalUltraBetOutro);
        }
        /// <summary>
        /// Both bet button groups take an extra "upbigbet" and "disbigbet" pair that the lines
        /// buttons do not receive.
        /// </summary>
        public void BetDecreaseButton_NoSoundHover() {
            _betDecrease_button.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void BetDecreaseButton_YesSoundHover() {
            _betDecrease_button.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void BetDecreaseButton_Up() {
            _betDecrease_button.StateMachine.SendEvent(States.Up);
        }

        public void BetDecreaseButton_Dis() {
            _betDecrease_button.StateMachine.SendEvent(States.Dis);
        }

        public void BetDecreaseButton_Upbigbet() {
            _betDecrease_button.StateMachine.SendEvent(States.Upbigbet);
        }

        public void BetDecreaseButton_Disbigbet() {
            _betDecrease_button.StateMachine.SendEvent(States.Disbigbet);
        }
        public void BetButton_NoSoundHover() {
            _bet_button.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void BetButton_YesSoundHover() {
            _bet_button.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void BetButton_Up() {
            _bet_button.StateMachine.SendEvent(States.Up);
        }

        public void BetButton_Dis() {
            _bet_button.StateMachine.SendEvent(States.Dis);
        }

        public void BetButton_Upbigbet() {
            _bet_button.StateMachine.SendEvent(States.Upbigbet);
        }

        public void BetButton_Disbigbet() {
            _bet_button.StateMachine.SendEvent(States.Disbigbet);
        }
        public void UpgradeControlL_HideUpgrade() {
            _upgradeControlL.StateMachine.SendEvent(States.HideUpgrade);
        }

        public void UpgradeControlL_ShowUpgrade() {
            _upgradeControlL.StateMachine.SendEvent(States.ShowUpgrade);
        }
        public void LinesDecreaseButton_NoSoundHover() {
            _linesDecrease_button.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void LinesDecreaseButton_YesSoundHover() {
            _linesDecrease_button.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void LinesDecreaseButton_Up() {
            _linesDecrease_button.StateMachine.SendEvent(States.Up);
        }

        public void LinesDecreaseButton_Dis() {
            _linesDecrease_button.StateMachine.SendEvent(States.Dis);
        }
        public void LinesButton_NoSoundHover() {
            _lines_button.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void LinesButton_YesSoundHover() {
            _lines_button.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void LinesButton_Up() {
            _lines_button.StateMachine.SendEvent(States.Up);
        }

        public void LinesButton_Dis() {
            _lines_button.StateMachine.SendEvent(States.Dis);
        }
        /// <summary>
        /// The switch button takes "up_lines" and "up_bet" rather than the plain "up" event, plus
        /// an "empty" event.
        /// </summary>
        public void SwitchBtn_NoSoundHover() {
            _switchBtn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void SwitchBtn_YesSoundHover() {
            _switchBtn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void SwitchBtn_UpLines() {
            _switchBtn.StateMachine.SendEvent(States.UpLines);
        }

        public void SwitchBtn_UpBet() {
            _switchBtn.StateMachine.SendEvent(States.UpBet);
        }

        public void SwitchBtn_Empty() {
            _switchBtn.StateMachine.SendEvent(States.Empty);
        }
        /// <summary>
        /// The win text states node holds the win text node exposed as WinText.
        /// </summary>
        public void WinTextStates_Amount() {
            _winTextStates.StateMachine.SendEvent(States.Amount);
        }

        public void WinTextStates_GoodLuck() {
            _winTextStates.StateMachine.SendEvent(States.GoodLuck);
        }
        /// <summary>
        /// Custom indicator content goes in the custom indicator holder under this node, which
        /// CustomIndicatorHolder exposes.
        /// </summary>
        public void Indicator_Empty() {
            _indicator.StateMachine.SendEvent(States.Empty);
        }

        public void Indicator_Freespins() {
            _indicator.StateMachine.SendEvent(States.Freespins);
        }

        public void Indicator_Pickstuff() {
            _indicator.StateMachine.SendEvent(States.Pickstuff);
        }

        public void Indicator_CustomIndicator() {
            _indicator.StateMachine.SendEvent(States.CustomIndicator);
        }
        public void UpgradeBtn_NoSoundHover() {
            _upgrade_btn.StateMachine.SendEvent(States.NoSoundHover);
        }

        public void UpgradeBtn_YesSoundHover() {
            _upgrade_btn.StateMachine.SendEvent(States.YesSoundHover);
        }

        public void UpgradeBtn_Up() {
            _upgrade_btn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// Changes only the state. Unlike SetUpgradeButtonVisibility, it leaves the button's Hidden
        /// flag and the total bet text alone, although the next UpdateTotalBetText will see the new
        /// state.
        /// </summary>
        public void UpgradeBtnStates_Hide() {
            _upgradeBtn_states.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// OnUpgradeButtonAdded and SetUpgradeButtonVisibility call this too; any state other than
        /// "hide" lets a Portrait screen use the shortened total bet.
        /// </summary>
        public void UpgradeBtnStates_Chests() {
            _upgradeBtn_states.StateMachine.SendEvent(States.Chests);
        }

        public void UpgradeBtnStates_Tickets() {
            _upgradeBtn_states.StateMachine.SendEvent(States.Tickets);
        }

        public void UpgradeBtnStates_Anim() {
            _upgradeBtn_states.StateMachine.SendEvent(States.Anim);
        }
        public void FooterSplash_Hide() {
            _footer_splash.StateMachine.SendEvent(States.Hide);
        }

        public void FooterSplash_Win() {
            _footer_splash.StateMachine.SendEvent(States.Win);
        }
        public void SoundParticle_Off() {
            _soundParticle.StateMachine.SendEvent(States.Off);
        }

        public void SoundParticle_On() {
            _soundParticle.StateMachine.SendEvent(States.On);
        }
        /// <summary>
        /// ShowBetIndexRibbon and HideBetIndexRibbon cover only the intro and outro events; the
        /// empty and static events are sent only from here.
        /// </summary>
        public void BetIndexRibbonStates_Empty() {
            _betIndexRibbonStates.StateMachine.SendEvent(States.Empty);
        }

        public void BetIndexRibbonStates_IntroRibbon() {
            _betIndexRibbonStates.StateMachine.SendEvent(States.IntroRibbon);
        }

        public void BetIndexRibbonStates_StaticRibbon() {
            _betIndexRibbonStates.StateMachine.SendEvent(States.StaticRibbon);
        }

        public void BetIndexRibbonStates_OutroRibbon() {
            _betIndexRibbonStates.StateMachine.SendEvent(States.OutroRibbon);
        }
        /// <summary>
        /// The ribbon button is found inside the inner ribbon container, so it is only reachable
        /// while that container is part of the ribbon states node.
        /// </summary>
        public void RibbonBtn_Up() {
            _ribbonBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// HideBetIndex calls the empty wrapper, ShowBetIndex the intro one, and the increase,
        /// decrease and highlight wrappers back the matching public animation methods.
        /// </summary>
        public void BetIndexStates_Empty() {
            _betIndexStates.StateMachine.SendEvent(States.Empty);
        }

        public void BetIndexStates_Intro() {
            _betIndexStates.StateMachine.SendEvent(States.Intro);
        }

        public void BetIndexStates_Decrease() {
            _betIndexStates.StateMachine.SendEvent(States.Decrease);
        }

        public void BetIndexStates_Static() {
            _betIndexStates.StateMachine.SendEvent(States.Static);
        }

        public void BetIndexStates_Increase() {
            _betIndexStates.StateMachine.SendEvent(States.Increase);
        }

        public void BetIndexStates_Highlight() {
            _betIndexStates.StateMachine.SendEvent(States.Highlight);
        }

        public void BetIndexStates_Outro() {
            _betIndexStates.StateMachine.SendEvent(States.Outro);
        }
        public void BetIndexBtn_Up() {
            _betIndexBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// The increse bet FX node is found inside the bet index button; its events are the only
        /// ones in States whose values start with an uppercase letter.
        /// </summary>
        public void IncreseBetFx_StaticIncrese() {
            _increseBetFx.StateMachine.SendEvent(States.StaticIncrese);
        }

        public void IncreseBetFx_ChangeIncrese() {
            _increseBetFx.StateMachine.SendEvent(States.ChangeIncrese);
        }

        public void IncreseBetFx_Highlight() {
            _increseBetFx.StateMachine.SendEvent(States.Highlight);
        }
        public void UpgradeBtnTooltip_Default() {
            _upgrade_btn_tooltip.StateMachine.SendEvent(States.Default);
        }

        public void UpgradeBtnTooltip_Show() {
            _upgrade_btn_tooltip.StateMachine.SendEvent(States.Show);
        }

        public void UpgradeBtnTooltip_Hide() {
            _upgrade_btn_tooltip.StateMachine.SendEvent(States.Hide);
        }
        public void MinBetTooltip_Default() {
            _min_bet_tooltip.StateMachine.SendEvent(States.Default);
        }

        public void MinBetTooltip_Show() {
            _min_bet_tooltip.StateMachine.SendEvent(States.Show);
        }

        public void MinBetTooltip_Hide() {
            _min_bet_tooltip.StateMachine.SendEvent(States.Hide);
        }
        /// <summary>
        /// The win folder states node contains the win holder exposed as WinHolder, so these events
        /// act on that holder.
        /// </summary>
        public void WinFolderStates_Default() {
            _winFolderStates.StateMachine.SendEvent(States.Default);
        }

        public void WinFolderStates_Bigbet() {
            _winFolderStates.StateMachine.SendEvent(States.Bigbet);
        }

        public void WinFolderStates_Multiplier() {
            _winFolderStates.StateMachine.SendEvent(States.Multiplier);
        }

        /// <summary>
        /// Fills every node field in parent-before-child order. Each lookup starts at a field set
        /// earlier in this method, so moving a line above the one that resolves its parent leaves
        /// the parent null when the line runs. base.InitializeComponents is called last, after all
        /// fields are set.
        /// </summary>
        protected override void InitializeComponents() {
            // Starts from _sceneObject, which comes from the UiControl base, and finds the
            // projection bounds root that every later lookup descends from.
            _sceneRoot = _sceneObject.FindById<ProjectionBoundsNode>("SceneRoot");
            _overlayHolder = _sceneRoot.FindById<ContainerNode>("overlayHolder");
            _skinableStates = _sceneRoot.FindById<ControlNode>("skinableStates");
            _wheelPlaceholder = _skinableStates.FindById<ContainerNode>("wheelPlaceholder");
            _footer_bg_holder = _skinableStates.FindById<ContainerNode>("footer_bg_holder");
            _fxHolder = _skinableStates.FindById<ContainerNode>("fxHolder");
            _counterPlaceholder = _skinableStates.FindById<ContainerNode>("counterPlaceholder");
            _skip_tooltip = _skinableStates.FindById<ControlNode>("skip_tooltip");
            _cashBackTeaserPlaceholder = _skinableStates.FindById<ContainerNode>("cashBackTeaserPlaceholder");
            _spinBtn = _skinableStates.FindById<ButtonNode>("spinBtn");
            _spinsPanel = _skinableStates.FindById<ControlNode>("SpinsPanel");
            _max_bet_tooltip = _skinableStates.FindById<ControlNode>("max_bet_tooltip");
            _interfaceStates = _skinableStates.FindById<ControlNode>("interfaceStates");
            _betIndexRibbonStates = _skinableStates.FindById<ControlNode>("betIndexRibbonStates");
            _betIndexStates = _skinableStates.FindById<ControlNode>("betIndexStates");
            _upgrade_btn_tooltip = _skinableStates.FindById<ControlNode>("upgrade_btn_tooltip");
            _upgrade_btn_info_tooltip = _skinableStates.FindById<ControlNode>("upgrade_btn_info_tooltip");
            _min_bet_tooltip = _skinableStates.FindById<ControlNode>("min_bet_tooltip");
            _winFolderStates = _skinableStates.FindById<ControlNode>("winFolderStates");
            _ultraBetTooltipHolder = _skinableStates.FindById<ContainerNode>("ultraBetTooltipHolder");
            // These four nodes are looked up inside the spin button, so the spin button lookup
            // must come first.
            _spinButton_holder = _spinBtn.FindById<ColorCorrectionNode>("spinButton_holder");
            _spinContour_holder = _spinBtn.FindById<ContainerNode>("spinContour_holder");
            _spinsCountText = _spinBtn.FindById<BitmapTextNode>("SpinsCountText");
            _electricityStates = _spinBtn.FindById<ControlNode>("electricityStates");
            _spinsVal2Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal2Btn");
            _spinsVal1Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal1Btn");
            _spinsVal0Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal0Btn");
            _spinsVal4Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal4Btn");
            _spinsVal3Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal3Btn");
            _tooltipTipPosition = _max_bet_tooltip.FindById<LinearLayoutGroupNode>("tooltipTipPosition");
            _skinablePositionStates = _interfaceStates.FindById<ControlNode>("skinablePositionStates");
            _paytable_button = _interfaceStates.FindById<ButtonNode>("paytable_button");
            _switchStates = _interfaceStates.FindById<ControlNode>("switchStates");
            _switchBtn = _interfaceStates.FindById<ButtonNode>("switchBtn");
            _title_win = _interfaceStates.FindById<BitmapTextNode>("title_win");
            _winTextStates = _interfaceStates.FindById<ControlNode>("winTextStates");
            _ultraBetLabelHolder = _interfaceStates.FindById<ContainerNode>("ultraBetLabelHolder");
            _indicator = _interfaceStates.FindById<ControlNode>("indicator");
            _upgrade_btn = _interfaceStates.FindById<ButtonNode>("upgrade_btn");
            _hGToasterHolder = _interfaceStates.FindById<ContainerNode>("HGToasterHolder");
            _footer_splash = _interfaceStates.FindById<ControlNode>("footer_splash");
            _soundParticle = _interfaceStates.FindById<ControlNode>("soundParticle");
            _title_bet = _interfaceStates.FindById<BitmapTextNode>("title_bet");
            _bet_text = _interfaceStates.FindById<BitmapTextNode>("bet_text");
            // Searches inside the control node for a container that has the same id,
            // "betIndexRibbonStates"; the ribbon button lookup further down depends on this inner
            // container.
            _betIndexRibbonStatesbetIndexRibbonStates = _betIndexRibbonStates.FindById<ContainerNode>("betIndexRibbonStates");
            _betIndexBtn = _betIndexStates.FindById<ButtonNode>("betIndexBtn");
            _win_holder = _winFolderStates.FindById<ControlNode>("win_holder");
            _spinsText2 = _spinsVal2Btn.FindById<BitmapTextNode>("SpinsText2");
            _spinsText1 = _spinsVal1Btn.FindById<BitmapTextNode>("SpinsText1");
            _spinsText0 = _spinsVal0Btn.FindById<BitmapTextNode>("SpinsText0");
            _spinsText4 = _spinsVal4Btn.FindById<BitmapTextNode>("SpinsText4");
            _spinsText3 = _spinsVal3Btn.FindById<BitmapTextNode>("SpinsText3");
            // The text behind CoinsText is two levels under the max bet tooltip, reached through
            // the tip position layout group resolved earlier.
            _maxBetTxt = _tooltipTipPosition.FindById<BitmapTextNode>("maxBetTxt");
            _maxlines_button = _skinablePositionStates.FindById<ButtonNode>("maxlines_button");
            _skinSpinStates = _skinablePositionStates.FindById<ControlNode>("skinSpinStates");
            _payTableIcon = _paytable_button.FindById<ColorCorrectionNode>("payTableIcon");
            _upgradeControlB = _switchStates.FindById<ControlNode>("upgradeControlB");
            _upgradeControlL = _switchStates.FindById<ControlNode>("upgradeControlL");
            _decorBetAndLine_holder = _switchBtn.FindById<ContainerNode>("decorBetAndLine_holder");
            _win_text = _winTextStates.FindById<BitmapTextNode>("win_text");
            _scatter_sprite = _indicator.FindById<MaskTextureNode>("scatter_sprite");
            _custom_indicator = _indicator.FindById<ContainerNode>("custom_indicator");
            _upgradeBtn_states = _upgrade_btn.FindById<ControlNode>("upgradeBtn_states");
            _ribbonBtn = _betIndexRibbonStatesbetIndexRibbonStates.FindById<ButtonNode>("ribbonBtn");
            _indexTxt = _betIndexBtn.FindById<BitmapTextNode>("indexTxt");
            _increseBetFx = _betIndexBtn.FindById<ControlNode>("increseBetFx");
            _maxBetIcon_holder = _maxlines_button.FindById<ColorCorrectionNode>("maxBetIcon_holder");
            _featureBtnHolder = _skinSpinStates.FindById<ContainerNode>("featureBtnHolder");
            _betDecoreStates = _upgradeControlB.FindById<ControlNode>("betDecoreStates");
            _totalBetTxtStates = _upgradeControlB.FindById<ControlNode>("totalBetTxtStates");
            _totalbet_text = _upgradeControlB.FindById<BitmapTextNode>("totalbet_text");
            _betDecrease_button = _upgradeControlB.FindById<ButtonNode>("betDecrease_button");
            _bet_button = _upgradeControlB.FindById<ButtonNode>("bet_button");
            _lines_text = _upgradeControlL.FindById<BitmapTextNode>("lines_text");
            _linesDecrease_button = _upgradeControlL.FindById<ButtonNode>("linesDecrease_button");
            _lines_button = _upgradeControlL.FindById<ButtonNode>("lines_button");
            // The free spin holder, free spins text and info text all sit under the scatter sprite
            // mask, which is itself under the indicator.
            _free_spin_holder = _scatter_sprite.FindById<ControlNode>("free_spin_holder");
            _freespins_text = _scatter_sprite.FindById<BitmapTextNode>("freespins_text");
            _infoText = _scatter_sprite.FindById<BitmapTextNode>("InfoText");
            _anim_holders = _upgradeBtn_states.FindById<ContainerNode>("anim_holders");
            _featureBtnLoading = _featureBtnHolder.FindById<ControlNode>("featureBtnLoading");
            // OnInitialize subscribes to ComponentAdded on this node, which is reached through the
            // anim holders container under the upgrade button states node.
            _chest_holder = _anim_holders.FindById<RenderStatesNode>("chest_holder");
            _tickets_holder = _anim_holders.FindById<RenderStatesNode>("tickets_holder");
            // Both decrease buttons contain a child with the id "decreaseBtn_holder". Starting
            // each lookup at its own button keeps the two fields on different nodes, and the
            // increase holders on the next lines use the same scheme with "icreaseBtn_holder".
            _betDecrease_buttondecreaseBtn_holder = _betDecrease_button.FindById<ColorCorrectionNode>("decreaseBtn_holder");
            _linesDecrease_buttondecreaseBtn_holder = _linesDecrease_button.FindById<ColorCorrectionNode>("decreaseBtn_holder");
            _bet_buttonicreaseBtn_holder = _bet_button.FindById<ColorCorrectionNode>("icreaseBtn_holder");
            _lines_buttonicreaseBtn_holder = _lines_button.FindById<ColorCorrectionNode>("icreaseBtn_holder");
            // Goes one level deeper into each decrease holder for the sprite with the id
            // "decreaseHolder"; each holder field must already be set.
            _betDecrease_buttondecreaseBtn_holderdecreaseHolder = _betDecrease_buttondecreaseBtn_holder.FindById<SpriteNode>("decreaseHolder");
            _linesDecrease_buttondecreaseBtn_holderdecreaseHolder = _linesDecrease_buttondecreaseBtn_holder.FindById<SpriteNode>("decreaseHolder");
            // Called only after every field is assigned, so anything the base does at this point
            // finds the nodes in place.
            base.InitializeComponents();
        }
        /// <summary>
        /// Holds the event names sent to node state machines. Several names, such as "up", "hide",
        /// "empty" and "default", are shared by many nodes. The guarded methods pass some of the
        /// same values to IsInState as literals, so a renamed constant would no longer match those
        /// checks. Each value has to match the event and state names the scene's state machines
        /// define.
        /// </summary>
        public static class States {
            public const string Default = "default";
            public const string Appeare = "appeare";
            public const string Disappeare = "disappeare";
            public const string SkipShow = "skip_show";
            public const string SkipHide = "skip_hide";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up3 = "up3";
            public const string Dis3 = "dis3";
            public const string Up4 = "up4";
            public const string Dis4 = "dis4";
            public const string Up5 = "up5";
            public const string Dis5 = "dis5";
            public const string Up6 = "up6";
            public const string Dis6 = "dis6";
            public const string Up8 = "up8";
            public const string Dis8 = "dis8";
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string HidePanel = "hide_panel";
            public const string ShowPanel = "show_panel";
            public const string Up = "up";
            public const string Bigbet = "bigbet";
            public const string Multiplier = "multiplier";
            public const string Right = "right";
            public const string Left = "left";
            public const string Up3MaxBet = "up3_max_bet";
            public const string Dis3MaxBet = "dis3_max_bet";
            public const string Dis = "dis";
            public const string UpMaxBet = "up_max_bet";
            public const string DisMaxBet = "dis_max_bet";
            public const string Up2 = "up2";
            public const string Dis2 = "dis2";
            public const string Up2MaxBet = "up2_max_bet";
            public const string Dis2MaxBet = "dis2_max_bet";
            public const string UpTougleMaxBet = "up_tougle_max_bet";
            public const string DisTougleMaxBet = "dis_tougle_max_bet";
            public const string On = "on";
            public const string Off = "off";
            public const string Loading = "loading";
            public const string Loading1 = "loading1";
            public const string ShowBet = "showBet";
            public const string ShowLines = "showLines";
            public const string HideUpgrade = "hideUpgrade";
            public const string ShowUpgrade = "showUpgrade";
            public const string Static = "static";
            public const string Change = "change";
            public const string TotalBetStatic = "totalBetStatic";
            public const string TotalUltraBetIntro = "totalUltraBetIntro";
            public const string TotalUltraBetStatic = "totalUltraBetStatic";
            public const string TotalUltraBetOutro = "totalUltraBetOutro";
            public const string Upbigbet = "upbigbet";
            public const string Disbigbet = "disbigbet";
            public const string UpLines = "up_lines";
            public const string UpBet = "up_bet";
            public const string Amount = "amount";
            public const string GoodLuck = "goodLuck";
            public const string Freespins = "freespins";
            public const string Pickstuff = "pickstuff";
            public const string CustomIndicator = "custom_indicator";
            public const string Chests = "chests";
            public const string Tickets = "tickets";
            public const string Anim = "anim";
            public const string Win = "win";
            public const string IntroRibbon = "introRibbon";
            public const string StaticRibbon = "staticRibbon";
            public const string OutroRibbon = "outroRibbon";
            public const string Intro = "intro";
            public const string Decrease = "decrease";
            public const string Increase = "increase";
            public const string Highlight = "highlight";
            public const string Outro = "outro";
            public const string StaticIncrese = "StaticIncrese";
            public const string ChangeIncrese = "ChangeIncrese";
        }
    }
}
