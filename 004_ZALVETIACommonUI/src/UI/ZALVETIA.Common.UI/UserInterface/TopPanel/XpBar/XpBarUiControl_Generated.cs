/*
 * Binds the bar's scene layout to typed members. The States class names the state-machine values.
 * InitializeComponents resolves every field by id from the loaded scene object, and each other
 * method sends one fixed event string to one node's state machine. Lookups run top-down, so a
 * parent field such as _xpBar or _promoTooltipStates must be assigned before its children are
 * searched. The hand-written part of the class uses these fields, and uses the States values both
 * as events it posts and as states it checks with IsInState.
 */
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.UserInfo;
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.UserInterface.TopPanel.XpBar
{
    #pragma warning disable 1591

    /// <summary>
    /// Automatically generated code. Do not modify.
    /// </summary>
    public partial class XpBarUiControl
    {
        
        /// <summary>
        /// Each constant here equals one of the literal event strings sent by the methods below.
        /// The other part of the class uses Default, Double, Triple and Quad as mode events, and On
        /// and Loop as state checks.
        /// </summary>
        public static class States
        {
            /// <summary>
            /// The bar-length pair. XpBar_Long and XpBar_Short send these same strings.
            /// </summary>
            public const string Long = "long";
            public const string Short = "short";
            /// <summary>
            /// The mode values map one-to-one to XpMode through _xpStatesMapping. The same strings
            /// are sent to the skins, the XP buttons and the Info node.
            /// </summary>
            public const string Up = "up";
            public const string Default = "default";
            public const string Double = "double";
            public const string Triple = "triple";
            public const string Quad = "quad";
            /// <summary>
            /// Animation-node values. IsAnimated treats a node as running when it is in On or Loop.
            /// Off and FadeOut count as not running.
            /// </summary>
            public const string Off = "off";
            public const string On = "on";
            public const string Loop = "loop";
            public const string FadeOut = "fade_out";
            /// <summary>
            /// Extra events for the animation nodes and the wash nodes under each progress bar.
            /// </summary>
            public const string ShowBubbles = "showBubbles";
            public const string HideWash = "hideWash";
            public const string ShowWash = "showWash";
            /// <summary>
            /// The level-label and hover-sound events. Dis is the disabled button state that
            /// UpdateXpAreaState sends while a multiplier is active.
            /// </summary>
            public const string NoAnim = "noAnim";
            public const string AnimFx = "animFx";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Dis = "dis";
            /// <summary>
            /// Promotion button values. Most promotions have static, intro and outro variants;
            /// VipXpStatic has no intro or outro here.
            /// </summary>
            public const string Empty = "empty";
            public const string LevelBonusStatic = "level_bonus_static";
            public const string LevelBonusIntro = "level_bonus_intro";
            public const string LevelBonusOutro = "level_bonus_outro";
            public const string LevelBoomStatic = "level_boom_static";
            public const string LevelBoomIntro = "level_boom_intro";
            public const string LevelBoomOutro = "level_boom_outro";
            public const string LevelBoomOddEvenStatic = "level_boom_odd_even_static";
            public const string LevelBoomOddEvenIntro = "level_boom_odd_even_intro";
            public const string LevelBoomOddEvenOutro = "level_boom_odd_even_outro";
            public const string MaxBetActiveStatic = "max_bet_active_static";
            public const string MaxBetActiveIntro = "max_bet_active_intro";
            public const string MaxBetActiveOutro = "max_bet_active_outro";
            public const string MaxBetDisableStatic = "max_bet_disable_static";
            public const string MaxBetDisableIntro = "max_bet_disable_intro";
            public const string MaxBetDisableOutro = "max_bet_disable_outro";
            public const string FreeXpStatic = "free_xp_static";
            public const string FreeXpIntro = "free_xp_intro";
            public const string FreeXpOutro = "free_xp_outro";
            public const string VipXpStatic = "vip_xp_static";
            public const string TripleXpStatic = "triple_xp_static";
            public const string TripleXpIntro = "triple_xp_intro";
            public const string TripleXpOutro = "triple_xp_outro";
            public const string QuadXpStatic = "quad_xp_static";
            public const string QuadXpIntro = "quad_xp_intro";
            public const string QuadXpOutro = "quad_xp_outro";
            /// <summary>
            /// Show and Hide serve the tooltip container, and Hide also the Info node. The short
            /// promotion names below are the tooltip's per-promotion states.
            /// </summary>
            public const string Show = "show";
            public const string Hide = "hide";
            public const string FreeXp = "free_xp";
            public const string MaxBet = "max_bet";
            public const string LevelBonus = "level_bonus";
            public const string LevelBoomOddEven = "level_boom_odd_even";
            public const string LevelBoom = "level_boom";
            public const string VipXp = "vip_xp";
            public const string TripleXp = "triple_xp";
            public const string QuadXp = "quad_xp";
            /// <summary>
            /// Size variants for the Info node, each with a matching double-on variant.
            /// </summary>
            public const string Little = "little";
            public const string Medium = "medium";
            public const string LittleDoubleOn = "little_double_on";
            public const string MediumDoubleOn = "medium_double_on";
            public const string LongDoubleOn = "long_double_on";
        }

        /// <summary>
        /// Fields in this group are found directly under the scene object. Every other field is
        /// found beneath one of them.
        /// </summary>
        protected ControlNode _xpBar;
        protected ControlNode _levelSkillStates;
        protected ControlNode _xpButtons;
        protected ButtonNode _promotionsIndicatorBtn;
        protected ControlNode _promotionsIndicatorTooltipContainer;
        protected ControlNode _info;

        /// <summary>
        /// Fields found under the nodes above. The progress bars, skins and animation nodes form
        /// the chain that the per-mode animation table is built from.
        /// </summary>
        protected ButtonNode _progressButton;
        protected ProgressBarNode _progressLong;
        protected ProgressBarNode _progressShort;
        protected BitmapTextNode _skill;
        protected ButtonNode _doubleXPBtn;
        protected ButtonNode _tripleXPBtn;
        protected ButtonNode _quadXPBtn;
        protected ControlNode _promoButtonStates;
        protected ControlNode _promoTooltipStates;
        protected ContainerNode _panel;
        protected BitmapTextNode _txtEndingIn;
        protected BitmapTextNode _even_odd_txt;
        protected BitmapTextNode _times_txt;
        protected BitmapTextNode _level_txt_boom;
        protected BitmapTextNode _next_level_txt;
        protected BitmapTextNode _deficient_experience_txt;
        protected BitmapTextNode _left_time_txt;
        protected BitmapTextNode _xpModeText;
        protected BitmapTextNode _xP;
        protected BitmapTextNode _level;
        protected BitmapTextNode _levelup_bonusText;
        protected BitmapTextNode _levelupBonus;
        protected BitmapTextNode _freeCoins;
        protected ControlNode _progressLongSkin;
        protected ControlNode _progressShortSkin;
        protected ControlNode _progressLongprogressBarWashState;
        protected ControlNode _progressShortprogressBarWashState;
        /// <summary>
        /// Several nodes share this id under _promoButtonStates, so all matches are kept as a
        /// collection. _promoTooltipStatesfree_coins_bonusText works the same way.
        /// </summary>
        protected IReadOnlyCollection<BitmapTextNode> _promoButtonStatestext_boom;
        protected BitmapTextNode _promoButtonStatesfree_xp_txt;
        protected BitmapTextNode _promoTooltipStatesfree_xp_txt;
        protected IReadOnlyCollection<BitmapTextNode> _promoTooltipStatesfree_coins_bonusText;
        protected BitmapTextNode _panelfree_coins_bonusText;
        /// <summary>
        /// Eight animation nodes, one per mode on each bar. The other part of the class pairs them
        /// by mode in _progressSkinAnimationSceneObjects.
        /// </summary>
        protected ControlNode _progressLongSkinAnimationDefault;
        protected ControlNode _progressShortSkinAnimationDefault;
        protected ControlNode _progressLongSkinAnimationDouble;
        protected ControlNode _progressShortSkinAnimationDouble;
        protected ControlNode _progressLongSkinAnimationTriple;
        protected ControlNode _progressShortSkinAnimationTriple;
        protected ControlNode _progressLongSkinAnimationQuad;
        protected ControlNode _progressShortSkinAnimationQuad;

        /// <summary>
        /// Resolves every field before calling the base method. Each lookup is scoped to its
        /// parent, so a field stays correct only while that parent is assigned earlier in this
        /// method.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The top-level containers come first, because the later lookups search inside them.
            _xpBar = _sceneObject.FindById<ControlNode>("XpBar");
            _levelSkillStates = _sceneObject.FindById<ControlNode>("levelSkillStates");
            _xpButtons = _sceneObject.FindById<ControlNode>("XpButtons");
            _promotionsIndicatorBtn = _sceneObject.FindById<ButtonNode>("PromotionsIndicatorBtn");
            _promotionsIndicatorTooltipContainer = _sceneObject.FindById<ControlNode>("PromotionsIndicatorTooltipContainer");
            _info = _sceneObject.FindById<ControlNode>("Info");

            // From here on, lookups search under the nodes just found, not the whole scene.
            _progressButton = _xpBar.FindById<ButtonNode>("ProgressButton");
            _progressLong = _xpBar.FindById<ProgressBarNode>("ProgressLong");
            _progressShort = _xpBar.FindById<ProgressBarNode>("ProgressShort");
            _skill = _levelSkillStates.FindById<BitmapTextNode>("Skill");
            _doubleXPBtn = _xpButtons.FindById<ButtonNode>("DoubleXPBtn");
            _tripleXPBtn = _xpButtons.FindById<ButtonNode>("TripleXPBtn");
            _quadXPBtn = _xpButtons.FindById<ButtonNode>("QuadXPBtn");
            _promoButtonStates = _promotionsIndicatorBtn.FindById<ControlNode>("promoButtonStates");
            _promoTooltipStates = _promotionsIndicatorTooltipContainer.FindById<ControlNode>("promoTooltipStates");
            _panel = _info.FindById<ContainerNode>("Panel");
            _txtEndingIn = _promoTooltipStates.FindById<BitmapTextNode>("txtEndingIn");
            _even_odd_txt = _promoTooltipStates.FindById<BitmapTextNode>("even_odd_txt");
            _times_txt = _promoTooltipStates.FindById<BitmapTextNode>("times_txt");
            _level_txt_boom = _promoTooltipStates.FindById<BitmapTextNode>("level_txt_boom");
            _next_level_txt = _promoTooltipStates.FindById<BitmapTextNode>("next_level_txt");
            _deficient_experience_txt = _promoTooltipStates.FindById<BitmapTextNode>("deficient_experience_txt");
            _left_time_txt = _promoTooltipStates.FindById<BitmapTextNode>("left_time_txt");
            _xpModeText = _panel.FindById<BitmapTextNode>("XpModeText");
            _xP = _panel.FindById<BitmapTextNode>("XP");
            _level = _panel.FindById<BitmapTextNode>("Level");
            _levelup_bonusText = _panel.FindById<BitmapTextNode>("levelup_bonusText");
            _levelupBonus = _panel.FindById<BitmapTextNode>("LevelupBonus");
            _freeCoins = _panel.FindById<BitmapTextNode>("FreeCoins");
            // Both bars contain a node with the id "Skin". Searching each bar separately keeps the
            // long and short skins apart.
            _progressLongSkin = _progressLong.FindById<ControlNode>("Skin");
            _progressShortSkin = _progressShort.FindById<ControlNode>("Skin");
            // Each bar has its own wash node with the same id, told apart by the parent searched.
            _progressLongprogressBarWashState = _progressLong.FindById<ControlNode>("progressBarWashState");
            _progressShortprogressBarWashState = _progressShort.FindById<ControlNode>("progressBarWashState");
            _promoButtonStatestext_boom = _promoButtonStates.FindAllById<BitmapTextNode>("text_boom");
            _promoButtonStatesfree_xp_txt = _promoButtonStates.FindById<BitmapTextNode>("free_xp_txt");
            // Both the button states and the tooltip states contain a "free_xp_txt" node, resolved
            // into two separate fields.
            _promoTooltipStatesfree_xp_txt = _promoTooltipStates.FindById<BitmapTextNode>("free_xp_txt");
            _promoTooltipStatesfree_coins_bonusText = _promoTooltipStates.FindAllById<BitmapTextNode>("free_coins_bonusText");
            _panelfree_coins_bonusText = _panel.FindById<BitmapTextNode>("free_coins_bonusText");
            // The animation nodes are searched under each skin, so the skin fields above must
            // already be set.
            _progressLongSkinAnimationDefault = _progressLongSkin.FindById<ControlNode>("AnimationDefault");
            _progressShortSkinAnimationDefault = _progressShortSkin.FindById<ControlNode>("AnimationDefault");
            _progressLongSkinAnimationDouble = _progressLongSkin.FindById<ControlNode>("AnimationDouble");
            _progressShortSkinAnimationDouble = _progressShortSkin.FindById<ControlNode>("AnimationDouble");
            _progressLongSkinAnimationTriple = _progressLongSkin.FindById<ControlNode>("AnimationTriple");
            _progressShortSkinAnimationTriple = _progressShortSkin.FindById<ControlNode>("AnimationTriple");
            _progressLongSkinAnimationQuad = _progressLongSkin.FindById<ControlNode>("AnimationQuad");
            _progressShortSkinAnimationQuad = _progressShortSkin.FindById<ControlNode>("AnimationQuad");
            base.InitializeComponents();
        }

        /// <summary>
        /// Called by SetBarMode. "long" is sent for Default mode, and also in the quad override in
        /// UpdateXpAreaState.
        /// </summary>
        public void XpBar_Long()
        {
            _xpBar.StateMachine.SendEvent("long");
        }

        public void XpBar_Short()
        {
            _xpBar.StateMachine.SendEvent("short");
        }

        /// <summary>
        /// The progress button's only direct event here. Its clicks are handled by the other part
        /// of the class.
        /// </summary>
        public void ProgressButton_Up()
        {
            _progressButton.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// These four send the mode strings to the long bar's skin. UpdateProgressState reaches the
        /// same skin by posting the mapped States value instead.
        /// </summary>
        public void ProgressLongSkin_Default()
        {
            _progressLongSkin.StateMachine.SendEvent("default");
        }

        public void ProgressLongSkin_Double()
        {
            _progressLongSkin.StateMachine.SendEvent("double");
        }

        public void ProgressLongSkin_Triple()
        {
            _progressLongSkin.StateMachine.SendEvent("triple");
        }

        public void ProgressLongSkin_Quad()
        {
            _progressLongSkin.StateMachine.SendEvent("quad");
        }

        /// <summary>
        /// Each mode's long-bar animation node accepts off, on, loop, fade_out and showBubbles. On,
        /// Loop and FadeOut are the ones the mode switches in the other part of the class call.
        /// </summary>
        public void ProgressLongSkinAnimationDefault_Off()
        {
            _progressLongSkinAnimationDefault.StateMachine.SendEvent("off");
        }

        public void ProgressLongSkinAnimationDefault_On()
        {
            _progressLongSkinAnimationDefault.StateMachine.SendEvent("on");
        }

        public void ProgressLongSkinAnimationDefault_Loop()
        {
            _progressLongSkinAnimationDefault.StateMachine.SendEvent("loop");
        }

        public void ProgressLongSkinAnimationDefault_FadeOut()
        {
            _progressLongSkinAnimationDefault.StateMachine.SendEvent("fade_out");
        }

        /// <summary>
        /// Sends showBubbles to the Default animation node of the long bar. The matching methods
        /// for the other modes follow the same pattern.
        /// </summary>
        public void ProgressLongSkinAnimationDefault_ShowBubbles()
        {
            _progressLongSkinAnimationDefault.StateMachine.SendEvent("showBubbles");
        }

        /// <summary>
        /// The Double node of the long bar. It is selected when the current mode is Double,
        /// including when max bet upgrades Default.
        /// </summary>
        public void ProgressLongSkinAnimationDouble_Off()
        {
            _progressLongSkinAnimationDouble.StateMachine.SendEvent("off");
        }

        public void ProgressLongSkinAnimationDouble_On()
        {
            _progressLongSkinAnimationDouble.StateMachine.SendEvent("on");
        }

        public void ProgressLongSkinAnimationDouble_Loop()
        {
            _progressLongSkinAnimationDouble.StateMachine.SendEvent("loop");
        }

        public void ProgressLongSkinAnimationDouble_FadeOut()
        {
            _progressLongSkinAnimationDouble.StateMachine.SendEvent("fade_out");
        }

        public void ProgressLongSkinAnimationDouble_ShowBubbles()
        {
            _progressLongSkinAnimationDouble.StateMachine.SendEvent("showBubbles");
        }

        /// <summary>
        /// The Triple node of the long bar, with the same five events as the other modes.
        /// </summary>
        public void ProgressLongSkinAnimationTriple_Off()
        {
            _progressLongSkinAnimationTriple.StateMachine.SendEvent("off");
        }

        public void ProgressLongSkinAnimationTriple_On()
        {
            _progressLongSkinAnimationTriple.StateMachine.SendEvent("on");
        }

        public void ProgressLongSkinAnimationTriple_Loop()
        {
            _progressLongSkinAnimationTriple.StateMachine.SendEvent("loop");
        }

        public void ProgressLongSkinAnimationTriple_FadeOut()
        {
            _progressLongSkinAnimationTriple.StateMachine.SendEvent("fade_out");
        }

        public void ProgressLongSkinAnimationTriple_ShowBubbles()
        {
            _progressLongSkinAnimationTriple.StateMachine.SendEvent("showBubbles");
        }

        /// <summary>
        /// The Quad node of the long bar. It closes the long bar's per-mode set.
        /// </summary>
        public void ProgressLongSkinAnimationQuad_Off()
        {
            _progressLongSkinAnimationQuad.StateMachine.SendEvent("off");
        }

        public void ProgressLongSkinAnimationQuad_On()
        {
            _progressLongSkinAnimationQuad.StateMachine.SendEvent("on");
        }

        public void ProgressLongSkinAnimationQuad_Loop()
        {
            _progressLongSkinAnimationQuad.StateMachine.SendEvent("loop");
        }

        public void ProgressLongSkinAnimationQuad_FadeOut()
        {
            _progressLongSkinAnimationQuad.StateMachine.SendEvent("fade_out");
        }

        public void ProgressLongSkinAnimationQuad_ShowBubbles()
        {
            _progressLongSkinAnimationQuad.StateMachine.SendEvent("showBubbles");
        }

        /// <summary>
        /// Toggles the wash layer on the long bar, independent of the skin and its animation nodes.
        /// </summary>
        public void ProgressLongprogressBarWashState_HideWash()
        {
            _progressLongprogressBarWashState.StateMachine.SendEvent("hideWash");
        }

        public void ProgressLongprogressBarWashState_ShowWash()
        {
            _progressLongprogressBarWashState.StateMachine.SendEvent("showWash");
        }

        /// <summary>
        /// The short bar's skin receives the same mode strings as the long skin, and both are kept
        /// in step by UpdateProgressState.
        /// </summary>
        public void ProgressShortSkin_Default()
        {
            _progressShortSkin.StateMachine.SendEvent("default");
        }

        public void ProgressShortSkin_Double()
        {
            _progressShortSkin.StateMachine.SendEvent("double");
        }

        public void ProgressShortSkin_Triple()
        {
            _progressShortSkin.StateMachine.SendEvent("triple");
        }

        public void ProgressShortSkin_Quad()
        {
            _progressShortSkin.StateMachine.SendEvent("quad");
        }

        /// <summary>
        /// The short-bar animation nodes mirror the long bar's set. Each mode switch in the other
        /// part of the class calls the short method first, then the long one.
        /// </summary>
        public void ProgressShortSkinAnimationDefault_Off()
        {
            _progressShortSkinAnimationDefault.StateMachine.SendEvent("off");
        }

        public void ProgressShortSkinAnimationDefault_On()
        {
            _progressShortSkinAnimationDefault.StateMachine.SendEvent("on");
        }

        public void ProgressShortSkinAnimationDefault_Loop()
        {
            _progressShortSkinAnimationDefault.StateMachine.SendEvent("loop");
        }

        public void ProgressShortSkinAnimationDefault_FadeOut()
        {
            _progressShortSkinAnimationDefault.StateMachine.SendEvent("fade_out");
        }

        public void ProgressShortSkinAnimationDefault_ShowBubbles()
        {
            _progressShortSkinAnimationDefault.StateMachine.SendEvent("showBubbles");
        }

        /// <summary>
        /// The Double node of the short bar. It is driven together with the long bar's Double node.
        /// </summary>
        public void ProgressShortSkinAnimationDouble_Off()
        {
            _progressShortSkinAnimationDouble.StateMachine.SendEvent("off");
        }

        public void ProgressShortSkinAnimationDouble_On()
        {
            _progressShortSkinAnimationDouble.StateMachine.SendEvent("on");
        }

        public void ProgressShortSkinAnimationDouble_Loop()
        {
            _progressShortSkinAnimationDouble.StateMachine.SendEvent("loop");
        }

        public void ProgressShortSkinAnimationDouble_FadeOut()
        {
            _progressShortSkinAnimationDouble.StateMachine.SendEvent("fade_out");
        }

        public void ProgressShortSkinAnimationDouble_ShowBubbles()
        {
            _progressShortSkinAnimationDouble.StateMachine.SendEvent("showBubbles");
        }

        /// <summary>
        /// The Triple node of the short bar, with the same event set.
        /// </summary>
        public void ProgressShortSkinAnimationTriple_Off()
        {
            _progressShortSkinAnimationTriple.StateMachine.SendEvent("off");
        }

        public void ProgressShortSkinAnimationTriple_On()
        {
            _progressShortSkinAnimationTriple.StateMachine.SendEvent("on");
        }

        public void ProgressShortSkinAnimationTriple_Loop()
        {
            _progressShortSkinAnimationTriple.StateMachine.SendEvent("loop");
        }

        public void ProgressShortSkinAnimationTriple_FadeOut()
        {
            _progressShortSkinAnimationTriple.StateMachine.SendEvent("fade_out");
        }

        public void ProgressShortSkinAnimationTriple_ShowBubbles()
        {
            _progressShortSkinAnimationTriple.StateMachine.SendEvent("showBubbles");
        }

        /// <summary>
        /// The Quad node of the short bar, the last of the eight animation nodes.
        /// </summary>
        public void ProgressShortSkinAnimationQuad_Off()
        {
            _progressShortSkinAnimationQuad.StateMachine.SendEvent("off");
        }

        public void ProgressShortSkinAnimationQuad_On()
        {
            _progressShortSkinAnimationQuad.StateMachine.SendEvent("on");
        }

        public void ProgressShortSkinAnimationQuad_Loop()
        {
            _progressShortSkinAnimationQuad.StateMachine.SendEvent("loop");
        }

        public void ProgressShortSkinAnimationQuad_FadeOut()
        {
            _progressShortSkinAnimationQuad.StateMachine.SendEvent("fade_out");
        }

        public void ProgressShortSkinAnimationQuad_ShowBubbles()
        {
            _progressShortSkinAnimationQuad.StateMachine.SendEvent("showBubbles");
        }

        /// <summary>
        /// The wash toggle for the short bar, mirroring the long bar's pair.
        /// </summary>
        public void ProgressShortprogressBarWashState_HideWash()
        {
            _progressShortprogressBarWashState.StateMachine.SendEvent("hideWash");
        }

        public void ProgressShortprogressBarWashState_ShowWash()
        {
            _progressShortprogressBarWashState.StateMachine.SendEvent("showWash");
        }

        /// <summary>
        /// Switches the level label's container between its plain and effect states. _skill inside
        /// it shows the level number.
        /// </summary>
        public void LevelSkillStates_NoAnim()
        {
            _levelSkillStates.StateMachine.SendEvent("noAnim");
        }

        public void LevelSkillStates_AnimFx()
        {
            _levelSkillStates.StateMachine.SendEvent("animFx");
        }

        /// <summary>
        /// "default" is also sent by UpdateXpAreaState for an active Quad multiplier and for the
        /// quad override, not only for Default mode.
        /// </summary>
        public void XpButtons_Default()
        {
            _xpButtons.StateMachine.SendEvent("default");
        }

        public void XpButtons_Double()
        {
            _xpButtons.StateMachine.SendEvent("double");
        }

        public void XpButtons_Triple()
        {
            _xpButtons.StateMachine.SendEvent("triple");
        }

        public void XpButtons_Quad()
        {
            _xpButtons.StateMachine.SendEvent("quad");
        }

        /// <summary>
        /// Hover-sound toggles for the double button. Its click and disabled handling live in the
        /// other part of the class.
        /// </summary>
        public void DoubleXPBtn_NoSoundHover()
        {
            _doubleXPBtn.StateMachine.SendEvent("noSoundHover");
        }

        public void DoubleXPBtn_YesSoundHover()
        {
            _doubleXPBtn.StateMachine.SendEvent("yesSoundHover");
        }

        /// <summary>
        /// UpdateXpAreaState sends "up" when no multiplier is active, so the button can start a
        /// purchase.
        /// </summary>
        public void DoubleXPBtn_Up()
        {
            _doubleXPBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Sent while a multiplier is active. A click then raises the info event instead of a
        /// purchase event.
        /// </summary>
        public void DoubleXPBtn_Dis()
        {
            _doubleXPBtn.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// Hover-sound toggles for the triple button, the same as the double button's pair.
        /// </summary>
        public void TripleXPBtn_NoSoundHover()
        {
            _tripleXPBtn.StateMachine.SendEvent("noSoundHover");
        }

        public void TripleXPBtn_YesSoundHover()
        {
            _tripleXPBtn.StateMachine.SendEvent("yesSoundHover");
        }

        /// <summary>
        /// The triple button's up and disabled events are sent together with the double button's in
        /// UpdateXpAreaState.
        /// </summary>
        public void TripleXPBtn_Up()
        {
            _tripleXPBtn.StateMachine.SendEvent("up");
        }

        public void TripleXPBtn_Dis()
        {
            _tripleXPBtn.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// The quad button's events follow the same four-event pattern as the other buy buttons.
        /// </summary>
        public void QuadXPBtn_NoSoundHover()
        {
            _quadXPBtn.StateMachine.SendEvent("noSoundHover");
        }

        public void QuadXPBtn_YesSoundHover()
        {
            _quadXPBtn.StateMachine.SendEvent("yesSoundHover");
        }

        public void QuadXPBtn_Up()
        {
            _quadXPBtn.StateMachine.SendEvent("up");
        }

        public void QuadXPBtn_Dis()
        {
            _quadXPBtn.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// Events for the promotions indicator button. Its states node below is handed to
        /// PromotionsGroupView by id.
        /// </summary>
        public void PromotionsIndicatorBtn_NoSoundHover()
        {
            _promotionsIndicatorBtn.StateMachine.SendEvent("noSoundHover");
        }

        public void PromotionsIndicatorBtn_YesSoundHover()
        {
            _promotionsIndicatorBtn.StateMachine.SendEvent("yesSoundHover");
        }

        public void PromotionsIndicatorBtn_Up()
        {
            _promotionsIndicatorBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// "empty" clears the promotion button to its no-promotion state.
        /// </summary>
        public void PromoButtonStates_Empty()
        {
            _promoButtonStates.StateMachine.SendEvent("empty");
        }

        /// <summary>
        /// Level bonus promotion: static, intro and outro events.
        /// </summary>
        public void PromoButtonStates_LevelBonusStatic()
        {
            _promoButtonStates.StateMachine.SendEvent("level_bonus_static");
        }

        public void PromoButtonStates_LevelBonusIntro()
        {
            _promoButtonStates.StateMachine.SendEvent("level_bonus_intro");
        }

        public void PromoButtonStates_LevelBonusOutro()
        {
            _promoButtonStates.StateMachine.SendEvent("level_bonus_outro");
        }

        /// <summary>
        /// Level boom promotion, with the same three variants.
        /// </summary>
        public void PromoButtonStates_LevelBoomStatic()
        {
            _promoButtonStates.StateMachine.SendEvent("level_boom_static");
        }

        public void PromoButtonStates_LevelBoomIntro()
        {
            _promoButtonStates.StateMachine.SendEvent("level_boom_intro");
        }

        public void PromoButtonStates_LevelBoomOutro()
        {
            _promoButtonStates.StateMachine.SendEvent("level_boom_outro");
        }

        /// <summary>
        /// The odd/even variant of level boom keeps its own static, intro and outro set.
        /// </summary>
        public void PromoButtonStates_LevelBoomOddEvenStatic()
        {
            _promoButtonStates.StateMachine.SendEvent("level_boom_odd_even_static");
        }

        public void PromoButtonStates_LevelBoomOddEvenIntro()
        {
            _promoButtonStates.StateMachine.SendEvent("level_boom_odd_even_intro");
        }

        public void PromoButtonStates_LevelBoomOddEvenOutro()
        {
            _promoButtonStates.StateMachine.SendEvent("level_boom_odd_even_outro");
        }

        /// <summary>
        /// Max bet promotion while active. UpdateProgressState separately upgrades a Default skin
        /// to Double when max bet applies.
        /// </summary>
        public void PromoButtonStates_MaxBetActiveStatic()
        {
            _promoButtonStates.StateMachine.SendEvent("max_bet_active_static");
        }

        public void PromoButtonStates_MaxBetActiveIntro()
        {
            _promoButtonStates.StateMachine.SendEvent("max_bet_active_intro");
        }

        public void PromoButtonStates_MaxBetActiveOutro()
        {
            _promoButtonStates.StateMachine.SendEvent("max_bet_active_outro");
        }

        /// <summary>
        /// Max bet promotion in its disabled form, with its own three variants.
        /// </summary>
        public void PromoButtonStates_MaxBetDisableStatic()
        {
            _promoButtonStates.StateMachine.SendEvent("max_bet_disable_static");
        }

        public void PromoButtonStates_MaxBetDisableIntro()
        {
            _promoButtonStates.StateMachine.SendEvent("max_bet_disable_intro");
        }

        public void PromoButtonStates_MaxBetDisableOutro()
        {
            _promoButtonStates.StateMachine.SendEvent("max_bet_disable_outro");
        }

        /// <summary>
        /// Free XP promotion. Its text node is _promoButtonStatesfree_xp_txt.
        /// </summary>
        public void PromoButtonStates_FreeXpStatic()
        {
            _promoButtonStates.StateMachine.SendEvent("free_xp_static");
        }

        public void PromoButtonStates_FreeXpIntro()
        {
            _promoButtonStates.StateMachine.SendEvent("free_xp_intro");
        }

        public void PromoButtonStates_FreeXpOutro()
        {
            _promoButtonStates.StateMachine.SendEvent("free_xp_outro");
        }

        /// <summary>
        /// VIP XP has only a static event on the button. The tooltip has a vip_xp state below.
        /// </summary>
        public void PromoButtonStates_VipXpStatic()
        {
            _promoButtonStates.StateMachine.SendEvent("vip_xp_static");
        }

        /// <summary>
        /// Triple XP promotion button variants.
        /// </summary>
        public void PromoButtonStates_TripleXpStatic()
        {
            _promoButtonStates.StateMachine.SendEvent("triple_xp_static");
        }

        public void PromoButtonStates_TripleXpIntro()
        {
            _promoButtonStates.StateMachine.SendEvent("triple_xp_intro");
        }

        public void PromoButtonStates_TripleXpOutro()
        {
            _promoButtonStates.StateMachine.SendEvent("triple_xp_outro");
        }

        /// <summary>
        /// Quad XP promotion button variants, the last of the promotion sets.
        /// </summary>
        public void PromoButtonStates_QuadXpStatic()
        {
            _promoButtonStates.StateMachine.SendEvent("quad_xp_static");
        }

        public void PromoButtonStates_QuadXpIntro()
        {
            _promoButtonStates.StateMachine.SendEvent("quad_xp_intro");
        }

        public void PromoButtonStates_QuadXpOutro()
        {
            _promoButtonStates.StateMachine.SendEvent("quad_xp_outro");
        }

        /// <summary>
        /// The tooltip container exposed as PromotionsGroupTooltip. It has empty, show and hide
        /// events.
        /// </summary>
        public void PromotionsIndicatorTooltipContainer_Empty()
        {
            _promotionsIndicatorTooltipContainer.StateMachine.SendEvent("empty");
        }

        public void PromotionsIndicatorTooltipContainer_Show()
        {
            _promotionsIndicatorTooltipContainer.StateMachine.SendEvent("show");
        }

        public void PromotionsIndicatorTooltipContainer_Hide()
        {
            _promotionsIndicatorTooltipContainer.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// Selects which promotion's text the tooltip shows. The text fields found under
        /// _promoTooltipStates belong to these states.
        /// </summary>
        public void PromoTooltipStates_FreeXp()
        {
            _promoTooltipStates.StateMachine.SendEvent("free_xp");
        }

        public void PromoTooltipStates_MaxBet()
        {
            _promoTooltipStates.StateMachine.SendEvent("max_bet");
        }

        public void PromoTooltipStates_LevelBonus()
        {
            _promoTooltipStates.StateMachine.SendEvent("level_bonus");
        }

        public void PromoTooltipStates_LevelBoomOddEven()
        {
            _promoTooltipStates.StateMachine.SendEvent("level_boom_odd_even");
        }

        public void PromoTooltipStates_LevelBoom()
        {
            _promoTooltipStates.StateMachine.SendEvent("level_boom");
        }

        public void PromoTooltipStates_VipXp()
        {
            _promoTooltipStates.StateMachine.SendEvent("vip_xp");
        }

        public void PromoTooltipStates_TripleXp()
        {
            _promoTooltipStates.StateMachine.SendEvent("triple_xp");
        }

        public void PromoTooltipStates_QuadXp()
        {
            _promoTooltipStates.StateMachine.SendEvent("quad_xp");
        }

        /// <summary>
        /// The Info node is exposed as XpMultiplierTooltip. These events choose its size; "default"
        /// is the same string as the Default mode value.
        /// </summary>
        public void Info_Default()
        {
            _info.StateMachine.SendEvent("default");
        }

        public void Info_Little()
        {
            _info.StateMachine.SendEvent("little");
        }

        public void Info_Medium()
        {
            _info.StateMachine.SendEvent("medium");
        }

        public void Info_Long()
        {
            _info.StateMachine.SendEvent("long");
        }

        /// <summary>
        /// Double-on counterparts of the little, medium and long sizes.
        /// </summary>
        public void Info_LittleDoubleOn()
        {
            _info.StateMachine.SendEvent("little_double_on");
        }

        public void Info_MediumDoubleOn()
        {
            _info.StateMachine.SendEvent("medium_double_on");
        }

        public void Info_LongDoubleOn()
        {
            _info.StateMachine.SendEvent("long_double_on");
        }

        /// <summary>
        /// Hides the multiplier info panel. "hide" is the same string the tooltip container uses.
        /// </summary>
        public void Info_Hide()
        {
            _info.StateMachine.SendEvent("hide");
        }
        #pragma warning restore 1591
    }
}
