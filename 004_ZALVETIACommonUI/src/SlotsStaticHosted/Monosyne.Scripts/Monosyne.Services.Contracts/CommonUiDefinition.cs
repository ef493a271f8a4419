/*
 * Two scene-bound controls for a quest center: a tab button icon with a countdown, a notification
 * bubble and a lock tooltip, and a chase page showing one mission's text, progress and action
 * buttons. Each class loads its scene resource, resolves named child nodes in
 * InitializeComponents, and hooks button clicks in OnInitialize. OnInitialize uses fields set in
 * InitializeComponents, so the lookups must already have run. Every visual change is a string
 * event sent to a child node's state machine, and the data methods also write text renderers
 * before choosing a state.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter
{
     /// <summary>
     /// Tab button icon: callers push timer, lock, loading and notification data in through public
     /// methods and listen to BtnClicked for presses.
     /// </summary>
     [SceneResource("UserCenterTabButtons/QuestCenterIcon/icon.object", AsyncStates.LoadAndInitialize)]
     public class QuestCenterButtonUiControl : LayoutElementUiControl
     {
          /// <summary>
          /// Event names sent to the child state machines; changing a value changes which event the
          /// scene receives, and Hide and Show are shared by several different nodes.
          /// </summary>
          public static class States
          {
               public const string NoSoundHover = "noSoundHover";
               public const string YesSoundHover = "yesSoundHover";
               public const string Up = "up";
               public const string Dis = "dis";
               public const string Maintenance = "maintenance";
               public const string Locked = "locked";
               public const string Loading = "loading";
               public const string Hide = "hide";
               public const string Show = "show";
               public const string Short = "short";
               public const string Long = "long";
               
               public const string Little = "little";
               public const string Medium = "medium";
               
               public const string Default = "default";
               
          }
          
          /// <summary>
          /// Scene nodes resolved by id in InitializeComponents; every one stays null until that
          /// has run.
          /// </summary>
          protected BoundsLayoutElementNode _questCenterIcon;
          protected ButtonNode _questCenterBtn;
          protected ControlNode _timerStates;
          protected ControlNode _dqBubbleAmount;
          protected ControlNode _tooltipHolder;
          protected ControlNode _tooltip;
          protected ControlNode _timerFormatStates;
          protected BitmapTextNode _dqAmount;
          protected MultilineBitmapTextNode _levelOpen;
          protected BitmapTextNode _days;
          protected BitmapTextNode _hours;

          /// <summary>
          /// Raised once for each click of _questCenterBtn, relayed by the handler attached in
          /// OnInitialize.
          /// </summary>
          public event Action BtnClicked;

          /// <summary>
          /// _tooltip is the node whose state machine ShowTooltip and HideTooltip drive, while
          /// GeneralTooltip exposes the separate tooltipHolder node found under the same button.
          /// </summary>
          public ControlNode Tooltip => _tooltip;
          public ControlNode GeneralTooltip => _tooltipHolder;

          public QuestCenterButtonUiControl( BoundsLayoutElementNode node ) : base( node )
          {
          }

          protected override void OnInitialize()
          {
               base.OnInitialize();

               // BtnClicked is read at click time, so handlers added after initialization still
               // fire; with no subscribers the click does nothing.
               _questCenterBtn.Clicked += ( ) =>
               {
                    BtnClicked?.Invoke( );
               };
          }

          /// <summary>
          /// The public methods below are named for intent and each forwards to one state helper
          /// from the States region.
          /// </summary>
          public void HideTimer()
          {
               TimerStates_Hide();
          }
          
          /// <summary>
          /// Sends "up" to the button's state machine.
          /// </summary>
          public void SetActive()
          {
               QuestCenterBtn_Up();
          }
          
          public void ShowTimer()
          {
               TimerStates_Show();
          }
          
          public void SetMaintenance()
          {
               QuestCenterBtn_Maintenance();
          }
          
          /// <summary>
          /// Sends only the locked state and leaves the level text as it is; SetLocked also writes
          /// the unlock level.
          /// </summary>
          public void SetLockedWithText()
          {
               QuestCenterBtn_Locked();
          }
          
          public void SetLoading()
          {
               QuestCenterBtn_Loading();
          }
          
          public void HideTooltip()
          {
               Tooltip_Hide();
          }
          
          public void ShowTooltip()
          {
               Tooltip_Show();
          }

          /// <summary>
          /// Picks one of two timer layouts and fills only that layout's text node, so the text in
          /// the layout not shown keeps its old value.
          /// </summary>
          public void UpdateTimer( TimeSpan timeSpan )
          {
               // Above 48 hours the short format shows whole days, rounded up: 49 hours is 2.04
               // days and shows "3 days". Exactly 48 hours takes the long branch and shows
               // "48h:00m".
               if ( timeSpan.TotalHours > 48 )
               {
                    TimerFormatStates_Short();
                    
                    int amountOfDays = (int) Math.Ceiling( timeSpan.TotalDays );
                    
                    _days.TextRenderer.Text = $"{amountOfDays} days";
               }
               else
               {
                    TimerFormatStates_Long();
                    
                    // Under one hour it shows minutes and seconds, so 5 minutes 7 seconds shows
                    // "05m:07s"; a negative span also falls into this branch.
                    if ( timeSpan.TotalHours < 1 )
                    {
                         _hours.TextRenderer.Text = $"{timeSpan.Minutes:00}m:{timeSpan.Seconds:00}s";
                    }
                    else
                    {
                         // Hours are the floored total, not the Hours component, so 1 day 3 h 20 m
                         // (27.33 total hours) shows "27h:20m". This branch only sees 1 to 48
                         // hours, so D2 always gives two digits.
                         int amountOfHours = (int) Math.Floor( timeSpan.TotalHours );
                         
                         _hours.TextRenderer.Text = $"{amountOfHours:D2}h:{timeSpan.Minutes:D2}m";
                    }
               }
          }
          
          /// <summary>
          /// Puts the button in its locked state and writes the level number into the tooltip's
          /// levelOpen text.
          /// </summary>
          public void SetLocked( int level )
          {
               QuestCenterBtn_Locked();
               
               _levelOpen.TextRenderer.Text = level.ToString();
          }

          /// <summary>
          /// The count text is always written, even for 0. The bubble then gets the little state
          /// when the count is positive and is hidden for zero or negative counts; the medium state
          /// is never chosen here.
          /// </summary>
          public void SetNotification( int count )
          {
               _dqAmount.TextRenderer.Text = count.ToString();

               ( count > 0
                    ? (Action) DqBubbleAmount_Little
                    : DqBubbleAmount_Hide )( );
          }

          #region States
          //States
          public void QuestCenterBtn_NoSoundHover()
          {
               // Each helper in this region sends exactly one States constant to one child node's
               // state machine through SendEvent and returns nothing.
               _questCenterBtn.StateMachine.SendEvent( States.NoSoundHover );
          }

          public void QuestCenterBtn_YesSoundHover()
          {
               _questCenterBtn.StateMachine.SendEvent( States.YesSoundHover );
          }

          public void QuestCenterBtn_Up()
          {
               _questCenterBtn.StateMachine.SendEvent( States.Up );
          }

          public void QuestCenterBtn_Dis()
          {
               _questCenterBtn.StateMachine.SendEvent( States.Dis );
          }

          public void QuestCenterBtn_Maintenance()
          {
               _questCenterBtn.StateMachine.SendEvent( States.Maintenance );
          }

          public void QuestCenterBtn_Locked()
          {
               _questCenterBtn.StateMachine.SendEvent( States.Locked );
          }

          public void QuestCenterBtn_Loading()
          {
               _questCenterBtn.StateMachine.SendEvent( States.Loading );
          }

          /// <summary>
          /// Timer visibility is its own state machine, separate from the short and long format
          /// machine below it, so showing the timer does not pick a format.
          /// </summary>
          public void TimerStates_Hide()
          {
               _timerStates.StateMachine.SendEvent( States.Hide );
          }

          public void TimerStates_Show()
          {
               _timerStates.StateMachine.SendEvent( States.Show );
          }

          public void TimerFormatStates_Short()
          {
               _timerFormatStates.StateMachine.SendEvent( States.Short );
          }

          public void TimerFormatStates_Long()
          {
               _timerFormatStates.StateMachine.SendEvent( States.Long );
          }

          /// <summary>
          /// Hide here goes to the bubble's machine, a different machine from TimerStates_Hide or
          /// Tooltip_Hide even though the event string is the same.
          /// </summary>
          public void DqBubbleAmount_Hide()
          {
               _dqBubbleAmount.StateMachine.SendEvent( States.Hide );
          }

          public void DqBubbleAmount_Little()
          {
               _dqBubbleAmount.StateMachine.SendEvent( States.Little );
          }

          public void DqBubbleAmount_Medium()
          {
               _dqBubbleAmount.StateMachine.SendEvent( States.Medium );
          }

          public void Tooltip_Default()
          {
               _tooltip.StateMachine.SendEvent( States.Default );
          }

          public void Tooltip_Show()
          {
               _tooltip.StateMachine.SendEvent( States.Show );
          }

          public void Tooltip_Hide()
          {
               _tooltip.StateMachine.SendEvent( States.Hide );
          }
          #endregion
          
          /// <summary>
          /// Lookups are nested: each FindById searches under a node found by an earlier line, so a
          /// parent must be resolved before its children and a missing id breaks every later lookup
          /// that depends on it. The base call comes last, after all fields are set.
          /// </summary>
          protected override void InitializeComponents()
          {
               _questCenterIcon = _sceneObject.FindById<BoundsLayoutElementNode>( "questCenterIcon" );
               _questCenterBtn = _questCenterIcon.FindById<ButtonNode>( "questCenterBtn" );
               _timerStates = _questCenterBtn.FindById<ControlNode>( "timerStates" );
               _dqBubbleAmount = _questCenterBtn.FindById<ControlNode>( "dqBubbleAmount" );
               _tooltipHolder = _questCenterBtn.FindById<ControlNode>( "tooltipHolder" );
               _tooltip = _questCenterBtn.FindById<ControlNode>( "tooltip" );
               
               // These second-level nodes live inside the timer, bubble and tooltip nodes found
               // above, so this block must stay after them.
               _timerFormatStates = _timerStates.FindById<ControlNode>( "timerFormatStates" );
               _dqAmount = _dqBubbleAmount.FindById<BitmapTextNode>( "dqAmount" );
               _levelOpen = _tooltip.FindById<MultilineBitmapTextNode>( "levelOpen" );
               _days = _timerFormatStates.FindById<BitmapTextNode>( "days" );
               _hours = _timerFormatStates.FindById<BitmapTextNode>( "hours" );
               
               base.InitializeComponents();
          }
     }
     
     /// <summary>
     /// Chase page for one quest mission: it fills progress and text from outside data, exposes
     /// holders for other code to place icons and rewards in, and turns main and info button clicks
     /// into play, claim or info events.
     /// </summary>
     [SceneResource("QuestCenter/ChasePage/scene.object", AsyncStates.LoadAndInitialize)]
     public class QuestCenterChasePageUiControl : UiControl, IQuestCenterPageUiControl
     {
          /// <summary>
          /// Event names for the page's state machines; CollectBtn must match the literal that
          /// OnMainButtonClicked checks to tell claim from play.
          /// </summary>
          public static class States
          {
               public const string HidePage = "hidePage";
               public const string IntroPage = "introPage";
               public const string StaticPage = "staticPage";
               public const string OutroPage = "outroPage";
               public const string DisableChase = "disableChase";
               public const string TwoButton = "twoButton";
               public const string OneButton = "oneButton";
               public const string Up = "up";
               public const string LetsGoBtn = "letsGoBtn";
               public const string CollectBtn = "collectBtn";
               public const string ShowInfoBtn = "showInfoBtn";
               public const string HideInfoBtn = "hideInfoBtn";
               public const string Icon = "icon";
               public const string IconMachine = "iconMachine";
               public const string Empty = "empty";
               public const string Show = "show";
          }
          /// <summary>
          /// Node references resolved in InitializeComponents and null until then.
          /// </summary>
          protected ControlNode _statesChasePage;
          protected ContainerNode _characterHolder;
          protected ControlNode _statesButton;
          protected ContainerNode _newStyleRibbonHolder;
          protected ProgressBarNode _progressMission;
          protected ControlNode _statesInfoBtn;
          protected ContainerNode _holderForIcon;
          protected MultilineBitmapTextNode _missionTxt;
          protected ControlNode _defaultImage;
          protected LinearLayoutGroupNode _rewardsLinePrize;
          protected MultilineBitmapTextNode _coinsTxt;
          protected ButtonNode _mainButton;
          protected ButtonNode _skipButton;
          protected BitmapTextNode _missionLevel;
          protected ButtonNode _infoButton;
          protected ControlNode _iconStates;
          protected ContainerNode _defaultImageHolder;
          protected ControlNode _typeButton;
          protected ContainerNode _questTypeIconPlaceholder;
          protected ContainerNode _machineIcon;
          protected SpriteNode _holderBtnLetsGo;
          protected SpriteNode _holderBtnCollect;

          /// <summary>
          /// Containers handed to callers so they can add mission icons, machine icons, characters,
          /// ribbons and rewards; this class never fills them itself.
          /// </summary>
          public ContainerNode MissionIconHolder => _questTypeIconPlaceholder;

          public ContainerNode MachineIconHolder => _machineIcon;

          public ContainerNode CharacterHolder => _characterHolder;

          public ContainerNode RibbonHolder => _newStyleRibbonHolder;

          public LinearLayoutGroupNode RewardLineHolder => _rewardsLinePrize;

          public ContainerNode DefaultRewardHolder => _defaultImageHolder;

          /// <summary>
          /// Carries the in-app id most recently passed to ShowInAppBtn.
          /// </summary>
          public event Action<int> InfoBtnClickedEvent;

          public event Action PlayBtnClickedEvent;

          public event Action ClaimBtnClickedEvent;

          /// <summary>
          /// 0 until ShowInAppBtn runs, and not cleared by HideInAppBtn, so it always holds the
          /// last id shown.
          /// </summary>
          private int _questInAppId;
          
          public QuestCenterChasePageUiControl( AbstractNode rootNode ) : base( rootNode )
          {
          }

          protected override void OnInitialize()
          {
               base.OnInitialize();
               
               // Named handlers rather than lambdas, so Dispose can detach exactly these
               // subscriptions.
               _infoButton.Clicked += OnInfoButtonClicked;
               _mainButton.Clicked += OnMainButtonClicked;
          }

          /// <summary>
          /// A null target leaves the label and bar unchanged. When Required is at most 100 the
          /// label shows counts, such as Achieved 7 and Required 20 giving "7/20"; above 100 it
          /// shows Progress as a percentage, such as "45%".
          /// </summary>
          public void SetupProgressBarUi( CompletionTargetModel target )
          {
               if ( target == null )
               {
                    return;
               }
               if ( target.Required <= 100 )
               {
                    var achieved = target.Achieved.ToShortenedString( 4, "#,0" );
                    var required = target.Required.ToShortenedString( 4, "#,0" );
                    
                    _missionLevel.TextRenderer.Text = achieved + "/" + required;
               }
               else
               {
	               _missionLevel.TextRenderer.Text =
		               string.Format( "{0}%",
		                              target.Progress );
               }
               
               // Progress is taken as 0 to 100 and scaled to the bar's 0 to 1 range, so 45 becomes
               // 0.45; the float divisor keeps the fraction even if Progress is an integer.
               _progressMission.Numeric.Value = target.Progress / 100f;
          }

          public void SetMissionText( string description )
          {
               _missionTxt.TextRenderer.Text = description;
          }

          /// <summary>
          /// The id is stored before the button is shown, so a click right after showing already
          /// reports this id.
          /// </summary>
          public void ShowInAppBtn( int inAppId )
          {
               _questInAppId = inAppId;
               StatesInfoBtn_ShowInfoBtn();
          }

          /// <summary>
          /// Only hides the button; the stored id stays, so a later ShowInAppBtn is needed to
          /// change it.
          /// </summary>
          public void HideInAppBtn()
          {
               StatesInfoBtn_HideInfoBtn();
          }
          
          /// <summary>
          /// Returns the task from the posted event and passes the token through, so callers can
          /// await the intro or cancel it.
          /// </summary>
          public Task ShowChasePageIntroAnimationAsync( CancellationToken cancellationToken )
          {
               return
                    _statesChasePage.PostStateMachineEventAsync( States.IntroPage, cancellationToken );
          }
          
          /// <summary>
          /// Same pattern as the intro, but it posts the disable-chase event to the page's state
          /// machine.
          /// </summary>
          public Task ShowChasePageDisableAnimationAsync( CancellationToken cancellationToken )
          {
               return
                    _statesChasePage.PostStateMachineEventAsync( States.DisableChase, cancellationToken );
          }

          /// <summary>
          /// Reports the stored in-app id, not one read from the button.
          /// </summary>
          private void OnInfoButtonClicked()
          {
               InfoBtnClickedEvent?.Invoke( _questInAppId );
          }

          /// <summary>
          /// The main button's role comes from its current typeButton state: in "collectBtn", which
          /// TypeButton_CollectBtn sets, a click claims; in any other state, including letsGoBtn,
          /// it counts as play.
          /// </summary>
          private void OnMainButtonClicked()
          {
	          if ( _typeButton.IsInState( "collectBtn" ) )
	          {
		          ClaimBtnClickedEvent?.Invoke();
	          }
	          else
	          {
		          PlayBtnClickedEvent?.Invoke();
	          }
          }

          /// <summary>
          /// Detaches the two handlers attached in OnInitialize before the base class disposes the
          /// control.
          /// </summary>
          protected override void Dispose( bool disposing )
          {
               _infoButton.Clicked -= OnInfoButtonClicked;
               _mainButton.Clicked -= OnMainButtonClicked;
               
               base.Dispose( disposing );
          }
          
          #region States
          //States
          public void StatesChasePage_HidePage()
          {
               // Each helper in this region sends one States constant to one child state machine
               // and, unlike the async intro and disable methods, gives the caller nothing to
               // await.
               _statesChasePage.StateMachine.SendEvent( States.HidePage );
          }

          public void StatesChasePage_IntroPage()
          {
               _statesChasePage.StateMachine.SendEvent( States.IntroPage );
          }

          public void StatesChasePage_StaticPage()
          {
               _statesChasePage.StateMachine.SendEvent( States.StaticPage );
          }

          public void StatesChasePage_OutroPage()
          {
               _statesChasePage.StateMachine.SendEvent( States.OutroPage );
          }

          public void StatesChasePage_DisableChase()
          {
               _statesChasePage.StateMachine.SendEvent( States.DisableChase );
          }

          /// <summary>
          /// Switches the button row between its two-button and one-button layouts; this does not
          /// change what the main button does when clicked.
          /// </summary>
          public void StatesButton_TwoButton()
          {
               _statesButton.StateMachine.SendEvent( States.TwoButton );
          }

          public void StatesButton_OneButton()
          {
               _statesButton.StateMachine.SendEvent( States.OneButton );
          }

          public void MainButton_Up()
          {
               _mainButton.StateMachine.SendEvent( States.Up );
          }

          /// <summary>
          /// Together with TypeButton_CollectBtn this sets the state that OnMainButtonClicked reads
          /// to choose between play and claim.
          /// </summary>
          public void TypeButton_LetsGoBtn()
          {
               _typeButton.StateMachine.SendEvent( States.LetsGoBtn );
          }

          public void TypeButton_CollectBtn()
          {
               _typeButton.StateMachine.SendEvent( States.CollectBtn );
          }

          public void SkipButton_Up()
          {
               _skipButton.StateMachine.SendEvent( States.Up );
          }

          public void StatesInfoBtn_ShowInfoBtn()
          {
               _statesInfoBtn.StateMachine.SendEvent( States.ShowInfoBtn );
          }

          public void StatesInfoBtn_HideInfoBtn()
          {
               _statesInfoBtn.StateMachine.SendEvent( States.HideInfoBtn );
          }

          public void InfoButton_Up()
          {
               _infoButton.StateMachine.SendEvent( States.Up );
          }

          /// <summary>
          /// Selects whether the icon area shows the quest type icon or the machine icon
          /// placeholder.
          /// </summary>
          public void IconStates_Icon()
          {
               _iconStates.StateMachine.SendEvent( States.Icon );
          }

          public void IconStates_IconMachine()
          {
               _iconStates.StateMachine.SendEvent( States.IconMachine );
          }

          public void DefaultImage_Empty()
          {
               _defaultImage.StateMachine.SendEvent( States.Empty );
          }

          public void DefaultImage_Show()
          {
               _defaultImage.StateMachine.SendEvent( States.Show );
          }
          #endregion
          
          /// <summary>
          /// All lookups branch from statesChasePage, and nested nodes such as typeButton under
          /// mainButton must follow their parents; base.InitializeComponents runs only after every
          /// field is assigned.
          /// </summary>
          protected override void InitializeComponents()
          {
               _statesChasePage = _sceneObject.FindById<ControlNode>( "statesChasePage" );
               _characterHolder = _statesChasePage.FindById<ContainerNode>( "characterHolder" );
               _statesButton = _statesChasePage.FindById<ControlNode>( "statesButton" );
               _newStyleRibbonHolder = _statesChasePage.FindById<ContainerNode>( "newStyleRibbonHolder" );
               _progressMission = _statesChasePage.FindById<ProgressBarNode>( "progressMission" );
               _statesInfoBtn = _statesChasePage.FindById<ControlNode>( "statesInfoBtn" );
               _holderForIcon = _statesChasePage.FindById<ContainerNode>( "holderForIcon" );
               _missionTxt = _statesChasePage.FindById<MultilineBitmapTextNode>( "missionTxt" );
               _defaultImage = _statesChasePage.FindById<ControlNode>( "defaultImage" );
               _rewardsLinePrize = _statesChasePage.FindById<LinearLayoutGroupNode>( "rewardsLinePrize" );
               _coinsTxt = _statesChasePage.FindById<MultilineBitmapTextNode>( "coinsTxt" );
               // Second-level lookups: the buttons sit under statesButton, the level label under
               // the progress bar, and the info button under statesInfoBtn.
               _mainButton = _statesButton.FindById<ButtonNode>( "mainButton" );
               _skipButton = _statesButton.FindById<ButtonNode>( "skipButton" );
               _missionLevel = _progressMission.FindById<BitmapTextNode>( "missionLevel" );
               _infoButton = _statesInfoBtn.FindById<ButtonNode>( "infoButton" );
               _iconStates = _holderForIcon.FindById<ControlNode>( "iconStates" );
               _defaultImageHolder = _defaultImage.FindById<ContainerNode>( "defaultImageHolder" );
               // Third level and below: typeButton sits inside mainButton, and the let's-go and
               // collect sprites sit inside typeButton, so these lines must keep this order.
               _typeButton = _mainButton.FindById<ControlNode>( "typeButton" );
               _questTypeIconPlaceholder = _iconStates.FindById<ContainerNode>( "questTypeIconPlaceholder" );
               _machineIcon = _iconStates.FindById<ContainerNode>( "machineIcon" );
               _holderBtnLetsGo = _typeButton.FindById<SpriteNode>( "holderBtnLetsGo" );
               _holderBtnCollect = _typeButton.FindById<SpriteNode>( "holderBtnCollect" );
               
               base.InitializeComponents();
          }
     }
}
