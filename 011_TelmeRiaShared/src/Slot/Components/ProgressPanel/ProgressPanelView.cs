/*
 * Drives a slot machine's progress panel. Initialize finds the panel and its child nodes in the
 * game scene by name, and InitProgress shows a starting value. IncrementProgress builds one list
 * of interval actions that flies balls from reel icons to the panel, steps the bar and texts, and
 * plays prize and indicator states, which the ActionLauncher then runs. With skipping enabled, the
 * view tells the game through the event aggregator when skipping starts and ends. The run pauses
 * while the game scene is inactive, Skip ends it early, and subclasses change names, targets and
 * animations through the virtual members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Common.Events;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Events;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Utils;
using SkipEvents = TelmeRia.Slot.Events.SkipEvents;

namespace TelmeRia.Slot.Components.ProgressPanel
{
    internal class ProgressPanelView : IProgressPanelView
    {
        #region protected readonly /  protected  / public 类型及变量

        /// <summary>
        /// 事件聚合器
        /// </summary>
        protected readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// 进度条面板节点
        /// </summary>
        protected ContainerNode Panel;

        /// <summary>
        /// 奖励节点
        /// </summary>
        protected ControlNode Prize;

        /// <summary>
        /// 指示器节点
        /// </summary>
        protected ControlNode Indicator;

        /// <summary>
        /// 金币节点
        /// </summary>
        protected ControlNode CoinsIcon;

        /// <summary>
        /// 数值节点
        /// </summary>
        protected ControlNode ValueIcon;

        /// <summary>
        /// 数值文本节点
        /// </summary>
        protected AbstractTextRendererNode ValueTxt;

        /// <summary>
        /// 金币文本节点
        /// </summary>
        protected AbstractTextRendererNode CoinsTxt;

        /// <summary>
        /// 进度条节点
        /// </summary>
        protected ProgressBarNode Progress;

        /// <summary>
        /// 进度条石的节点们
        /// </summary>
        protected ControlNode[] ProgressBalls;

        /// <summary>
        /// 机器环境
        /// </summary>
        protected MachineEnvironment MachineEnvironment;

        /// <summary>
        /// 新的动作执行器
        /// </summary>
        protected ActionLauncher ActionLauncher;

        /// <summary>
        /// 是否启用跳过
        /// </summary>
        protected bool _isSkipEnabled;

        /// <summary>
        /// 动画对象实体集合
        /// </summary>
        protected readonly List<Entity> _animEntities = new List<Entity>();

        #endregion

        #region private 类型及变量


        /// <summary>
        /// 进度条名称
        /// </summary>
        protected string PanelName = "progress_bar";

        /// <summary>
        /// 进度条名称
        /// </summary>
        protected string ProgressName = "progress";

        /// <summary>
        /// 目标飞行节点
        /// </summary>
        protected virtual AbstractNode TargetToFly => Indicator;

        /// <summary>
        /// 奖励名称
        /// </summary>
        protected virtual string PrizeName => "home";

        /// <summary>
        /// 指示器名称
        /// </summary>
        protected virtual string IndicatorName => "indicator";

        /// <summary>
        /// 金币文本名称
        /// </summary>
        protected virtual string CoinsTextName => "coins_txt";

        /// <summary>
        /// 金币图标名称
        /// </summary>
        protected virtual string CoinsIconName => "coins_icon";

        /// <summary>
        /// 数值文本名称
        /// </summary>
        protected virtual string ValueTextName => "value_txt";

        /// <summary>
        /// 数值图标名称
        /// </summary>
        protected virtual string ValueIconName => "value_icon";

        /// <summary>
        /// 进度区域
        /// </summary>
        protected string ProgressBallsPattern => "progress_ball{0}";

        /// <summary>
        /// When false, IncrementProgress posts no indicator states, though the fly target still
        /// defaults to Indicator.
        /// </summary>
        protected virtual bool IsNeedIndicatorAnimation => true;

        #endregion

        #region constructor

        /// <param name="eventAggregator"></param>
        protected ProgressPanelView(IEventAggregator eventAggregator)
        {
            // Protected, so only subclasses create the view; popup and skip messages go out
            // through this aggregator.
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region public interface implementation

        /// <summary>
        /// 通过名称
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ProgressPanelView WithName(string name)
        {
            // Must come before Initialize, which reads PanelName to find the panel.
            PanelName = name;
            return this;
        }

        /// <summary>
        /// 启用动画跳过
        /// </summary>
        /// <returns></returns>
        public ProgressPanelView WithSkipAnimation()
        {
            // Must come before IncrementProgress. With it, the list sends SkipEvents.Enabled
            // before the first batch and SkipEvents.Disabled near its end.
            _isSkipEnabled = true;
            return this;
        }

        /// <param name="parameters"></param>
        public virtual void Initialize(ProgressPanelViewParameters parameters)
        {
            MachineEnvironment = parameters.MachineEnvironment;
            var gameScene = parameters.GameScene;
            // The panel is found first because the progress bar and the nodes in
            // InitializeAdditionalComponents are looked up inside it; the balls are the exception
            // and are searched in the whole scene.
            Panel = gameScene.FindById<ContainerNode>(PanelName);
            Progress = Panel.FindById<ProgressBarNode>(ProgressName);

            InitializeAdditionalComponents(parameters);

            // The launcher runs on the given frame pulse, and IncrementProgress, Skip and the
            // pause handler use it, so Initialize must run before them.
            ActionLauncher = new ActionLauncher(parameters.FramePulse);

            gameScene.ActiveChanged += GameSceneActiveChanged;
        }

        /// <summary>
        /// 增加进度
        /// </summary>
        /// <param name="value"></param>
        /// <param name="size"></param>
        /// <param name="coins"></param>
        /// <param name="icons"></param>
        /// <returns></returns>
        public virtual Task IncrementProgress(int value, int size, double coins, List<IconIndex> icons)
        {
            // GetFlyBallAction refills this list while the actions are built, so it holds only
            // this call's icons when the stop steps are taken from it below.
            _animEntities.Clear();
            // The coins text and coins icon animation come first, before any ball flies.
            var sequenceActions = new List<AbstractIntervalAction>
            {
                new FuncIntervalAction(() => SetCoinsText(coins)),
                new FuncIntervalAction(() => { CoinsIcon?.PostStateMachineEvent("anim"); }),
            };

            AbstractIntervalAction hideAction = null;
            // Icons go in batches of as many as there are progress balls; each batch flies in
            // parallel, and then the bar and texts step up. With three balls and five icons, the
            // batches have three and two. Null or empty icons build no batch.
            for (var ballIndex = 0; icons != null && ballIndex < icons.Count;)
            {
                // The popup and skip-enabled messages are added once, before the first batch.
                // hideAction is set only here, so it stays null when there are no icons or
                // skipping is off.
                if (ballIndex == 0)
                {
                    sequenceActions.Add(new FuncIntervalAction(() =>
                    {
                        _eventAggregator.SendMessageAsync(new SlotEvents.PopupIsOpened());
                    }));
                    if (_isSkipEnabled)
                    {
                        sequenceActions.Add(new FuncIntervalAction(() => _eventAggregator.SendMessageAsync<SkipEvents.Enabled>()));
                        hideAction = new FuncIntervalAction(() => _eventAggregator.SendMessageAsync<SkipEvents.Disabled>());
                    }
                }

                var flyBallActions = new List<AbstractIntervalAction>();
                for (var indexInBall = 0; indexInBall < ProgressBalls.Length && ballIndex < icons.Count; indexInBall++, ballIndex++)
                {
                    var ball = icons[ballIndex];
                    var progressBall = ProgressBalls[indexInBall];

                    // Called now, while the list is built, so its entity joins _animEntities at
                    // once. A reel position with no stopped icon gives an empty action, and its
                    // ball stays idle for that batch.
                    flyBallActions.Add(GetFlyBallAction(ball, progressBall));
                }

                // The progress after this batch, counted from value - icons.Count, the value
                // before these icons. With value 7, size 10, five icons and three balls: after the
                // first batch ballIndex is 3 and step is 5; after the second it is 5 and step is
                // 7.
                var step = value - icons.Count + ballIndex;
                sequenceActions.Add(new ParallelInterval(flyBallActions));
                sequenceActions.Add(new FuncIntervalAction(() => Progress.Numeric.SetValues(0, step, size + 1)));
                sequenceActions.Add(new FuncIntervalAction(() => SetValueText(step, size)));
                if (ValueIcon != null)
                {
                    sequenceActions.Add(new FuncIntervalAction(() => ValueIcon.PostStateMachineEvent("anim")));
                }

                sequenceActions.Add(GetPrizeWinAction());

                if (IsNeedIndicatorAnimation)
                {
                    // The indicator plays "big_win" on the batch that reaches size and "anim"
                    // otherwise, and the list waits for it.
                    sequenceActions.Add(Indicator.PostStateMachineEventAndWait(step != size ? "anim" : "big_win"));
                }
            }

            // The final value is set again after the batches, so a call with no icons still shows
            // it.
            sequenceActions.Add(new FuncIntervalAction(() => Progress.Numeric.SetValues(0, value, size + 1)));
            sequenceActions.Add(new FuncIntervalAction(() => SetValueText(value, size)));

            // Reaching size exactly plays the prize's big win; otherwise the indicator goes back
            // to "default".
            if (value == size)
            {
                sequenceActions.Add(GetPrizeBigWinAction());
            }
            else if (IsNeedIndicatorAnimation)
            {
                sequenceActions.Add(new FuncIntervalAction(() => Indicator.PostStateMachineEvent("default")));
            }


            if (hideAction != null)
            {
                // The Select is evaluated here, so these steps keep this call's entities even
                // after a later call clears the list. Stopping the icon animations and resetting
                // the prize happen only when skipping is enabled.
                sequenceActions.AddRange(_animEntities.Select(entity => ProgressPanelHelper.StopIconAction(MachineEnvironment, entity)));
                sequenceActions.Add(new FuncIntervalAction(() => Prize.PostStateMachineEvent("default")));
                sequenceActions.Add(hideAction);
            }
            // A subclass hook that is added last; the base adds an empty action.
            sequenceActions.Add(GetAdditionalAnimation(value, size, icons));
            return ActionLauncher.StartActionsAsync(sequenceActions);
        }

        protected virtual string ChangeCoinsView(double coins)
        {
            return coins.ToCommaSeparatedStringWithFractional();
        }

        protected virtual AbstractIntervalAction GetAdditionalAnimation(int value, int size, List<IconIndex> icons)
        {
            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// 设置启用(UI)
        /// </summary>
        /// <param name="isEnable"></param>
        public virtual void SetActive(bool isEnable)
        {
            // Posts "show" when enabled and "lock" otherwise.
            Panel.PostStateMachineEvent(isEnable ? "show" : "lock");
        }

        #endregion



        #region Private Methods
        protected virtual void InitializeProgressBalls(ContainerNode gameScene)
        {
            // Searched in the whole game scene, not just the panel; the order found is the order
            // in which balls are given to icons in each batch.
            ProgressBalls = gameScene.FindAllByPattern<ControlNode>(ProgressBallsPattern).ToArray();
        }

        /// <summary>
        /// 初始化进度条添加组件们
        /// </summary>
        /// <param name="parameters"></param>
        protected virtual void InitializeAdditionalComponents(ProgressPanelViewParameters parameters)
        {
            // Looked up by the virtual names. The texts, the two icons and the prize (in
            // GetPrizeBigWinAction) are checked for null where used.
            Prize = Panel.FindById<ControlNode>(PrizeName);
            Indicator = Panel.FindById<ControlNode>(IndicatorName);
            ValueIcon = Panel.FindById<ControlNode>(ValueIconName);
            CoinsIcon = Panel.FindById<ControlNode>(CoinsIconName);
            ValueTxt = Panel.FindById<AbstractTextRendererNode>(ValueTextName);
            CoinsTxt = Panel.FindById<AbstractTextRendererNode>(CoinsTextName);
            InitializeProgressBalls(parameters.GameScene);
        }

        protected void GameSceneActiveChanged(GameComponent obj)
        {
            // Only a started launcher is touched: it pauses while the scene is inactive and
            // resumes once the scene is active again.
            if (ActionLauncher != null && ActionLauncher.Started)
            {
                ActionLauncher.Pause = !obj.Active;
            }
        }

        /// <summary>
        /// 初始进度条
        /// </summary>
        /// <param name="value"></param>
        /// <param name="size"></param>
        /// <param name="coins"></param>
        public virtual void InitProgress(int value, int size, double coins)
        {
            // Shows the value without animation; value 3 with size 10 gives the text "3/10".
            Progress.Numeric.SetValues(0, value, size + 1);
            SetValueText(value, size);
            SetCoinsText(coins);
        }


        /// <summary>
        /// 获取飞行球有关的动作
        /// </summary>
        /// <param name="icon"></param>
        /// <param name="progressBall"></param>
        /// <returns></returns>
        protected virtual AbstractIntervalAction GetFlyBallAction(IconIndex icon, ControlNode progressBall)
        {
            // A null result means no stopped entity at that reel and line.
            var stopIcon = MachineEnvironment.ReelEngine.GetStopedEntity(icon.Reel, icon.Line);

            if (stopIcon == null)
            {
                return new EmptyIntervalAction(0);
            }

            _animEntities.Add(stopIcon);

            // Moves the ball to TargetToFly over 512 ms with linear interpolation.
            var moveAction = new MoveToObject(progressBall, TargetToFly)
                .WithInterpolateFunction(Vector2D.LinearInterpolation);
            moveAction.DurationInMilliseconds = 512;

            var iconShowAction = GetIconAction(stopIcon);

            // The ball is placed at the icon's middle before it is shown, so it appears over the
            // icon and flies from there, ending in "default".
            return new SequenceInterval(
                iconShowAction,
                new FuncIntervalAction(() => progressBall.TransformModel.Position = MachineEnvironment.ReelEngine.GetIconMiddlePosition(stopIcon)),
                GetProgressParticleShowState(progressBall),
                moveAction,
                new FuncIntervalAction(() => progressBall.PostStateMachineEvent("default")));
        }

        /// <summary>
        /// 获取进度球的显示状态动作
        /// </summary>
        /// <param name="progressBall"></param>
        /// <returns></returns>
        protected virtual AbstractIntervalAction GetProgressParticleShowState(ControlNode progressBall)
        {
            return new FuncIntervalAction(() => progressBall.PostStateMachineEvent("show"));
        }

        /// <summary>
        /// 获取奖励赢得动作
        /// </summary>
        /// <returns></returns>
        protected virtual AbstractIntervalAction GetPrizeWinAction()
        {
            return new FuncIntervalAction(() =>
            {
                Prize.PostStateMachineEvent("default");
                Prize.PostStateMachineEvent("win");
            });
        }

        /// <summary>
        /// 获取大胜利动作
        /// </summary>
        /// <returns></returns>
        protected virtual AbstractIntervalAction GetPrizeBigWinAction()
        {
            if (Prize == null)
            {
                return new EmptyIntervalAction(0);
            }

            // The list waits for the prize's big-win state to finish.
            return Prize.PostStateMachineEventAndWait("big_win");
        }

        /// <summary>
        /// 获取图标显示
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected virtual AbstractIntervalAction GetIconAction(Entity entity)
        {
            return ProgressPanelHelper.GetStartIconAction(MachineEnvironment, entity);
        }

        /// <summary>
        /// 设置金币文本
        /// </summary>
        /// <param name="coins"></param>
        protected virtual void SetCoinsText(double coins)
        {
            if (CoinsTxt != null)
            {
                // ChangeCoinsView sets the format, and subclasses can change it.
                CoinsTxt.TextRenderer.Text = ChangeCoinsView(coins);
            }
        }

        /// <summary>
        /// 设置值文本
        /// </summary>
        /// <param name="value"></param>
        /// <param name="size"></param>
        protected virtual void SetValueText(int value, int size)
        {
            if (ValueTxt != null)
            {
                ValueTxt.TextRenderer.Text = $"{value}/{size}";
            }
        }
        #endregion

        /// <summary>
        /// 跳过奖励 IProgressPanelView
        /// </summary>
        public void Skip()
        {
            // Ends the running actions early; needs Initialize to have run, since that creates the
            // launcher.
            ActionLauncher.End();
        }
    }
}
