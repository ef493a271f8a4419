/*
 * Binds the portrait in-slot footer scene to typed node fields, exposes those nodes through the
 * footer interfaces, and changes the footer's look by sending named events to each node's state
 * machine. InitializeComponents resolves nodes by id, top-down from scene_bounds through SceneRoot
 * and interfaceStates into nested children, so each lookup needs its parent found first. The one
 * piece of real logic is the total-bet text: SetTotalBet stores the amount, and UpdateTotalBetText
 * picks a full or shortened format from the upgrade button's state node. The chest holder's
 * ComponentAdded hook, attached in OnInitialize and removed in OnDeinitialize, redraws that text
 * when content arrives.
 */
using Monosyne.Components;
using Monosyne.Expressions;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Monosyne.Utils;
using Slots.Common.Constants;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Settings;
using Slots.Common.SuperBonus;
using Slots.Common.Utils;
using TypeExtensions = Slots.Common.Utils.TypeExtensions;

namespace Slots.Common.SlotUi.Footer.Portrait
{
  /// <summary>
  /// Ties this control to its footer scene resource; every id passed to FindById in
  /// InitializeComponents names a node inside that scene.
  /// </summary>
  [DynamicSceneResource("FooterInSlotPortrait/FooterInSlotPortrait/scene{Skinable}.object", AsyncStates.No)]
  public class FooterPortraitUiControl : UiControl, ISlotFooter, IWheelIconFooter, ISuperBonusMaskContainable
  {
    /// <summary>
    /// Node references filled only by InitializeComponents; until it runs they hold the default
    /// null, so every member below that touches them needs the components initialized first.
    /// </summary>
    protected LinearLayoutGroupNode _scene_bounds;
    protected BoundsLayoutElementNode _sceneRoot;
    protected ControlNode _footer_bounds;
    protected ControlNode _interfaceStates;
    protected ButtonNode _spin_button;
    protected ControlNode _wheelPlaceholder;
    protected ControlNode _superBonusMaskStates;
    protected ControlNode _counterPlaceholder;
    protected ButtonNode _betDecrease_button;
    protected ButtonNode _bet_button;
    protected BitmapTextNode _totalbet_text;
    protected ButtonNode _paytable_button;
    protected ButtonNode _skinButton;
    protected ButtonNode _maxlines_button;
    protected BitmapTextNode _title_win;
    protected BitmapTextNode _win_text;
    protected ButtonNode _upgrade_btn;
    protected ControlNode _footer_splash;
    protected ControlNode _soundParticle;
    protected ButtonNode _linesDecrease_button;
    protected ButtonNode _lines_button;
    protected BitmapTextNode _title_lines;
    protected BitmapTextNode _lines_text;
    protected BitmapTextNode _title_bet;
    protected BitmapTextNode _bet_text;
    protected BitmapTextNode _title_total_bet;
    protected ControlNode _indicator;
    protected ControlNode _spinsPanel;
    protected ControlNode _max_bet_tooltip;
    protected ControlNode _skip_tooltip;
    protected ControlNode _winFolderStates;
    protected ControlNode _cashBackTeaserPlaceholder;
    protected ControlNode _min_bet_tooltip;
    protected ControlNode _upgrade_btn_tooltip;
    protected ControlNode _upgrade_btn_info_tooltip;
    protected BitmapTextNode _spinsCountText;
    protected ControlNode _upgradeBtn_states;


    /// <summary>
    /// Nodes found one level deeper, under nodes from the group above: indicator, spins panel,
    /// max-bet tooltip, win folder and upgrade-button states.
    /// </summary>
    protected ContainerNode _scatter_sprite;
    protected ContainerNode _custom_indicator;
    protected ButtonNode _spinsVal0Btn;
    protected ButtonNode _spinsVal1Btn;
    protected ButtonNode _spinsVal2Btn;
    protected ButtonNode _spinsVal3Btn;
    protected ButtonNode _spinsVal4Btn;
    protected BitmapTextNode _text_coins;
    protected ControlNode _win_holder;
    protected ContainerNode _anim_holders;
    protected ControlNode _free_spin_holder;
    protected BitmapTextNode _freespins_text;
    protected BitmapTextNode _infoText;
    protected BitmapTextNode _spinsText0;
    protected BitmapTextNode _spinsText1;
    protected BitmapTextNode _spinsText2;
    protected BitmapTextNode _spinsText3;
    protected BitmapTextNode _spinsText4;
    protected ContainerNode _chest_holder;
    protected ContainerNode _tickets_holder;
    /// <summary>
    /// Minus one means no total bet has been set yet; UpdateTotalBetText writes nothing while the
    /// value is negative, so an early chest addition leaves the text untouched.
    /// </summary>
    private long _totalBet = -1;

    /// <summary>
    /// Only hands the node to the base class; the child nodes are looked up later in
    /// InitializeComponents, not here.
    /// </summary>
    public FooterPortraitUiControl(AbstractNode node) : base(node)
    {
    }

    /// <summary>
    /// The control is its own scene object, so callers get this instance rather than a child node.
    /// </summary>
    public AbstractNode SceneObject => this;
    public ContainerNode RootComponent => _sceneRoot;
    public ControlNode SpinsPanel => _spinsPanel;
    public ControlNode BorderIndicator => _indicator;
    public ControlNode SkipTooltip => _skip_tooltip;
    public ControlNode MaxBetTooltip => _max_bet_tooltip;
    public ControlNode MinBetTooltip => _min_bet_tooltip;
    public ControlNode WinHolder => _win_holder;
    public ControlNode SplashHolder => _footer_splash;
    /// <summary>
    /// Always null in this footer, so callers going through ISlotFooter must handle a missing
    /// bounds group.
    /// </summary>
    public LinearLayoutGroupNode FooterBounds => null;
    public ContainerNode FreeSpinHolder => _free_spin_holder;
    public ContainerNode CustomIndicatorHolder => _custom_indicator;
    /// <summary>
    /// Placeholder nodes are found as ControlNode but handed out as ContainerNode to the wheel-icon
    /// interface.
    /// </summary>
    public ContainerNode SuperBonusWheelIconHolder => _wheelPlaceholder;
    public ContainerNode SuperBonusWheelCounterIconHolder => _counterPlaceholder;
    public ButtonNode PaytableButton => _paytable_button;
    public ButtonNode MaxLinesButton => _maxlines_button;
    public ButtonNode BetDecreaseButton => _betDecrease_button;
    public ButtonNode BetIncreaseButton => _bet_button;
    public ButtonNode LinesDecreaseButton => _linesDecrease_button;
    public ButtonNode LinesIncreaseButton => _lines_button;
    /// <summary>
    /// Always null here, like BetIndexText below; callers must check before use.
    /// </summary>
    public ButtonNode BetIndexButton => null;
    public ButtonNode SpinButton => _spin_button;
    public ButtonNode SkinButton => _skinButton;
    public ButtonNode SpinsVal0Button => _spinsVal0Btn;
    public ButtonNode SpinsVal1Button => _spinsVal1Btn;
    public ButtonNode SpinsVal2Button => _spinsVal2Btn;
    public ButtonNode SpinsVal3Button => _spinsVal3Btn;
    public ButtonNode SpinsVal4Button => _spinsVal4Btn;
    public ButtonNode UpgradeButton => _upgrade_btn;
    public BitmapTextNode FreeSpinsText => _freespins_text;
    public BitmapTextNode SpinsCountText => _spinsCountText;
    public BitmapTextNode WinText => _win_text;
    public BitmapTextNode TitleWinText => _title_win;
    public BitmapTextNode TotalBetText => _totalbet_text;
    public BitmapTextNode LinesText => _lines_text;
    public BitmapTextNode BetText => _bet_text;

    public BitmapTextNode InfoText => _infoText;

    public BitmapTextNode SpinsText0 => _spinsText0;
    public BitmapTextNode SpinsText1 => _spinsText1;
    public BitmapTextNode SpinsText2 => _spinsText2;
    public BitmapTextNode SpinsText3 => _spinsText3;
    public BitmapTextNode SpinsText4 => _spinsText4;
    public BitmapTextNode CoinsText => _text_coins;
    public BitmapTextNode BetIndexText => null;
    /// <summary>
    /// This is the same node whose ComponentAdded event OnInitialize hooks, so anything added
    /// through this holder runs OnUpgradeButtonAdded.
    /// </summary>
    public ContainerNode CollectiblesHolder => _chest_holder;
    public ControlNode UpgradeBtnInfoTooltipHolder => _upgrade_btn_info_tooltip;

    /// <summary>
    /// Stores the amount before redrawing because UpdateTotalBetText reads the field, and
    /// OnUpgradeButtonAdded redraws from that stored value later. A negative argument is stored but
    /// leaves the text as it was.
    /// </summary>
    public void SetTotalBet(long totalBet)
    {
      _totalBet = totalBet;
      UpdateTotalBetText();
    }

    /// <summary>
    /// Disabled is the inverse of the touchable flag: passing false disables the button.
    /// </summary>
    public void SetUpgradeButtonTouchable(bool value) => _upgrade_btn.Disabled = !value;

    /// <summary>
    /// Chooses the upgrade-button state and then its visibility from one flag: true sends "chests"
    /// and unhides, false sends "hide" and hides. It does not itself call UpdateTotalBetText, so
    /// the text format changes on the next SetTotalBet or chest addition.
    /// </summary>
    public void SetUpgradeButtonVisibility(bool isChestButtonEnable)
    {
      if (isChestButtonEnable) UpgradeBtnStates_Chests();
      else UpgradeBtnStates_Hide();

      // Set after the state event; OnUpgradeButtonAdded reads Hidden, so this flag decides whether
      // later chest additions redraw the bet text.
      _upgrade_btn.Hidden = !isChestButtonEnable;
    }

    public void HideMaxBetTooltip()
    {
      // Sends "hide" only when the tooltip is in "show", so calling this while it is already
      // hidden or in its default state does nothing.
      if (_max_bet_tooltip.IsInState("show"))
        _max_bet_tooltip.StateMachine.SendEvent("hide");
    }

    /// <summary>
    /// Handler for the chest holder's ComponentAdded event; the added node is ignored. When the
    /// upgrade button is visible it reapplies the chests state and redraws the total bet, so the
    /// text takes the shortened form; when hidden nothing happens.
    /// </summary>
    private void OnUpgradeButtonAdded(AbstractNode obj)
    {
      if (!_upgrade_btn.Hidden)
      {
        UpgradeBtnStates_Chests();
        UpdateTotalBetText();
      }
    }

    /// <summary>
    /// Formats the stored total bet by the state of upgradeBtn_states. With the button states in
    /// "hide" the full comma-separated number is shown; in any other state, such as "chests",
    /// "tickets" or "anim", the shortened form is used instead. For _totalBet = -1 nothing is
    /// written; 0 and above are always written.
    /// </summary>
    private void UpdateTotalBetText()
    {
      if (_totalBet >= 0)
      {
        // The upgrade button occupies footer space when shown, which is why the text switches to
        // the shorter form outside "hide".
        if (_upgradeBtn_states.IsInState("hide"))
          _totalbet_text.TextRenderer.Text = _totalBet.ToCommaSeparatedString();
        else
          _totalbet_text.TextRenderer.Text = TypeExtensions.ToShortenedString(_totalBet, 4, 3, "#.###", TypeExtensions.RoundingMode.None);
      }
    }

    /// <summary>
    /// Subscribes after the base initialization; _chest_holder must already be set by
    /// InitializeComponents, since adding a handler through a null reference throws.
    /// </summary>
    protected override void OnInitialize()
    {
      base.OnInitialize();

      _chest_holder.ComponentAdded += OnUpgradeButtonAdded;
    }

    /// <summary>
    /// Unsubscribes before the base teardown, mirroring OnInitialize, so the handler no longer runs
    /// on a deinitialized control.
    /// </summary>
    protected override void OnDeinitialize()
    {
      _chest_holder.ComponentAdded -= OnUpgradeButtonAdded;
      base.OnDeinitialize();
    }

    /// <summary>
    /// Only shows the mask; hiding goes through SuperBonusMaskStates_Hide.
    /// </summary>
    public void ShowMask() => SuperBonusMaskStates_Show();

    /// <summary>
    /// Event names sent to node state machines; each value must match an event defined in the
    /// scene. One name can serve several nodes, as "default" does for the interface states, win
    /// folder and tooltips.
    /// </summary>
    public static class States
    {
      public const string Bigbet = "bigbet";
      public const string Default = "default";
      public const string Multiplier = "multiplier";
      public const string Up = "up";
      public const string Dis = "dis";
      public const string Up2 = "up2";
      public const string Dis2 = "dis2";
      public const string Up3 = "up3";
      public const string Dis3 = "dis3";
      public const string Up4 = "up4";
      public const string Dis4 = "dis4";
      public const string Up5 = "up5";
      public const string Dis5 = "dis5";
      public const string Up6 = "up6";
      public const string Dis6 = "dis6";
      public const string Up7 = "up7";
      public const string Dis7 = "dis7";
      public const string Up8 = "up8";
      public const string Dis8 = "dis8";
      public const string Up9 = "up9";
      public const string Dis9 = "dis9";
      public const string Up10 = "up10";
      public const string Dis10 = "dis10";
      public const string Hide = "hide";
      public const string Show = "show";
      public const string NoSoundHover = "noSoundHover";
      public const string YesSoundHover = "yesSoundHover";
      public const string Upbigbet = "upbigbet";
      public const string Disbigbet = "disbigbet";
      public const string Up3MaxBet = "up3_max_bet";
      public const string Dis3MaxBet = "dis3_max_bet";
      public const string UpMaxBet = "up_max_bet";
      public const string DisMaxBet = "dis_max_bet";
      public const string Up2MaxBet = "up2_max_bet";
      public const string Dis2MaxBet = "dis2_max_bet";
      public const string UpTougleMaxBet = "up_tougle_max_bet";
      public const string DisTougleMaxBet = "dis_tougle_max_bet";
      public const string Chests = "chests";
      public const string Tickets = "tickets";
      public const string Anim = "anim";
      public const string Win = "win";
      public const string Off = "off";
      public const string On = "on";
      public const string Empty = "empty";
      public const string Freespins = "freespins";
      public const string Pickstuff = "pickstuff";
      public const string CustomIndicator = "custom_indicator";
      public const string HidePanel = "hide_panel";
      public const string ShowPanel = "show_panel";
      public const string SkipShow = "skip_show";
      public const string SkipHide = "skip_hide";
    }

    public void ShowBetIndex()
    {
    }

    public void HideBetIndex()
    {
    }

    public void ApplyGlowingEffectOnBetArea()
    {
    }

    public void HighlightBetIndexButton()
    {
    }

    public void ShowBetIndexIncreaseAnimation()
    {
    }

    public void ShowBetIndexDecreaseAnimation()
    {
    }

    /// <summary>
    /// Drives the interfaceStates node, under which most footer nodes were looked up, between its
    /// bigbet, default and multiplier looks.
    /// </summary>
    public void InterfaceStates_Bigbet()
    {
      _interfaceStates.StateMachine.SendEvent(States.Bigbet);
    }

    public void InterfaceStates_Default()
    {
      _interfaceStates.StateMachine.SendEvent(States.Default);
    }

    public void InterfaceStates_Multiplier()
    {
      _interfaceStates.StateMachine.SendEvent(States.Multiplier);
    }


    /// <summary>
    /// The spin button has ten up/disabled event pairs; each method sends just one event, and the
    /// caller decides which numbered variant applies.
    /// </summary>
    public void SpinButton_Up()
    {
      _spin_button.StateMachine.SendEvent(States.Up);
    }

    public void SpinButton_Dis()
    {
      _spin_button.StateMachine.SendEvent(States.Dis);
    }

    public void SpinButton_Up2()
    {
      _spin_button.StateMachine.SendEvent(States.Up2);
    }

    public void SpinButton_Dis2()
    {
      _spin_button.StateMachine.SendEvent(States.Dis2);
    }

    public void SpinButton_Up3()
    {
      _spin_button.StateMachine.SendEvent(States.Up3);
    }

    public void SpinButton_Dis3()
    {
      _spin_button.StateMachine.SendEvent(States.Dis3);
    }

    public void SpinButton_Up4()
    {
      _spin_button.StateMachine.SendEvent(States.Up4);
    }

    public void SpinButton_Dis4()
    {
      _spin_button.StateMachine.SendEvent(States.Dis4);
    }

    public void SpinButton_Up5()
    {
      _spin_button.StateMachine.SendEvent(States.Up5);
    }

    public void SpinButton_Dis5()
    {
      _spin_button.StateMachine.SendEvent(States.Dis5);
    }

    public void SpinButton_Up6()
    {
      _spin_button.StateMachine.SendEvent(States.Up6);
    }

    public void SpinButton_Dis6()
    {
      _spin_button.StateMachine.SendEvent(States.Dis6);
    }

    public void SpinButton_Up7()
    {
      _spin_button.StateMachine.SendEvent(States.Up7);
    }

    public void SpinButton_Dis7()
    {
      _spin_button.StateMachine.SendEvent(States.Dis7);
    }

    public void SpinButton_Up8()
    {
      _spin_button.StateMachine.SendEvent(States.Up8);
    }

    public void SpinButton_Dis8()
    {
      _spin_button.StateMachine.SendEvent(States.Dis8);
    }

    public void SpinButton_Up9()
    {
      _spin_button.StateMachine.SendEvent(States.Up9);
    }

    public void SpinButton_Dis9()
    {
      _spin_button.StateMachine.SendEvent(States.Dis9);
    }

    public void SpinButton_Up10()
    {
      _spin_button.StateMachine.SendEvent(States.Up10);
    }

    public void SpinButton_Dis10()
    {
      _spin_button.StateMachine.SendEvent(States.Dis10);
    }

    /// <summary>
    /// Mask shown and hidden by event; ShowMask is the interface path to the show event.
    /// </summary>
    public void SuperBonusMaskStates_Hide()
    {
      _superBonusMaskStates.StateMachine.SendEvent(States.Hide);
    }

    public void SuperBonusMaskStates_Show()
    {
      _superBonusMaskStates.StateMachine.SendEvent(States.Show);
    }

    /// <summary>
    /// Hover-sound events switch the hover sound off or on for the bet-decrease button, separately
    /// from its up and disabled looks.
    /// </summary>
    public void BetDecreaseButton_NoSoundHover()
    {
      _betDecrease_button.StateMachine.SendEvent(States.NoSoundHover);
    }

    public void BetDecreaseButton_YesSoundHover()
    {
      _betDecrease_button.StateMachine.SendEvent(States.YesSoundHover);
    }

    public void BetDecreaseButton_Up()
    {
      _betDecrease_button.StateMachine.SendEvent(States.Up);
    }

    public void BetDecreaseButton_Dis()
    {
      _betDecrease_button.StateMachine.SendEvent(States.Dis);
    }

    /// <summary>
    /// The bigbet variants are separate events from plain up and disabled, so the button state
    /// tracks the bigbet interface look sent to interfaceStates.
    /// </summary>
    public void BetDecreaseButton_Upbigbet()
    {
      _betDecrease_button.StateMachine.SendEvent(States.Upbigbet);
    }

    public void BetDecreaseButton_Disbigbet()
    {
      _betDecrease_button.StateMachine.SendEvent(States.Disbigbet);
    }

    /// <summary>
    /// Same event set as the bet-decrease button, sent to the bet-increase button.
    /// </summary>
    public void BetButton_NoSoundHover()
    {
      _bet_button.StateMachine.SendEvent(States.NoSoundHover);
    }

    public void BetButton_YesSoundHover()
    {
      _bet_button.StateMachine.SendEvent(States.YesSoundHover);
    }

    public void BetButton_Up()
    {
      _bet_button.StateMachine.SendEvent(States.Up);
    }

    public void BetButton_Dis()
    {
      _bet_button.StateMachine.SendEvent(States.Dis);
    }

    public void BetButton_Upbigbet()
    {
      _bet_button.StateMachine.SendEvent(States.Upbigbet);
    }

    public void BetButton_Disbigbet()
    {
      _bet_button.StateMachine.SendEvent(States.Disbigbet);
    }

    /// <summary>
    /// The paytable button has two up/disabled pairs in addition to its hover-sound events.
    /// </summary>
    public void PaytableButton_NoSoundHover()
    {
      _paytable_button.StateMachine.SendEvent(States.NoSoundHover);
    }

    public void PaytableButton_YesSoundHover()
    {
      _paytable_button.StateMachine.SendEvent(States.YesSoundHover);
    }

    public void PaytableButton_Up()
    {
      _paytable_button.StateMachine.SendEvent(States.Up);
    }

    public void PaytableButton_Dis()
    {
      _paytable_button.StateMachine.SendEvent(States.Dis);
    }

    public void PaytableButton_Up2()
    {
      _paytable_button.StateMachine.SendEvent(States.Up2);
    }

    public void PaytableButton_Dis2()
    {
      _paytable_button.StateMachine.SendEvent(States.Dis2);
    }

    public void SkinButton_NoSoundHover()
    {
      _skinButton.StateMachine.SendEvent(States.NoSoundHover);
    }

    public void SkinButton_YesSoundHover()
    {
      _skinButton.StateMachine.SendEvent(States.YesSoundHover);
    }

    public void SkinButton_Up()
    {
      _skinButton.StateMachine.SendEvent(States.Up);
    }

    public void SkinButton_Dis()
    {
      _skinButton.StateMachine.SendEvent(States.Dis);
    }

    /// <summary>
    /// Only the skin button among the buttons here receives a "hide" event.
    /// </summary>
    public void SkinButton_Hide()
    {
      _skinButton.StateMachine.SendEvent(States.Hide);
    }

    public void MaxlinesButton_NoSoundHover()
    {
      _maxlines_button.StateMachine.SendEvent(States.NoSoundHover);
    }

    public void MaxlinesButton_YesSoundHover()
    {
      _maxlines_button.StateMachine.SendEvent(States.YesSoundHover);
    }

    /// <summary>
    /// The max-lines button has the widest event set: plain, numbered, max-bet and toggle-max-bet
    /// variants of up and disabled.
    /// </summary>
    public void MaxlinesButton_Up3MaxBet()
    {
      _maxlines_button.StateMachine.SendEvent(States.Up3MaxBet);
    }

    public void MaxlinesButton_Dis3MaxBet()
    {
      _maxlines_button.StateMachine.SendEvent(States.Dis3MaxBet);
    }

    public void MaxlinesButton_Up()
    {
      _maxlines_button.StateMachine.SendEvent(States.Up);
    }

    public void MaxlinesButton_Dis()
    {
      _maxlines_button.StateMachine.SendEvent(States.Dis);
    }

    public void MaxlinesButton_UpMaxBet()
    {
      _maxlines_button.StateMachine.SendEvent(States.UpMaxBet);
    }

    public void MaxlinesButton_DisMaxBet()
    {
      _maxlines_button.StateMachine.SendEvent(States.DisMaxBet);
    }

    public void MaxlinesButton_Up2()
    {
      _maxlines_button.StateMachine.SendEvent(States.Up2);
    }

    public void MaxlinesButton_Dis2()
    {
      _maxlines_button.StateMachine.SendEvent(States.Dis2);
    }

    public void MaxlinesButton_Up2MaxBet()
    {
      _maxlines_button.StateMachine.SendEvent(States.Up2MaxBet);
    }

    public void MaxlinesButton_Dis2MaxBet()
    {
      _maxlines_button.StateMachine.SendEvent(States.Dis2MaxBet);
    }

    public void MaxlinesButton_UpTougleMaxBet()
    {
      _maxlines_button.StateMachine.SendEvent(States.UpTougleMaxBet);
    }

    public void MaxlinesButton_DisTougleMaxBet()
    {
      _maxlines_button.StateMachine.SendEvent(States.DisTougleMaxBet);
    }

    /// <summary>
    /// These go to the upgrade button itself; its inner state node is driven by the
    /// UpgradeBtnStates methods below.
    /// </summary>
    public void UpgradeBtn_NoSoundHover()
    {
      _upgrade_btn.StateMachine.SendEvent(States.NoSoundHover);
    }

    public void UpgradeBtn_YesSoundHover()
    {
      _upgrade_btn.StateMachine.SendEvent(States.YesSoundHover);
    }

    public void UpgradeBtn_Up()
    {
      _upgrade_btn.StateMachine.SendEvent(States.Up);
    }

    /// <summary>
    /// These states are what UpdateTotalBetText reads: after "hide" the next redraw shows the full
    /// number, after "chests", "tickets" or "anim" it shows the shortened one.
    /// </summary>
    public void UpgradeBtnStates_Chests()
    {
      _upgradeBtn_states.StateMachine.SendEvent(States.Chests);
    }

    public void UpgradeBtnStates_Tickets()
    {
      _upgradeBtn_states.StateMachine.SendEvent(States.Tickets);
    }

    public void UpgradeBtnStates_Anim()
    {
      _upgradeBtn_states.StateMachine.SendEvent(States.Anim);
    }

    public void UpgradeBtnStates_Hide()
    {
      _upgradeBtn_states.StateMachine.SendEvent(States.Hide);
    }

    /// <summary>
    /// Footer splash switches between hidden and the win look.
    /// </summary>
    public void FooterSplash_Hide()
    {
      _footer_splash.StateMachine.SendEvent(States.Hide);
    }

    public void FooterSplash_Win()
    {
      _footer_splash.StateMachine.SendEvent(States.Win);
    }

    /// <summary>
    /// Switches the sound particle node off or on.
    /// </summary>
    public void SoundParticle_Off()
    {
      _soundParticle.StateMachine.SendEvent(States.Off);
    }

    public void SoundParticle_On()
    {
      _soundParticle.StateMachine.SendEvent(States.On);
    }

    /// <summary>
    /// Lines buttons have only up and disabled events, no hover-sound or bigbet variants.
    /// </summary>
    public void LinesDecreaseButton_Up()
    {
      _linesDecrease_button.StateMachine.SendEvent(States.Up);
    }

    public void LinesDecreaseButton_Dis()
    {
      _linesDecrease_button.StateMachine.SendEvent(States.Dis);
    }

    public void LinesButton_Up()
    {
      _lines_button.StateMachine.SendEvent(States.Up);
    }

    public void LinesButton_Dis()
    {
      _lines_button.StateMachine.SendEvent(States.Dis);
    }

    /// <summary>
    /// Selects what the indicator shows; the scatter sprite and custom indicator holders are
    /// children of this node.
    /// </summary>
    public void Indicator_Empty()
    {
      _indicator.StateMachine.SendEvent(States.Empty);
    }

    public void Indicator_Freespins()
    {
      _indicator.StateMachine.SendEvent(States.Freespins);
    }

    public void Indicator_Pickstuff()
    {
      _indicator.StateMachine.SendEvent(States.Pickstuff);
    }

    public void Indicator_CustomIndicator()
    {
      _indicator.StateMachine.SendEvent(States.CustomIndicator);
    }

    /// <summary>
    /// Shows or hides the spins panel that holds the five spin-count buttons.
    /// </summary>
    public void SpinsPanel_HidePanel()
    {
      _spinsPanel.StateMachine.SendEvent(States.HidePanel);
    }

    public void SpinsPanel_ShowPanel()
    {
      _spinsPanel.StateMachine.SendEvent(States.ShowPanel);
    }

    /// <summary>
    /// Each spin-count button only receives the up event here.
    /// </summary>
    public void SpinsVal0Btn_Up()
    {
      _spinsVal0Btn.StateMachine.SendEvent(States.Up);
    }

    public void SpinsVal1Btn_Up()
    {
      _spinsVal1Btn.StateMachine.SendEvent(States.Up);
    }

    public void SpinsVal2Btn_Up()
    {
      _spinsVal2Btn.StateMachine.SendEvent(States.Up);
    }

    public void SpinsVal3Btn_Up()
    {
      _spinsVal3Btn.StateMachine.SendEvent(States.Up);
    }

    public void SpinsVal4Btn_Up()
    {
      _spinsVal4Btn.StateMachine.SendEvent(States.Up);
    }

    /// <summary>
    /// Direct tooltip events; HideMaxBetTooltip is the guarded variant that hides only from "show".
    /// </summary>
    public void MaxBetTooltip_Default()
    {
      _max_bet_tooltip.StateMachine.SendEvent(States.Default);
    }

    public void MaxBetTooltip_Show()
    {
      _max_bet_tooltip.StateMachine.SendEvent(States.Show);
    }

    public void MaxBetTooltip_Hide()
    {
      _max_bet_tooltip.StateMachine.SendEvent(States.Hide);
    }

    public void SkipTooltip_Default()
    {
      _skip_tooltip.StateMachine.SendEvent(States.Default);
    }

    /// <summary>
    /// The skip tooltip uses its own skip_show and skip_hide events instead of the shared show and
    /// hide names.
    /// </summary>
    public void SkipTooltip_SkipShow()
    {
      _skip_tooltip.StateMachine.SendEvent(States.SkipShow);
    }

    public void SkipTooltip_SkipHide()
    {
      _skip_tooltip.StateMachine.SendEvent(States.SkipHide);
    }

    /// <summary>
    /// Uses the same three event names as InterfaceStates, sent to the win folder node that holds
    /// the win holder.
    /// </summary>
    public void WinFolderStates_Bigbet()
    {
      _winFolderStates.StateMachine.SendEvent(States.Bigbet);
    }

    public void WinFolderStates_Default()
    {
      _winFolderStates.StateMachine.SendEvent(States.Default);
    }

    public void WinFolderStates_Multiplier()
    {
      _winFolderStates.StateMachine.SendEvent(States.Multiplier);
    }

    /// <summary>
    /// Min-bet tooltip follows the same default, show and hide pattern as the max-bet tooltip,
    /// without a guarded hide.
    /// </summary>
    public void MinBetTooltip_Default()
    {
      _min_bet_tooltip.StateMachine.SendEvent(States.Default);
    }

    public void MinBetTooltip_Show()
    {
      _min_bet_tooltip.StateMachine.SendEvent(States.Show);
    }

    public void MinBetTooltip_Hide()
    {
      _min_bet_tooltip.StateMachine.SendEvent(States.Hide);
    }

    /// <summary>
    /// Tooltip for the upgrade button; the info tooltip is exposed only as a holder and has no
    /// events here.
    /// </summary>
    public void UpgradeBtnTooltip_Default()
    {
      _upgrade_btn_tooltip.StateMachine.SendEvent(States.Default);
    }

    public void UpgradeBtnTooltip_Show()
    {
      _upgrade_btn_tooltip.StateMachine.SendEvent(States.Show);
    }

    public void UpgradeBtnTooltip_Hide()
    {
      _upgrade_btn_tooltip.StateMachine.SendEvent(States.Hide);
    }

    /// <summary>
    /// Resolves every node field by id, each search starting from a node found on an earlier line,
    /// so reordering these lines can leave a parent null when its children are searched. The base
    /// call runs last, after all fields are set.
    /// </summary>
    protected override void InitializeComponents()
    {
      // The lookup chain starts from _sceneObject, supplied by the base class.
      _scene_bounds = _sceneObject.FindById<LinearLayoutGroupNode>("scene_bounds");
      _sceneRoot = _scene_bounds.FindById<BoundsLayoutElementNode>("SceneRoot");
      _footer_bounds = _sceneRoot.FindById<ControlNode>("footer_bounds");
      _interfaceStates = _sceneRoot.FindById<ControlNode>("interfaceStates");
      _spin_button = _interfaceStates.FindById<ButtonNode>("spin_button");
      _wheelPlaceholder = _interfaceStates.FindById<ControlNode>("wheelPlaceholder");
      _superBonusMaskStates = _interfaceStates.FindById<ControlNode>("SuperBonusMaskStates");
      _counterPlaceholder = _interfaceStates.FindById<ControlNode>("counterPlaceholder");
      _betDecrease_button = _interfaceStates.FindById<ButtonNode>("betDecrease_button");
      _bet_button = _interfaceStates.FindById<ButtonNode>("bet_button");
      _totalbet_text = _interfaceStates.FindById<BitmapTextNode>("totalbet_text");
      _paytable_button = _interfaceStates.FindById<ButtonNode>("paytable_button");
      _skinButton = _interfaceStates.FindById<ButtonNode>("skinButton");
      _maxlines_button = _interfaceStates.FindById<ButtonNode>("maxlines_button");
      _title_win = _interfaceStates.FindById<BitmapTextNode>("title_win");
      _win_text = _interfaceStates.FindById<BitmapTextNode>("win_text");
      _upgrade_btn = _interfaceStates.FindById<ButtonNode>("upgrade_btn");
      _footer_splash = _interfaceStates.FindById<ControlNode>("footer_splash");
      _soundParticle = _interfaceStates.FindById<ControlNode>("soundParticle");
      _linesDecrease_button = _interfaceStates.FindById<ButtonNode>("linesDecrease_button");
      _lines_button = _interfaceStates.FindById<ButtonNode>("lines_button");
      _title_lines = _interfaceStates.FindById<BitmapTextNode>("title_lines");
      _lines_text = _interfaceStates.FindById<BitmapTextNode>("lines_text");
      _title_bet = _interfaceStates.FindById<BitmapTextNode>("title_bet");
      _bet_text = _interfaceStates.FindById<BitmapTextNode>("bet_text");
      _title_total_bet = _interfaceStates.FindById<BitmapTextNode>("title_total_bet");
      _indicator = _interfaceStates.FindById<ControlNode>("indicator");
      _spinsPanel = _interfaceStates.FindById<ControlNode>("SpinsPanel");
      _max_bet_tooltip = _interfaceStates.FindById<ControlNode>("max_bet_tooltip");
      _skip_tooltip = _interfaceStates.FindById<ControlNode>("skip_tooltip");
      _winFolderStates = _interfaceStates.FindById<ControlNode>("winFolderStates");
      _cashBackTeaserPlaceholder = _interfaceStates.FindById<ControlNode>("cashBackTeaserPlaceholder");
      _min_bet_tooltip = _interfaceStates.FindById<ControlNode>("min_bet_tooltip");
      _upgrade_btn_tooltip = _interfaceStates.FindById<ControlNode>("upgrade_btn_tooltip");
      _upgrade_btn_info_tooltip = _interfaceStates.FindById<ControlNode>("upgrade_btn_info_tooltip");
      // The spins count text lives inside the spin button and the upgrade state node inside the
      // upgrade button, so both need those buttons found first.
      _spinsCountText = _spin_button.FindById<BitmapTextNode>("SpinsCountText");
      _upgradeBtn_states = _upgrade_btn.FindById<ControlNode>("upgradeBtn_states");


      // Second-level lookups; each parent here was found in the first group above.
      _scatter_sprite = _indicator.FindById<ContainerNode>("scatter_sprite");
      _custom_indicator = _indicator.FindById<ContainerNode>("custom_indicator");
      _spinsVal0Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal0Btn");
      _spinsVal1Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal1Btn");
      _spinsVal2Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal2Btn");
      _spinsVal3Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal3Btn");
      _spinsVal4Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal4Btn");
      _text_coins = _max_bet_tooltip.FindById<BitmapTextNode>("text_coins");
      _win_holder = _winFolderStates.FindById<ControlNode>("win_holder");
      _anim_holders = _upgradeBtn_states.FindById<ContainerNode>("anim_holders");
      _free_spin_holder = _scatter_sprite.FindById<ControlNode>("free_spin_holder");
      _freespins_text = _scatter_sprite.FindById<BitmapTextNode>("freespins_text");
      _infoText = _scatter_sprite.FindById<BitmapTextNode>("InfoText");
      _spinsText0 = _spinsVal0Btn.FindById<BitmapTextNode>("SpinsText0");
      _spinsText1 = _spinsVal1Btn.FindById<BitmapTextNode>("SpinsText1");
      _spinsText2 = _spinsVal2Btn.FindById<BitmapTextNode>("SpinsText2");
      _spinsText3 = _spinsVal3Btn.FindById<BitmapTextNode>("SpinsText3");
      _spinsText4 = _spinsVal4Btn.FindById<BitmapTextNode>("SpinsText4");
      // Deepest lookup: upgrade button, then its state node, then anim holders, then this holder,
      // whose ComponentAdded event OnInitialize subscribes to.
      _chest_holder = _anim_holders.FindById<ContainerNode>("chest_holder");
      _tickets_holder = _anim_holders.FindById<ContainerNode>("tickets_holder");

      // Called only after every field is assigned, so base initialization runs with all nodes in
      // place.
      base.InitializeComponents();
    }
  }
}
