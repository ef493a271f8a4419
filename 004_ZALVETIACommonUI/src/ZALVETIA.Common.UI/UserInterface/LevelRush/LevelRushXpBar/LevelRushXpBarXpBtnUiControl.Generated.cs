/*
 * Binds the named nodes of the XP bar scene object to typed fields and wraps each node's
 * state-machine events in parameterless methods. InitializeComponents resolves the nodes from the
 * top down. It first finds direct children of the scene object, then searches inside XpBar,
 * LevelBarRibbon and Info, then inside Panel and the two Skin nodes. This order means every parent
 * field is already set before a lookup uses it. The sender methods read those fields, so calling
 * one before InitializeComponents has run dereferences an unset field. The States strings are
 * shared by every sender method and by the rest of the class, which also posts them directly to
 * nodes and compares active state ids against them.
 */
using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.LevelRush.LevelRushXpBar
{
    /// <summary>
    /// Represents a control with 'LevelRush/XpBar/xpBarXpBtnLandscape.object' scene object.
    /// It is considered as an initial point when accessing UI controls in code and via FSM.
    /// </summary>
    [SceneResource("LevelRush/XpBar/xpBarXpBtnLandscape.object")]
    public partial class LevelRushXpBarXpBtnUiControl : UiControl
    {
        /// <summary>
        /// Defines identifiers for the states of the control's state machines.
        /// </summary>
        // ReSharper disable InconsistentNaming
        public static class States
        {
            /// <summary>
            /// Each value is sent unchanged as the event name for a node's state machine. The rest
            /// of the class also compares these values with IsInState and GetActiveStateId, so
            /// editing a value changes both the event a node receives and the state that code tests
            /// for.
            /// </summary>
            public const string Long = "long";
            public const string Short = "short";
            public const string Up = "up";
            /// <summary>
            /// Default, Double, Triple and Quad go to both progress skins. The same constants are
            /// the values in the mode-to-state map the rest of the class uses to pick a skin from
            /// an XpMode.
            /// </summary>
            public const string Default = "default";
            public const string Double = "double";
            public const string Triple = "triple";
            public const string Quad = "quad";
            /// <summary>
            /// Off, On, Loop and FadeOut are the four events that every per-mode animation node
            /// accepts. IsAnimated treats a node in On or Loop as running.
            /// </summary>
            public const string Off = "off";
            public const string On = "on";
            public const string Loop = "loop";
            public const string FadeOut = "fade_out";
            /// <summary>
            /// These two hover events go only to the xpButton node.
            /// </summary>
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Active = "active";
            /// <summary>
            /// Init through Empty all go to LevelBarRibbon. HideRibbonAsync reads the ribbon's
            /// active state against Timer and LevelBarInfo to choose TimerOutro or LevelBarOutro.
            /// </summary>
            public const string Init = "init";
            public const string LevelBarInfo = "level_bar_info";
            public const string Timer = "timer";
            public const string TimerOut = "timer_out";
            public const string LevelBarOutro = "level_bar_outro";
            public const string TimerOutro = "timer_outro";
            public const string TimerOutOutro = "timer_out_outro";
            public const string Empty = "empty";
            /// <summary>
            /// SetLevelLeft uses Level for a count of 1 or less and Levels for anything above 1.
            /// </summary>
            public const string Level = "level";
            public const string Levels = "levels";
            /// <summary>
            /// Hide is shared by the ribbonHighlight and Info nodes. Show goes only to
            /// ribbonHighlight.
            /// </summary>
            public const string Hide = "hide";
            public const string Show = "show";
            /// <summary>
            /// Little, Medium and the *DoubleOn values go only to Info. Info also reuses Long,
            /// which XpBar shares.
            /// </summary>
            public const string Little = "little";
            public const string Medium = "medium";
            public const string LittleDoubleOn = "little_double_on";
            public const string MediumDoubleOn = "medium_double_on";
            public const string LongDoubleOn = "long_double_on";
        }
        // ReSharper restore InconsistentNaming

        public void XpBar_Long() { _xpBar.StateMachine.SendEvent(States.Long); }
        /// <summary>
        /// UpdateXpAreaState sends Long for XpMode.Default and Short for every other mode.
        /// </summary>
        public void XpBar_Short() { _xpBar.StateMachine.SendEvent(States.Short); }

        /// <summary>
        /// Up is the only event this class sends to the progress button.
        /// </summary>
        public void ProgressButton_Up() { _progressButton.StateMachine.SendEvent(States.Up); }

        /// <summary>
        /// The long and short skins take the same four events. The rest of the class always sends
        /// them to both skins together, so the two bars show the same multiplier.
        /// </summary>
        public void ProgressLongSkin_Default() { _progressLongSkin.StateMachine.SendEvent(States.Default); }
        public void ProgressLongSkin_Double() { _progressLongSkin.StateMachine.SendEvent(States.Double); }
        public void ProgressLongSkin_Triple() { _progressLongSkin.StateMachine.SendEvent(States.Triple); }
        public void ProgressLongSkin_Quad() { _progressLongSkin.StateMachine.SendEvent(States.Quad); }

        /// <summary>
        /// There are eight animation groups, one per mode per bar. They differ only in the node
        /// they target. The rest of the class picks a group by the current XpMode and fires the
        /// short bar's method before the long bar's.
        /// </summary>
        public void ProgressLongSkinAnimationDefault_Off() { _progressLongSkinAnimationDefault.StateMachine.SendEvent(States.Off); }
        public void ProgressLongSkinAnimationDefault_On() { _progressLongSkinAnimationDefault.StateMachine.SendEvent(States.On); }
        public void ProgressLongSkinAnimationDefault_Loop() { _progressLongSkinAnimationDefault.StateMachine.SendEvent(States.Loop); }
        public void ProgressLongSkinAnimationDefault_FadeOut() { _progressLongSkinAnimationDefault.StateMachine.SendEvent(States.FadeOut); }

        public void ProgressLongSkinAnimationDouble_Off() { _progressLongSkinAnimationDouble.StateMachine.SendEvent(States.Off); }
        public void ProgressLongSkinAnimationDouble_On() { _progressLongSkinAnimationDouble.StateMachine.SendEvent(States.On); }
        public void ProgressLongSkinAnimationDouble_Loop() { _progressLongSkinAnimationDouble.StateMachine.SendEvent(States.Loop); }
        public void ProgressLongSkinAnimationDouble_FadeOut() { _progressLongSkinAnimationDouble.StateMachine.SendEvent(States.FadeOut); }

        public void ProgressLongSkinAnimationTriple_Off() { _progressLongSkinAnimationTriple.StateMachine.SendEvent(States.Off); }
        public void ProgressLongSkinAnimationTriple_On() { _progressLongSkinAnimationTriple.StateMachine.SendEvent(States.On); }
        public void ProgressLongSkinAnimationTriple_Loop() { _progressLongSkinAnimationTriple.StateMachine.SendEvent(States.Loop); }
        public void ProgressLongSkinAnimationTriple_FadeOut() { _progressLongSkinAnimationTriple.StateMachine.SendEvent(States.FadeOut); }

        public void ProgressLongSkinAnimationQuad_Off() { _progressLongSkinAnimationQuad.StateMachine.SendEvent(States.Off); }
        public void ProgressLongSkinAnimationQuad_On() { _progressLongSkinAnimationQuad.StateMachine.SendEvent(States.On); }
        public void ProgressLongSkinAnimationQuad_Loop() { _progressLongSkinAnimationQuad.StateMachine.SendEvent(States.Loop); }
        public void ProgressLongSkinAnimationQuad_FadeOut() { _progressLongSkinAnimationQuad.StateMachine.SendEvent(States.FadeOut); }

        public void ProgressShortSkin_Default() { _progressShortSkin.StateMachine.SendEvent(States.Default); }
        public void ProgressShortSkin_Double() { _progressShortSkin.StateMachine.SendEvent(States.Double); }
        public void ProgressShortSkin_Triple() { _progressShortSkin.StateMachine.SendEvent(States.Triple); }
        public void ProgressShortSkin_Quad() { _progressShortSkin.StateMachine.SendEvent(States.Quad); }

        public void ProgressShortSkinAnimationDefault_Off() { _progressShortSkinAnimationDefault.StateMachine.SendEvent(States.Off); }
        public void ProgressShortSkinAnimationDefault_On() { _progressShortSkinAnimationDefault.StateMachine.SendEvent(States.On); }
        public void ProgressShortSkinAnimationDefault_Loop() { _progressShortSkinAnimationDefault.StateMachine.SendEvent(States.Loop); }
        public void ProgressShortSkinAnimationDefault_FadeOut() { _progressShortSkinAnimationDefault.StateMachine.SendEvent(States.FadeOut); }

        public void ProgressShortSkinAnimationDouble_Off() { _progressShortSkinAnimationDouble.StateMachine.SendEvent(States.Off); }
        public void ProgressShortSkinAnimationDouble_On() { _progressShortSkinAnimationDouble.StateMachine.SendEvent(States.On); }
        public void ProgressShortSkinAnimationDouble_Loop() { _progressShortSkinAnimationDouble.StateMachine.SendEvent(States.Loop); }
        public void ProgressShortSkinAnimationDouble_FadeOut() { _progressShortSkinAnimationDouble.StateMachine.SendEvent(States.FadeOut); }

        public void ProgressShortSkinAnimationTriple_Off() { _progressShortSkinAnimationTriple.StateMachine.SendEvent(States.Off); }
        public void ProgressShortSkinAnimationTriple_On() { _progressShortSkinAnimationTriple.StateMachine.SendEvent(States.On); }
        public void ProgressShortSkinAnimationTriple_Loop() { _progressShortSkinAnimationTriple.StateMachine.SendEvent(States.Loop); }
        public void ProgressShortSkinAnimationTriple_FadeOut() { _progressShortSkinAnimationTriple.StateMachine.SendEvent(States.FadeOut); }

        public void ProgressShortSkinAnimationQuad_Off() { _progressShortSkinAnimationQuad.StateMachine.SendEvent(States.Off); }
        public void ProgressShortSkinAnimationQuad_On() { _progressShortSkinAnimationQuad.StateMachine.SendEvent(States.On); }
        public void ProgressShortSkinAnimationQuad_Loop() { _progressShortSkinAnimationQuad.StateMachine.SendEvent(States.Loop); }
        public void ProgressShortSkinAnimationQuad_FadeOut() { _progressShortSkinAnimationQuad.StateMachine.SendEvent(States.FadeOut); }

        /// <summary>
        /// UpdateXpAreaState chooses between Active and Up. The two hover events have no caller in
        /// this class.
        /// </summary>
        public void XpButton_NoSoundHover() { _xpButton.StateMachine.SendEvent(States.NoSoundHover); }
        public void XpButton_YesSoundHover() { _xpButton.StateMachine.SendEvent(States.YesSoundHover); }
        public void XpButton_Up() { _xpButton.StateMachine.SendEvent(States.Up); }
        public void XpButton_Active() { _xpButton.StateMachine.SendEvent(States.Active); }

        /// <summary>
        /// HideRibbon sends Empty and ShowRibbon sends Init. The Timer and LevelBarInfo outros are
        /// posted as strings by HideRibbonAsync rather than through these wrappers.
        /// </summary>
        public void LevelBarRibbon_Init() { _levelBarRibbon.StateMachine.SendEvent(States.Init); }
        public void LevelBarRibbon_LevelBarInfo() { _levelBarRibbon.StateMachine.SendEvent(States.LevelBarInfo); }
        public void LevelBarRibbon_Timer() { _levelBarRibbon.StateMachine.SendEvent(States.Timer); }
        public void LevelBarRibbon_TimerOut() { _levelBarRibbon.StateMachine.SendEvent(States.TimerOut); }
        public void LevelBarRibbon_LevelBarOutro() { _levelBarRibbon.StateMachine.SendEvent(States.LevelBarOutro); }
        public void LevelBarRibbon_TimerOutro() { _levelBarRibbon.StateMachine.SendEvent(States.TimerOutro); }
        public void LevelBarRibbon_TimerOutOutro() { _levelBarRibbon.StateMachine.SendEvent(States.TimerOutOutro); }
        public void LevelBarRibbon_Empty() { _levelBarRibbon.StateMachine.SendEvent(States.Empty); }

        /// <summary>
        /// This pair switches the singular or plural ending shown next to levelValueTxt.
        /// </summary>
        public void LevelsLeftEnding_Level() { _levelsLeftEnding.StateMachine.SendEvent(States.Level); }
        public void LevelsLeftEnding_Levels() { _levelsLeftEnding.StateMachine.SendEvent(States.Levels); }

        public void RibbonHighlight_Hide() { _ribbonHighlight.StateMachine.SendEvent(States.Hide); }
        public void RibbonHighlight_Show() { _ribbonHighlight.StateMachine.SendEvent(States.Show); }

        /// <summary>
        /// These events go to the same node that the rest of the class exposes as
        /// XpMultiplierTooltip.
        /// </summary>
        public void Info_Hide() { _info.StateMachine.SendEvent(States.Hide); }
        public void Info_Little() { _info.StateMachine.SendEvent(States.Little); }
        public void Info_Medium() { _info.StateMachine.SendEvent(States.Medium); }
        public void Info_Long() { _info.StateMachine.SendEvent(States.Long); }
        public void Info_LittleDoubleOn() { _info.StateMachine.SendEvent(States.LittleDoubleOn); }
        public void Info_MediumDoubleOn() { _info.StateMachine.SendEvent(States.MediumDoubleOn); }
        public void Info_LongDoubleOn() { _info.StateMachine.SendEvent(States.LongDoubleOn); }

        /// <summary>
        /// Initializes all required UI control specific components.
        /// </summary>
        protected override void InitializeComponents()
        {
            // These eight lookups search from the scene object root, so they rely on no other
            // field.
            _xpBar = _sceneObject.FindById<ControlNode>("XpBar");
            _skill = _sceneObject.FindById<BitmapTextNode>("Skill");
            _xpButton = _sceneObject.FindById<ButtonNode>("xpButton");
            _levelBarRibbon = _sceneObject.FindById<ControlNode>("LevelBarRibbon");
            _holderLevelBar = _sceneObject.FindById<ControlNode>("HolderLevelBar");
            _promotionsIndicatorTooltip = _sceneObject.FindById<ControlNode>("PromotionsIndicatorTooltip");
            _info = _sceneObject.FindById<ControlNode>("Info");
            _toolTip = _sceneObject.FindById<ControlNode>("toolTip");
            // These three search inside _xpBar, so they must stay after the XpBar lookup. Moving
            // them earlier would call FindById on an unset field.
            _progressButton = _xpBar.FindById<ButtonNode>("ProgressButton");
            _progressLong = _xpBar.FindById<ProgressBarNode>("ProgressLong");
            _progressShort = _xpBar.FindById<ProgressBarNode>("ProgressShort");
            // The timer text nodes and the levels-left and highlight nodes are scoped to the
            // ribbon. Only a node under LevelBarRibbon can match these ids.
            _hours = _levelBarRibbon.FindById<BitmapTextNode>("hours");
            _minutes = _levelBarRibbon.FindById<BitmapTextNode>("minutes");
            _seconds = _levelBarRibbon.FindById<BitmapTextNode>("seconds");
            _levelsLeftEnding = _levelBarRibbon.FindById<ControlNode>("levelsLeftEnding");
            _ribbonHighlight = _levelBarRibbon.FindById<ControlNode>("ribbonHighlight");
            // Panel is found inside Info, and the text fields below are then found inside Panel.
            // This order is what the line sequence enforces.
            _panel = _info.FindById<ContainerNode>("Panel");
            // This searches inside _levelsLeftEnding, which is resolved three lines earlier from
            // the ribbon.
            _levelValueTxt = _levelsLeftEnding.FindById<BitmapTextNode>("levelValueTxt");
            // All seven text nodes in the info panel resolve from _panel.
            _freeCoins = _panel.FindById<BitmapTextNode>("FreeCoins");
            _levelupBonus = _panel.FindById<BitmapTextNode>("LevelupBonus");
            _level = _panel.FindById<BitmapTextNode>("Level");
            _xP = _panel.FindById<BitmapTextNode>("XP");
            _levelup_bonusText = _panel.FindById<BitmapTextNode>("levelup_bonusText");
            _free_coins_bonusText = _panel.FindById<BitmapTextNode>("free_coins_bonusText");
            _xpModeText = _panel.FindById<BitmapTextNode>("XpModeText");
            // Both bars contain a node with the id "Skin". Searching inside _progressLong or
            // _progressShort is what tells the two apart.
            _progressLongSkin = _progressLong.FindById<ControlNode>("Skin");
            _progressShortSkin = _progressShort.FindById<ControlNode>("Skin");
            // The Animation* ids also repeat under each skin. The long and short lookups for each
            // mode are paired, each scoped to its own skin field resolved just above.
            _progressLongSkinAnimationDefault = _progressLongSkin.FindById<ControlNode>("AnimationDefault");
            _progressShortSkinAnimationDefault = _progressShortSkin.FindById<ControlNode>("AnimationDefault");
            _progressLongSkinAnimationDouble = _progressLongSkin.FindById<ControlNode>("AnimationDouble");
            _progressShortSkinAnimationDouble = _progressShortSkin.FindById<ControlNode>("AnimationDouble");
            _progressLongSkinAnimationTriple = _progressLongSkin.FindById<ControlNode>("AnimationTriple");
            _progressShortSkinAnimationTriple = _progressShortSkin.FindById<ControlNode>("AnimationTriple");
            _progressLongSkinAnimationQuad = _progressLongSkin.FindById<ControlNode>("AnimationQuad");
            _progressShortSkinAnimationQuad = _progressShortSkin.FindById<ControlNode>("AnimationQuad");
            // The base call comes only after every field above is assigned.
            base.InitializeComponents();
        }

        /// <summary>
        /// These fields stay null until InitializeComponents runs. They are protected, so the rest
        /// of the class reads them directly.
        /// </summary>
        protected ControlNode _xpBar;
        protected BitmapTextNode _skill;
        protected ButtonNode _xpButton;
        protected ControlNode _levelBarRibbon;
        protected ControlNode _holderLevelBar;
        protected ControlNode _promotionsIndicatorTooltip;
        protected ControlNode _info;
        protected ControlNode _toolTip;
        protected ButtonNode _progressButton;
        /// <summary>
        /// The rest of the class writes Numeric.Value on both bars so that they show the same
        /// progress.
        /// </summary>
        protected ProgressBarNode _progressLong;
        protected ProgressBarNode _progressShort;
        protected BitmapTextNode _hours;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _seconds;
        protected ControlNode _levelsLeftEnding;
        protected ControlNode _ribbonHighlight;
        protected ContainerNode _panel;
        protected BitmapTextNode _levelValueTxt;
        protected BitmapTextNode _freeCoins;
        protected BitmapTextNode _levelupBonus;
        protected BitmapTextNode _level;
        protected BitmapTextNode _xP;
        protected BitmapTextNode _levelup_bonusText;
        protected BitmapTextNode _free_coins_bonusText;
        protected BitmapTextNode _xpModeText;
        /// <summary>
        /// The skins take the mode events. Their child animation nodes below take Off, On, Loop and
        /// FadeOut.
        /// </summary>
        protected ControlNode _progressLongSkin;
        protected ControlNode _progressShortSkin;
        /// <summary>
        /// The rest of the class groups these eight nodes in pairs (long, short) by XpMode.
        /// </summary>
        protected ControlNode _progressLongSkinAnimationDefault;
        protected ControlNode _progressShortSkinAnimationDefault;
        protected ControlNode _progressLongSkinAnimationDouble;
        protected ControlNode _progressShortSkinAnimationDouble;
        protected ControlNode _progressLongSkinAnimationTriple;
        protected ControlNode _progressShortSkinAnimationTriple;
        protected ControlNode _progressLongSkinAnimationQuad;
        protected ControlNode _progressShortSkinAnimationQuad;
    }
}
