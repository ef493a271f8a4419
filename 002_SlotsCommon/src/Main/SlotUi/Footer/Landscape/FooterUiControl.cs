#nullable enable

using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Bindings;
using Monosyne.Scene.V3.Controls;
using Slots.Common.Scene.Resources;
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;
using Slots.Common.SuperBonus;
using Slots.Common.Utils;
using TypeExtensions = Slots.Common.Utils.TypeExtensions;

namespace Slots.Common.SlotUi.Footer.Landscape
{
    [DynamicSceneResource("FooterInSlot/FooterInSlot/scene{Skinable}.object", AsyncStates.No)]
    public class FooterUiControl : UiControl, ISlotFooterBase, ISlotFooter, IWheelIconFooter, ISkinableFooter, ISkinEntranceUi, IUltraBetFooter, IFooterFeaturesUi, IBetIndexWalkthroughFooter
    {
        public static class States
        {
            public const string Default = "default";
            public const string Appeare = "appeare";
            public const string Disappeare = "disappeare";
            public const string HidePanel = "hide_panel";
            public const string ShowPanel = "show_panel";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string SkipShow = "skip_show";
            public const string SkipHide = "skip_hide";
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
            public const string Intro = "intro";
            public const string Decrease = "decrease";
            public const string Static = "static";
            public const string Increase = "increase";
            public const string Highlight = "highlight";
            public const string Outro = "outro";
            public const string StaticIncrese = "StaticIncrese";
            public const string ChangeIncrese = "ChangeIncrese";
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
            public const string SpinSkin = "spinSkin";
            public const string HatchingGifts = "HatchingGifts";
            public const string ScrollReady = "scrollReady";
            public const string ToasterOpen = "toasterOpen";
            public const string Loading = "loading";
            public const string Loading1 = "loading1";
            public const string Lock = "lock";
            public const string Unlock = "unlock";
            public const string Maintenance = "maintenance";
            public const string Progress1 = "progress1";
            public const string Progress2 = "progress2";
            public const string Progress3 = "progress3";
            public const string Progress4 = "progress4";
            public const string Progress5 = "progress5";
            public const string ShowBet = "showBet";
            public const string ShowLines = "showLines";
            public const string HideUpgrade = "hideUpgrade";
            public const string ShowUpgrade = "showUpgrade";
            public const string Change = "change";
            public const string TotalBetStatic = "totalBetStatic";            
            public const string TotalUltraBetIntro = "totalUltraBetIntro";
            public const string TotalUltraBetStatic = "totalUltraBetStatic";
            public const string TotalUltraBetOutro = "totalUltraBetOutro";
            public const string Upbigbet = "upbigbet";
            public const string Disbigbet = "disbigbet";
            public const string UpLines = "up_lines";
            public const string UpBet = "up_bet";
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
        }

        private readonly ScreenManager _screenManager;
        private long _totalBet = -1;

        protected ProjectionBoundsNode _sceneRoot;
        protected ContainerNode _overlayHolder;
        protected ControlNode _skinableStates;
        protected ContainerNode _wheelPlaceholder;
        protected ControlNode _spinsPanel;
        protected ContainerNode _footer_bg_holder;
        protected ContainerNode _fxHolder;
        protected ContainerNode _counterPlaceholder;
        protected ControlNode _skip_tooltip;
        protected ContainerNode _cashBackTeaserPlaceholder;
        protected ButtonNode _spin_button;
        protected ControlNode _max_bet_tooltip;
        protected ControlNode _betIndexStates;
        protected ControlNode _interfaceStates;
        protected ControlNode _betIndexRibbonStates;
        protected ControlNode _upgrade_btn_tooltip;
        protected ControlNode _upgrade_btn_info_tooltip;
        protected ControlNode _min_bet_tooltip;
        protected ControlNode _winFolderStates;
        protected ContainerNode _ultraBetTooltipHolder;
        protected ButtonNode _spinsVal2Btn;
        protected ButtonNode _spinsVal1Btn;
        protected ButtonNode _spinsVal0Btn;
        protected ButtonNode _spinsVal4Btn;
        protected ButtonNode _spinsVal3Btn;
        protected ColorCorrectionNode _spinButton_holder;
        protected ContainerNode _spinContour_holder;
        protected BitmapTextNode _spinsCountText;
        protected ControlNode _electricityStates;
        protected BitmapTextNode _text_coins;
        protected ButtonNode _betIndexBtn;
        protected ControlNode _skinablePositionStates;
        protected ButtonNode _paytable_button;
        protected ControlNode _switchStates;
        protected ButtonNode _switchBtn;
        protected ContainerNode _ultraBetLabelHolder;
        protected BitmapTextNode _title_win;
        protected BitmapTextNode _win_text;
        protected ControlNode _indicator;
        protected ButtonNode _upgrade_btn;
        protected ContainerNode _hGToasterHolder;
        protected ControlNode _footer_splash;
        protected ControlNode _soundParticle;
        protected BitmapTextNode _title_bet;
        protected BitmapTextNode _bet_text;
        protected ContainerNode _betIndexRibbonStatesbetIndexRibbonStates;
        protected ControlNode _win_holder;
        protected BitmapTextNode _spinsText2;
        protected BitmapTextNode _spinsText1;
        protected BitmapTextNode _spinsText0;
        protected BitmapTextNode _spinsText4;
        protected BitmapTextNode _spinsText3;
        protected BitmapTextNode _indexTxt;
        protected ControlNode _increseBetFx;
        protected ButtonNode _maxlines_button;
        protected ControlNode _skinSpinStates;
        protected ContainerNode _payTabelDecore;
        protected ColorCorrectionNode _payTableIcon;
        protected ControlNode _upgradeControlB;
        protected ControlNode _upgradeControlL;
        protected ContainerNode _decorBetAndLine_holder;
        protected MaskTextureNode _scatter_sprite;
        protected ContainerNode _custom_indicator;
        protected ControlNode _upgradeBtn_states;
        protected ButtonNode _ribbonBtn;
        protected ContainerNode _decorIconMaxBet_holder;
        protected ColorCorrectionNode _maxBetIcon_holder;
        protected ButtonNode _skinButton;
        protected ControlNode _skinButtonLoading;
        protected ControlNode _skinBtnLockState;
        protected ControlNode _skinBtnNotification;
        protected ControlNode _skinBtnMaintenance;
        protected ControlNode _progressStates;
        protected ContainerNode _skinBtnTooltipHolder;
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
        protected ContainerNode _upgradeControlBdecoureBet_holder;
        protected ContainerNode _upgradeControlLdecoureBet_holder;
        protected ContainerNode _decorSkinBtn_holder;
        protected ControlNode _skinButtonskinableStates;
        protected ContainerNode _notification;
        protected RenderStatesNode _chest_holder;
        protected RenderStatesNode _tickets_holder;
        protected ColorCorrectionNode _betDecrease_buttondecreaseBtn_holder;
        protected ColorCorrectionNode _linesDecrease_buttondecreaseBtn_holder;
        protected ColorCorrectionNode _bet_buttonicreaseBtn_holder;
        protected ColorCorrectionNode _lines_buttonicreaseBtn_holder;
        protected ContainerNode _skinButton_holder;
        protected ControlNode _btnHatchingGiftsStates;
        protected BitmapTextNode _txt;
        protected SpriteNode _regular;
        protected SpriteNode _active;
        protected RenderStatesNode _glow;
        protected RenderStatesNode _fx;

        public FooterUiControl(AbstractNode node, ScreenManager screenManager) : base(node)
        {
            _screenManager = screenManager;
        }

        public AbstractNode SceneObject => this;
    
        /// <summary>
        /// Root
        /// </summary>
        public ContainerNode RootComponent => _sceneRoot;
        public ControlNode SpinsPanel => _spinsPanel;
        public ControlNode BorderIndicator => _indicator;
        public ControlNode SkipTooltip => _skip_tooltip;
        public ControlNode MaxBetTooltip => _max_bet_tooltip;
        public ControlNode MinBetTooltip => _min_bet_tooltip;
        public ControlNode WinHolder => _win_holder;
        public ControlNode SplashHolder => _footer_splash;
        public LinearLayoutGroupNode? FooterBounds => null;
        public ContainerNode FreeSpinHolder => _free_spin_holder;
        public ContainerNode CustomIndicatorHolder => _custom_indicator;
        public ContainerNode SuperBonusWheelIconHolder => _wheelPlaceholder;
        public ContainerNode SuperBonusWheelCounterIconHolder => _counterPlaceholder;
        public ButtonNode PaytableButton => _paytable_button;
        public ButtonNode MaxLinesButton => _maxlines_button;
        public ButtonNode BetDecreaseButton => _betDecrease_button;
        public ButtonNode BetIncreaseButton => _bet_button;
        public ButtonNode LinesDecreaseButton => _linesDecrease_button;
        public ButtonNode LinesIncreaseButton => _lines_button;
        public ButtonNode BetIndexButton => _betIndexBtn;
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
        public BitmapTextNode BetIndexText => _indexTxt;
        public ContainerNode CollectiblesHolder => _chest_holder;
        public ControlNode UpgradeBtnInfoTooltipHolder => _upgrade_btn_info_tooltip;
        public ContainerNode BackgroundHolder => _footer_bg_holder;
        public ContainerNode SpinContourHolder => _spinContour_holder;
        public ContainerNode SpinButtonHolder => _spinButton_holder;
         public ContainerNode IncreaseBetButtonHolder => _bet_buttonicreaseBtn_holder;
        public ContainerNode IncreaseLinesButtonHolder => _lines_buttonicreaseBtn_holder;
        public ContainerNode DecreaseBetButtonHolder => _betDecrease_buttondecreaseBtn_holder;
        public ContainerNode DecreaseLinesButtonHolder => _linesDecrease_buttondecreaseBtn_holder;
        public ContainerNode DecorBetLinesHolder => _upgradeControlLdecoureBet_holder;
        public ContainerNode DecorBetHolder => _upgradeControlBdecoureBet_holder;
        public ContainerNode SkinButtonHolder => _skinButton_holder;
        public ContainerNode SkinDecorHolder => _decorSkinBtn_holder;
        public ContainerNode MaxBetButtonHolder => _maxBetIcon_holder;
        public ContainerNode MaxBetDecorHolder => _decorIconMaxBet_holder;
        public ContainerNode SwitchLinesToBetHolder => _decorBetAndLine_holder;
        public ContainerNode InfoButtonHolder => _payTableIcon;
        public ContainerNode InfoButtonDecorHolder => _payTabelDecore;
        public ContainerNode FxHolder => _fxHolder;
        public ContainerNode SkinTooltipHolder => _skinBtnTooltipHolder;
        public ContainerNode HatchingGiftsToasterHolder => _hGToasterHolder;
        public ContainerNode UltraBetLabelHolder => _ultraBetLabelHolder;
        public ContainerNode UltraBetTooltipHolder => _ultraBetTooltipHolder;
        public ContainerNode BetIndexWalkthroughOverlayHolder => _overlayHolder;    
        public ButtonNode BetIndexRibbonButton => _ribbonBtn;

        public void ShowBetIndexRibbon() => BetIndexRibbonStates_IntroRibbon();
        public void HideBetIndexRibbon() => BetIndexRibbonStates_OutroRibbon();
        public void SetNotification(string text)
        {
            _txt.TextRenderer.Text = text;
            SkinBtnNotification_Show();
        }

        public void RemoveNotification()
        {
            SkinBtnNotification_Empty();
        }

        public void Lock()
        {
            SkinBtnLockState_Lock();
        }

        public Task Unlock(CancellationToken token)
        {
            return _skinBtnLockState.PostStateMachineEventAsync("unlock", token);
        }

        public void WithoutLock()
        {
            SkinBtnLockState_Empty();
        }

        public void SetLoading()
        {
            SkinButtonLoading_Loading();
        }

        public void SetReady(SkinableButtonType buttonType = SkinableButtonType.SpinSkin)
        {
            if (buttonType == SkinableButtonType.HatchingGifts)
                SkinButtonskinableStates_HatchingGifts();

            SkinButtonLoading_Empty();
        }

        public void SetMaintenance(bool enable)
        {
            if(enable)
                SkinBtnMaintenance_Maintenance();
            else
                SkinBtnMaintenance_Empty();
        }
        
        public void ShowSkinSpinUi()
        {
            SkinSpinStates_On();
        }

        public void HideSkinSpinUi()
        {
            SkinSpinStates_Off();
        }

        public void SetTotalBet(long totalBet)
        {
            _totalBet = totalBet;
            UpdateTotalBetText();
        }

        public void SetUpgradeButtonTouchable(bool value)
        {
            _upgrade_btn.Disabled = !value;
        }

        public void SetUpgradeButtonVisibility(bool isChestButtonEnable)
        {
            if (isChestButtonEnable)
            {
                UpgradeBtnStates_Chests();
            }
            else
            {
                UpgradeBtnStates_Hide();
            }
            _upgrade_btn.Hidden = !isChestButtonEnable;
        }

        public void HideMaxBetTooltip()
        {
            if (_max_bet_tooltip.IsInState(States.Show))
                _max_bet_tooltip.StateMachine.SendEvent(States.Hide);
        }

        public event Action? SkinClicked;

        private void OnUpgradeButtonAdded(AbstractNode obj)
        {
            //Fail safe in case someone calls SetUpgradeButtonVisibility before this node is added to the scene
            if(!_upgrade_btn.Hidden)
            {
                UpgradeBtnStates_Chests();
                UpdateTotalBetText();
            }
        }

        private void UpdateTotalBetText()
        {
            if (_totalBet >= 0)
            {
                if(_upgradeBtn_states.IsInState(States.Hide) || _screenManager.Orientation != GameOrientation.Portrait)
                {
                    _totalbet_text.TextRenderer.Text = _totalBet.ToCommaSeparatedString();
                }
                else
                {   
                    _totalbet_text.TextRenderer.Text = _totalBet.ToShortenedString(4, 3);
                }
            }
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _chest_holder.ComponentAdded += OnUpgradeButtonAdded;
            _skinButton.Clicked += () => SkinClicked?.Invoke();
        }

        protected override void OnDeinitialize()
        {
            _chest_holder.ComponentAdded -= OnUpgradeButtonAdded;
            base.OnDeinitialize();
        }

        public Task HidePanelAsync(CancellationToken token)
        {
            return _skinableStates.PostStateMachineEventAsync("disappeare", token);
        }

        public Task ShowPanelAsync(CancellationToken token)
        {
            return _skinableStates.PostStateMachineEventAsync("appeare", token);
        }

        public void SetReadyAnimation()
        {
            BtnHatchingGiftsStates_ScrollReady();
        }

        public void SetDefaultAnimation()
        {
            BtnHatchingGiftsStates_Default();
        }

        public void SetProgressAnimation(int progress)
        {
            if (progress >= 100)
                ProgressStates_Progress5();
            else if (progress >= 80)
                ProgressStates_Progress4();
            else if (progress >= 60)
                ProgressStates_Progress3();
            else if (progress >= 40)
                ProgressStates_Progress2();
            else if (progress >= 20)
                ProgressStates_Progress1();
            else
                ProgressStates_Empty();
        }
        
        public void DisplayUltraBetText()
        {
            if(_totalBetTxtStates.IsInState(States.TotalUltraBetOutro) || _totalBetTxtStates.IsInState(States.TotalBetStatic))
                TotalBetTxtStates_TotalUltraBetIntro();
        }
        
        public void HideUltraBetText()
        {
            if(_totalBetTxtStates.IsInState(States.TotalUltraBetIntro) || _totalBetTxtStates.IsInState(States.TotalUltraBetStatic))
                TotalBetTxtStates_TotalUltraBetOutro();
        }

        public void DisplayUltraBetSpinButtonElectricity()
        {
            if(_electricityStates.IsInState(States.Hide) || _electricityStates.IsInState(States.Empty))
                ElectricityStates_Show();
        }

        public void HideUltraBetSpinButtonElectricity()
        {
            if(_electricityStates.IsInState(States.Show))
                ElectricityStates_Hide();
        }
        public void ShowBetIndex() => BetIndexStates_Intro();
        
        public void HideBetIndex() => BetIndexStates_Empty();
        
        public void ApplyGlowingEffectOnBetArea() => BetDecoreStates_Change();
        
        public void HighlightBetIndexButton() => BetIndexStates_Highlight();
        public void ShowBetIndexIncreaseAnimation() => BetIndexStates_Increase();
        
        public void ShowBetIndexDecreaseAnimation() => BetIndexStates_Decrease();
        
        public void SkinableStates_Default() => _skinableStates.StateMachine.SendEvent("default");
        public void SkinableStates_Appeare() => _skinableStates.StateMachine.SendEvent("appeare");
        public void SkinableStates_Disappeare() => _skinableStates.StateMachine.SendEvent("disappeare");
        public void SpinsPanel_HidePanel() => _spinsPanel.StateMachine.SendEvent("hide_panel");
        public void SpinsPanel_ShowPanel() => _spinsPanel.StateMachine.SendEvent("show_panel");
        public void SpinsVal2Btn_NoSoundHover() => _spinsVal2Btn.StateMachine.SendEvent("noSoundHover");
        public void SpinsVal2Btn_YesSoundHover() => _spinsVal2Btn.StateMachine.SendEvent("yesSoundHover");
        public void SpinsVal2Btn_Up() => _spinsVal2Btn.StateMachine.SendEvent("up");
        public void SpinsVal1Btn_NoSoundHover() => _spinsVal1Btn.StateMachine.SendEvent("noSoundHover");
        public void SpinsVal1Btn_YesSoundHover() => _spinsVal1Btn.StateMachine.SendEvent("yesSoundHover");
        public void SpinsVal1Btn_Up() => _spinsVal1Btn.StateMachine.SendEvent("up");
        public void SpinsVal0Btn_NoSoundHover() => _spinsVal0Btn.StateMachine.SendEvent("noSoundHover");
        public void SpinsVal0Btn_YesSoundHover() => _spinsVal0Btn.StateMachine.SendEvent("yesSoundHover");
        public void SpinsVal0Btn_Up() => _spinsVal0Btn.StateMachine.SendEvent("up");
        public void SpinsVal4Btn_NoSoundHover() => _spinsVal4Btn.StateMachine.SendEvent("noSoundHover");
        public void SpinsVal4Btn_YesSoundHover() => _spinsVal4Btn.StateMachine.SendEvent("yesSoundHover");
        public void SpinsVal4Btn_Up() => _spinsVal4Btn.StateMachine.SendEvent("up");
        public void SpinsVal3Btn_NoSoundHover() => _spinsVal3Btn.StateMachine.SendEvent("noSoundHover");
        public void SpinsVal3Btn_YesSoundHover() => _spinsVal3Btn.StateMachine.SendEvent("yesSoundHover");
        public void SpinsVal3Btn_Up() => _spinsVal3Btn.StateMachine.SendEvent("up");
        public void SkipTooltip_Default() => _skip_tooltip.StateMachine.SendEvent("default");
        public void SkipTooltip_SkipShow() => _skip_tooltip.StateMachine.SendEvent("skip_show");
        public void SkipTooltip_SkipHide() => _skip_tooltip.StateMachine.SendEvent("skip_hide");
        public void SpinButton_NoSoundHover() => _spin_button.StateMachine.SendEvent("noSoundHover");
        public void SpinButton_YesSoundHover() => _spin_button.StateMachine.SendEvent("yesSoundHover");
        public void SpinButton_Up3() => _spin_button.StateMachine.SendEvent("up3");
        public void SpinButton_Dis3() => _spin_button.StateMachine.SendEvent("dis3");
        public void SpinButton_Up4() => _spin_button.StateMachine.SendEvent("up4");
        public void SpinButton_Dis4() => _spin_button.StateMachine.SendEvent("dis4");
        public void SpinButton_Up5() => _spin_button.StateMachine.SendEvent("up5");
        public void SpinButton_Dis5() => _spin_button.StateMachine.SendEvent("dis5");
        public void SpinButton_Up6() => _spin_button.StateMachine.SendEvent("up6");
        public void SpinButton_Dis6() => _spin_button.StateMachine.SendEvent("dis6");
        public void SpinButton_Up8() => _spin_button.StateMachine.SendEvent("up8");
        public void SpinButton_Dis8() => _spin_button.StateMachine.SendEvent("dis8");
        public void ElectricityStates_Empty() => _electricityStates.StateMachine.SendEvent("empty");
        public void ElectricityStates_Show() => _electricityStates.StateMachine.SendEvent("show");
        public void ElectricityStates_Hide() => _electricityStates.StateMachine.SendEvent("hide");
        public void MaxBetTooltip_Default() => _max_bet_tooltip.StateMachine.SendEvent("default");
        public void MaxBetTooltip_Show() => _max_bet_tooltip.StateMachine.SendEvent("show");
        public void MaxBetTooltip_Hide() => _max_bet_tooltip.StateMachine.SendEvent("hide");
        public void BetIndexStates_Empty() => _betIndexStates.StateMachine.SendEvent("empty");
        public void BetIndexStates_Intro() => _betIndexStates.StateMachine.SendEvent("intro");
        public void BetIndexStates_Decrease() => _betIndexStates.StateMachine.SendEvent("decrease");
        public void BetIndexStates_Static() => _betIndexStates.StateMachine.SendEvent("static");
        public void BetIndexStates_Increase() => _betIndexStates.StateMachine.SendEvent("increase");
        public void BetIndexStates_Highlight() => _betIndexStates.StateMachine.SendEvent("highlight");
        public void BetIndexStates_Outro() => _betIndexStates.StateMachine.SendEvent("outro");
        public void BetIndexBtn_Up() => _betIndexBtn.StateMachine.SendEvent("up");
        public void IncreseBetFx_StaticIncrese() => _increseBetFx.StateMachine.SendEvent("StaticIncrese");
        public void IncreseBetFx_ChangeIncrese() => _increseBetFx.StateMachine.SendEvent("ChangeIncrese");
        public void IncreseBetFx_Highlight() => _increseBetFx.StateMachine.SendEvent("highlight");
        public void InterfaceStates_Default() => _interfaceStates.StateMachine.SendEvent("default");
        public void InterfaceStates_Bigbet() => _interfaceStates.StateMachine.SendEvent("bigbet");
        public void InterfaceStates_Multiplier() => _interfaceStates.StateMachine.SendEvent("multiplier");
        public void SkinablePositionStates_Right() => _skinablePositionStates.StateMachine.SendEvent("right");
        public void SkinablePositionStates_Left() => _skinablePositionStates.StateMachine.SendEvent("left");
        public void MaxlinesButton_NoSoundHover() => _maxlines_button.StateMachine.SendEvent("noSoundHover");
        public void MaxlinesButton_YesSoundHover() => _maxlines_button.StateMachine.SendEvent("yesSoundHover");
        public void MaxlinesButton_Up3MaxBet() => _maxlines_button.StateMachine.SendEvent("up3_max_bet");
        public void MaxlinesButton_Dis3MaxBet() => _maxlines_button.StateMachine.SendEvent("dis3_max_bet");
        public void MaxlinesButton_Up() => _maxlines_button.StateMachine.SendEvent("up");
        public void MaxlinesButton_Dis() => _maxlines_button.StateMachine.SendEvent("dis");
        public void MaxlinesButton_UpMaxBet() => _maxlines_button.StateMachine.SendEvent("up_max_bet");
        public void MaxlinesButton_DisMaxBet() => _maxlines_button.StateMachine.SendEvent("dis_max_bet");
        public void MaxlinesButton_Up2() => _maxlines_button.StateMachine.SendEvent("up2");
        public void MaxlinesButton_Dis2() => _maxlines_button.StateMachine.SendEvent("dis2");
        public void MaxlinesButton_Up2MaxBet() => _maxlines_button.StateMachine.SendEvent("up2_max_bet");
        public void MaxlinesButton_Dis2MaxBet() => _maxlines_button.StateMachine.SendEvent("dis2_max_bet");
        public void MaxlinesButton_UpTougleMaxBet() => _maxlines_button.StateMachine.SendEvent("up_tougle_max_bet");
        public void MaxlinesButton_DisTougleMaxBet() => _maxlines_button.StateMachine.SendEvent("dis_tougle_max_bet");
        public void SkinSpinStates_On() => _skinSpinStates.StateMachine.SendEvent("on");
        public void SkinSpinStates_Off() => _skinSpinStates.StateMachine.SendEvent("off");
        public void SkinButton_NoSoundHover() => _skinButton.StateMachine.SendEvent("noSoundHover");
        public void SkinButton_YesSoundHover() => _skinButton.StateMachine.SendEvent("yesSoundHover");
        public void SkinButton_Up() => _skinButton.StateMachine.SendEvent("up");
        public void SkinButton_Dis() => _skinButton.StateMachine.SendEvent("dis");
        public void SkinButtonskinableStates_SpinSkin() => _skinButtonskinableStates.StateMachine.SendEvent("spinSkin");
        public void SkinButtonskinableStates_HatchingGifts() => _skinButtonskinableStates.StateMachine.SendEvent("HatchingGifts");
        public void BtnHatchingGiftsStates_Default() => _btnHatchingGiftsStates.StateMachine.SendEvent("default");
        public void BtnHatchingGiftsStates_ScrollReady() => _btnHatchingGiftsStates.StateMachine.SendEvent("scrollReady");
        public void BtnHatchingGiftsStates_ToasterOpen() => _btnHatchingGiftsStates.StateMachine.SendEvent("toasterOpen");
        public void SkinButtonLoading_Loading() => _skinButtonLoading.StateMachine.SendEvent("loading");
        public void SkinButtonLoading_Loading1() => _skinButtonLoading.StateMachine.SendEvent("loading1");
        public void SkinButtonLoading_Empty() => _skinButtonLoading.StateMachine.SendEvent("empty");
        public void SkinBtnLockState_Empty() => _skinBtnLockState.StateMachine.SendEvent("empty");
        public void SkinBtnLockState_Lock() => _skinBtnLockState.StateMachine.SendEvent("lock");
        public void SkinBtnLockState_Unlock() => _skinBtnLockState.StateMachine.SendEvent("unlock");
        public void SkinBtnNotification_Empty() => _skinBtnNotification.StateMachine.SendEvent("empty");
        public void SkinBtnNotification_Show() => _skinBtnNotification.StateMachine.SendEvent("show");
        public void SkinBtnNotification_Static() => _skinBtnNotification.StateMachine.SendEvent("static");
        public void SkinBtnNotification_Hide() => _skinBtnNotification.StateMachine.SendEvent("hide");
        public void SkinBtnMaintenance_Empty() => _skinBtnMaintenance.StateMachine.SendEvent("empty");
        public void SkinBtnMaintenance_Maintenance() => _skinBtnMaintenance.StateMachine.SendEvent("maintenance");
        public void ProgressStates_Empty() => _progressStates.StateMachine.SendEvent("empty");
        public void ProgressStates_Progress1() => _progressStates.StateMachine.SendEvent("progress1");
        public void ProgressStates_Progress2() => _progressStates.StateMachine.SendEvent("progress2");
        public void ProgressStates_Progress3() => _progressStates.StateMachine.SendEvent("progress3");
        public void ProgressStates_Progress4() => _progressStates.StateMachine.SendEvent("progress4");
        public void ProgressStates_Progress5() => _progressStates.StateMachine.SendEvent("progress5");
        public void PaytableButton_NoSoundHover() => _paytable_button.StateMachine.SendEvent("noSoundHover");
        public void PaytableButton_YesSoundHover() => _paytable_button.StateMachine.SendEvent("yesSoundHover");
        public void PaytableButton_Up() => _paytable_button.StateMachine.SendEvent("up");
        public void PaytableButton_Dis() => _paytable_button.StateMachine.SendEvent("dis");
        public void PaytableButton_Up2() => _paytable_button.StateMachine.SendEvent("up2");
        public void PaytableButton_Dis2() => _paytable_button.StateMachine.SendEvent("dis2");
        public void SwitchStates_ShowBet() => _switchStates.StateMachine.SendEvent("showBet");
        public void SwitchStates_ShowLines() => _switchStates.StateMachine.SendEvent("showLines");
        public void UpgradeControlB_HideUpgrade() => _upgradeControlB.StateMachine.SendEvent("hideUpgrade");
        public void UpgradeControlB_ShowUpgrade() => _upgradeControlB.StateMachine.SendEvent("showUpgrade");
        public void BetDecoreStates_Static() => _betDecoreStates.StateMachine.SendEvent("static");
        public void BetDecoreStates_Change() => _betDecoreStates.StateMachine.SendEvent("change");
        public void TotalBetTxtStates_TotalBetStatic() => _totalBetTxtStates.StateMachine.SendEvent("totalBetStatic");
        public void TotalBetTxtStates_TotalUltraBetIntro() => _totalBetTxtStates.StateMachine.SendEvent("totalUltraBetIntro");
        public void TotalBetTxtStates_TotalUltraBetStatic() => _totalBetTxtStates.StateMachine.SendEvent("totalUltraBetStatic");
        public void TotalBetTxtStates_TotalUltraBetOutro() => _totalBetTxtStates.StateMachine.SendEvent("totalUltraBetOutro");
        public void BetDecreaseButton_NoSoundHover() => _betDecrease_button.StateMachine.SendEvent("noSoundHover");
        public void BetDecreaseButton_YesSoundHover() => _betDecrease_button.StateMachine.SendEvent("yesSoundHover");
        public void BetDecreaseButton_Up() => _betDecrease_button.StateMachine.SendEvent("up");
        public void BetDecreaseButton_Dis() => _betDecrease_button.StateMachine.SendEvent("dis");
        public void BetDecreaseButton_Upbigbet() => _betDecrease_button.StateMachine.SendEvent("upbigbet");
        public void BetDecreaseButton_Disbigbet() => _betDecrease_button.StateMachine.SendEvent("disbigbet");
        public void BetButton_NoSoundHover() => _bet_button.StateMachine.SendEvent("noSoundHover");
        public void BetButton_YesSoundHover() => _bet_button.StateMachine.SendEvent("yesSoundHover");
        public void BetButton_Up() => _bet_button.StateMachine.SendEvent("up");
        public void BetButton_Dis() => _bet_button.StateMachine.SendEvent("dis");
        public void BetButton_Upbigbet() => _bet_button.StateMachine.SendEvent("upbigbet");
        public void BetButton_Disbigbet() => _bet_button.StateMachine.SendEvent("disbigbet");
        public void UpgradeControlL_HideUpgrade() => _upgradeControlL.StateMachine.SendEvent("hideUpgrade");
        public void UpgradeControlL_ShowUpgrade() => _upgradeControlL.StateMachine.SendEvent("showUpgrade");
        public void LinesDecreaseButton_NoSoundHover() => _linesDecrease_button.StateMachine.SendEvent("noSoundHover");
        public void LinesDecreaseButton_YesSoundHover() => _linesDecrease_button.StateMachine.SendEvent("yesSoundHover");
        public void LinesDecreaseButton_Up() => _linesDecrease_button.StateMachine.SendEvent("up");
        public void LinesDecreaseButton_Dis() => _linesDecrease_button.StateMachine.SendEvent("dis");
        public void LinesButton_NoSoundHover() => _lines_button.StateMachine.SendEvent("noSoundHover");
        public void LinesButton_YesSoundHover() => _lines_button.StateMachine.SendEvent("yesSoundHover");
        public void LinesButton_Up() => _lines_button.StateMachine.SendEvent("up");
        public void LinesButton_Dis() => _lines_button.StateMachine.SendEvent("dis");
        public void SwitchBtn_NoSoundHover() => _switchBtn.StateMachine.SendEvent("noSoundHover");
        public void SwitchBtn_YesSoundHover() => _switchBtn.StateMachine.SendEvent("yesSoundHover");
        public void SwitchBtn_UpLines() => _switchBtn.StateMachine.SendEvent("up_lines");
        public void SwitchBtn_UpBet() => _switchBtn.StateMachine.SendEvent("up_bet");
        public void SwitchBtn_Empty() => _switchBtn.StateMachine.SendEvent("empty");
        public void Indicator_Empty() => _indicator.StateMachine.SendEvent("empty");

        public void Indicator_Freespins() => _indicator.StateMachine.SendEvent("freespins");

        public void Indicator_Pickstuff() => _indicator.StateMachine.SendEvent("pickstuff");
        public void Indicator_CustomIndicator() => _indicator.StateMachine.SendEvent("custom_indicator");
        public void UpgradeBtn_NoSoundHover() => _upgrade_btn.StateMachine.SendEvent("noSoundHover");
        public void UpgradeBtn_YesSoundHover() => _upgrade_btn.StateMachine.SendEvent("yesSoundHover");
        public void UpgradeBtn_Up() => _upgrade_btn.StateMachine.SendEvent("up");
        public void UpgradeBtnStates_Hide() => _upgradeBtn_states.StateMachine.SendEvent("hide");
        public void UpgradeBtnStates_Chests() => _upgradeBtn_states.StateMachine.SendEvent("chests");
        public void UpgradeBtnStates_Tickets() => _upgradeBtn_states.StateMachine.SendEvent("tickets");
        public void UpgradeBtnStates_Anim() => _upgradeBtn_states.StateMachine.SendEvent("anim");
        public void FooterSplash_Hide() => _footer_splash.StateMachine.SendEvent("hide");
        public void FooterSplash_Win() => _footer_splash.StateMachine.SendEvent("win");
        public void SoundParticle_Off() => _soundParticle.StateMachine.SendEvent("off");
        public void SoundParticle_On() => _soundParticle.StateMachine.SendEvent("on");
        public void BetIndexRibbonStates_Empty() => _betIndexRibbonStates.StateMachine.SendEvent("empty");
        public void BetIndexRibbonStates_IntroRibbon() => _betIndexRibbonStates.StateMachine.SendEvent("introRibbon");
        public void BetIndexRibbonStates_StaticRibbon() => _betIndexRibbonStates.StateMachine.SendEvent("staticRibbon");
        public void BetIndexRibbonStates_OutroRibbon() => _betIndexRibbonStates.StateMachine.SendEvent("outroRibbon");
        public void RibbonBtn_Up() => _ribbonBtn.StateMachine.SendEvent("up");
        public void UpgradeBtnTooltip_Default() => _upgrade_btn_tooltip.StateMachine.SendEvent("default");
        public void UpgradeBtnTooltip_Show() => _upgrade_btn_tooltip.StateMachine.SendEvent("show");
        public void UpgradeBtnTooltip_Hide() => _upgrade_btn_tooltip.StateMachine.SendEvent("hide");
        public void MinBetTooltip_Default() => _min_bet_tooltip.StateMachine.SendEvent("default");
        public void MinBetTooltip_Show() => _min_bet_tooltip.StateMachine.SendEvent("show");
        public void MinBetTooltip_Hide() => _min_bet_tooltip.StateMachine.SendEvent("hide");
        public void WinFolderStates_Default() => _winFolderStates.StateMachine.SendEvent("default");
        public void WinFolderStates_Bigbet() => _winFolderStates.StateMachine.SendEvent("bigbet");
        public void WinFolderStates_Multiplier() => _winFolderStates.StateMachine.SendEvent("multiplier");
        
        protected override void InitializeComponents()
        {
            // <auto-generated>
            _sceneRoot = _sceneObject.FindById<ProjectionBoundsNode>("SceneRoot")!;
            _overlayHolder = _sceneRoot.FindById<ContainerNode>("overlayHolder")!;
            _skinableStates = _sceneRoot.FindById<ControlNode>("skinableStates")!;
            _wheelPlaceholder = _skinableStates.FindById<ContainerNode>("wheelPlaceholder")!;
            _spinsPanel = _skinableStates.FindById<ControlNode>("SpinsPanel")!;
            _footer_bg_holder = _skinableStates.FindById<ContainerNode>("footer_bg_holder")!;
            _fxHolder = _skinableStates.FindById<ContainerNode>("fxHolder")!;
            _counterPlaceholder = _skinableStates.FindById<ContainerNode>("counterPlaceholder")!;
            _skip_tooltip = _skinableStates.FindById<ControlNode>("skip_tooltip")!;
            _cashBackTeaserPlaceholder = _skinableStates.FindById<ContainerNode>("cashBackTeaserPlaceholder")!;
            _spin_button = _skinableStates.FindById<ButtonNode>("spin_button")!;
            _max_bet_tooltip = _skinableStates.FindById<ControlNode>("max_bet_tooltip")!;
            _betIndexStates = _skinableStates.FindById<ControlNode>("betIndexStates")!;
            _interfaceStates = _skinableStates.FindById<ControlNode>("interfaceStates")!;
            _betIndexRibbonStates = _skinableStates.FindById<ControlNode>("betIndexRibbonStates")!;
            _upgrade_btn_tooltip = _skinableStates.FindById<ControlNode>("upgrade_btn_tooltip")!;
            _upgrade_btn_info_tooltip = _skinableStates.FindById<ControlNode>("upgrade_btn_info_tooltip")!;
            _min_bet_tooltip = _skinableStates.FindById<ControlNode>("min_bet_tooltip")!;
            _winFolderStates = _skinableStates.FindById<ControlNode>("winFolderStates")!;
            _ultraBetTooltipHolder = _skinableStates.FindById<ContainerNode>("ultraBetTooltipHolder")!;
            _spinsVal2Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal2Btn")!;
            _spinsVal1Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal1Btn")!;
            _spinsVal0Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal0Btn")!;
            _spinsVal4Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal4Btn")!;
            _spinsVal3Btn = _spinsPanel.FindById<ButtonNode>("SpinsVal3Btn")!;
            _spinButton_holder = _spin_button.FindById<ColorCorrectionNode>("spinButton_holder")!;
            _spinContour_holder = _spin_button.FindById<ContainerNode>("spinContour_holder")!;
            _spinsCountText = _spin_button.FindById<BitmapTextNode>("SpinsCountText")!;
            _electricityStates = _spin_button.FindById<ControlNode>("electricityStates")!;
            _text_coins = _max_bet_tooltip.FindById<BitmapTextNode>("text_coins")!;
            _betIndexBtn = _betIndexStates.FindById<ButtonNode>("betIndexBtn")!;
            _skinablePositionStates = _interfaceStates.FindById<ControlNode>("skinablePositionStates")!;
            _paytable_button = _interfaceStates.FindById<ButtonNode>("paytable_button")!;
            _switchStates = _interfaceStates.FindById<ControlNode>("switchStates")!;
            _switchBtn = _interfaceStates.FindById<ButtonNode>("switchBtn")!;
            _ultraBetLabelHolder = _interfaceStates.FindById<ContainerNode>("ultraBetLabelHolder")!;
            _title_win = _interfaceStates.FindById<BitmapTextNode>("title_win")!;
            _win_text = _interfaceStates.FindById<BitmapTextNode>("win_text")!;
            _indicator = _interfaceStates.FindById<ControlNode>("indicator")!;
            _upgrade_btn = _interfaceStates.FindById<ButtonNode>("upgrade_btn")!;
            _hGToasterHolder = _interfaceStates.FindById<ContainerNode>("HGToasterHolder")!;
            _footer_splash = _interfaceStates.FindById<ControlNode>("footer_splash")!;
            _soundParticle = _interfaceStates.FindById<ControlNode>("soundParticle")!;
            _title_bet = _interfaceStates.FindById<BitmapTextNode>("title_bet")!;
            _bet_text = _interfaceStates.FindById<BitmapTextNode>("bet_text")!;
            _betIndexRibbonStatesbetIndexRibbonStates = _betIndexRibbonStates.FindById<ContainerNode>("betIndexRibbonStates")!;
            _win_holder = _winFolderStates.FindById<ControlNode>("win_holder")!;
            _spinsText2 = _spinsVal2Btn.FindById<BitmapTextNode>("SpinsText2")!;
            _spinsText1 = _spinsVal1Btn.FindById<BitmapTextNode>("SpinsText1")!;
            _spinsText0 = _spinsVal0Btn.FindById<BitmapTextNode>("SpinsText0")!;
            _spinsText4 = _spinsVal4Btn.FindById<BitmapTextNode>("SpinsText4")!;
            _spinsText3 = _spinsVal3Btn.FindById<BitmapTextNode>("SpinsText3")!;
            _indexTxt = _betIndexBtn.FindById<BitmapTextNode>("indexTxt")!;
            _increseBetFx = _betIndexBtn.FindById<ControlNode>("increseBetFx")!;
            _maxlines_button = _skinablePositionStates.FindById<ButtonNode>("maxlines_button")!;
            _skinSpinStates = _skinablePositionStates.FindById<ControlNode>("skinSpinStates")!;
            _payTabelDecore = _paytable_button.FindById<ContainerNode>("payTabelDecore")!;
            _payTableIcon = _paytable_button.FindById<ColorCorrectionNode>("payTableIcon")!;
            _upgradeControlB = _switchStates.FindById<ControlNode>("upgradeControlB")!;
            _upgradeControlL = _switchStates.FindById<ControlNode>("upgradeControlL")!;
            _decorBetAndLine_holder = _switchBtn.FindById<ContainerNode>("decorBetAndLine_holder")!;
            _scatter_sprite = _indicator.FindById<MaskTextureNode>("scatter_sprite")!;
            _custom_indicator = _indicator.FindById<ContainerNode>("custom_indicator")!;
            _upgradeBtn_states = _upgrade_btn.FindById<ControlNode>("upgradeBtn_states")!;
            _ribbonBtn = _betIndexRibbonStatesbetIndexRibbonStates.FindById<ButtonNode>("ribbonBtn")!;
            _decorIconMaxBet_holder = _maxlines_button.FindById<ContainerNode>("decorIconMaxBet_holder")!;
            _maxBetIcon_holder = _maxlines_button.FindById<ColorCorrectionNode>("maxBetIcon_holder")!;
            _skinButton = _skinSpinStates.FindById<ButtonNode>("skinButton")!;
            _skinButtonLoading = _skinSpinStates.FindById<ControlNode>("skinButtonLoading")!;
            _skinBtnLockState = _skinSpinStates.FindById<ControlNode>("skinBtnLockState")!;
            _skinBtnNotification = _skinSpinStates.FindById<ControlNode>("skinBtnNotification")!;
            _skinBtnMaintenance = _skinSpinStates.FindById<ControlNode>("skinBtnMaintenance")!;
            _progressStates = _skinSpinStates.FindById<ControlNode>("progressStates")!;
            _skinBtnTooltipHolder = _skinSpinStates.FindById<ContainerNode>("skinBtnTooltipHolder")!;
            _betDecoreStates = _upgradeControlB.FindById<ControlNode>("betDecoreStates")!;
            _totalBetTxtStates = _upgradeControlB.FindById<ControlNode>("totalBetTxtStates")!;
            _totalbet_text = _upgradeControlB.FindById<BitmapTextNode>("totalbet_text")!;
            _betDecrease_button = _upgradeControlB.FindById<ButtonNode>("betDecrease_button")!;
            _bet_button = _upgradeControlB.FindById<ButtonNode>("bet_button")!;
            _lines_text = _upgradeControlL.FindById<BitmapTextNode>("lines_text")!;
            _linesDecrease_button = _upgradeControlL.FindById<ButtonNode>("linesDecrease_button")!;
            _lines_button = _upgradeControlL.FindById<ButtonNode>("lines_button")!;
            _free_spin_holder = _scatter_sprite.FindById<ControlNode>("free_spin_holder")!;
            _freespins_text = _scatter_sprite.FindById<BitmapTextNode>("freespins_text")!;
            _infoText = _scatter_sprite.FindById<BitmapTextNode>("InfoText")!;
            _anim_holders = _upgradeBtn_states.FindById<ContainerNode>("anim_holders")!;
            _upgradeControlBdecoureBet_holder = _upgradeControlB.FindById<ContainerNode>("decoureBet_holder")!;
            _upgradeControlLdecoureBet_holder = _upgradeControlL.FindById<ContainerNode>("decoureBet_holder")!;
            _decorSkinBtn_holder = _skinButton.FindById<ContainerNode>("decorSkinBtn_holder")!;
            _skinButtonskinableStates = _skinButton.FindById<ControlNode>("skinableStates")!;
            _notification = _skinBtnNotification.FindById<ContainerNode>("notification")!;
            _chest_holder = _anim_holders.FindById<RenderStatesNode>("chest_holder")!;
            _tickets_holder = _anim_holders.FindById<RenderStatesNode>("tickets_holder")!;
            _betDecrease_buttondecreaseBtn_holder = _betDecrease_button.FindById<ColorCorrectionNode>("decreaseBtn_holder")!;
            _linesDecrease_buttondecreaseBtn_holder = _linesDecrease_button.FindById<ColorCorrectionNode>("decreaseBtn_holder")!;
            _bet_buttonicreaseBtn_holder = _bet_button.FindById<ColorCorrectionNode>("icreaseBtn_holder")!;
            _lines_buttonicreaseBtn_holder = _lines_button.FindById<ColorCorrectionNode>("icreaseBtn_holder")!;
            _skinButton_holder = _skinButtonskinableStates.FindById<ContainerNode>("skinButton_holder")!;
            _btnHatchingGiftsStates = _skinButtonskinableStates.FindById<ControlNode>("btnHatchingGiftsStates")!;
            _txt = _notification.FindById<BitmapTextNode>("txt")!;
            _regular = _btnHatchingGiftsStates.FindById<SpriteNode>("regular")!;
            _active = _btnHatchingGiftsStates.FindById<SpriteNode>("active")!;
            _glow = _btnHatchingGiftsStates.FindById<RenderStatesNode>("glow")!;
            _fx = _btnHatchingGiftsStates.FindById<RenderStatesNode>("fx")!;
            // </auto-generated>

            base.InitializeComponents();
        }

    }
}
