/*
 * Runs the tile-breaking feature and its progress bar. It reacts to game events to show, hide,
 * lock, unlock or reset the feature, and as a runner component it plays the break animation after
 * a spin. Initialize must come after OnGameSceneLoaded, because it uses _gameScene;
 * InitBreakingTilesFeature then restores tiles broken in the last spin. Run takes the broken
 * positions from the current response and plays one staggered sequence per tile: background,
 * break, a flight into a progress level, then a fill. When every tile is broken, the bar plays its
 * win and the response is marked as a bonus.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.BreakingTiles;
using TelmeRia.Slot.Events.FeatureBlastEvents;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common;
using Slots.Common.Utils;
using static TelmeRia.Shared.Slot.Events.SlotEvents;

namespace TelmeRia.Slot.Slot.Slot154.BreakingTiles
{
    internal class Slot154BreakingTilesComponent : ListenerSlotComponent, IRunnerComponent,
        IListener<StateChanged>,
        IListener<OnBonus>,
        IListener<BonusCanceled>,
        IListener<BonusFinished>,
        IListener<Start>,
        IListener<Recovery>,
        IListener<End>
    {
        /// <summary>
        /// Ids of nodes in the sounds scene; InitBreakingTilesFeature looks them up and extracts
        /// the players.
        /// </summary>
        private const string BreakSound = "break_sound";
        private const string FlySound = "fly_sound";
        private const string LevelSound = "level_sound";
        /// <summary>
        /// Pause in milliseconds that Task.Delay holds after the animation, so Run releases its
        /// awaiter this much later.
        /// </summary>
        private const int FeatureDelay = 500;
        /// <summary>
        /// Checked by CanRunFeature; while it reports active, Run plays nothing.
        /// </summary>
        private readonly FreeSpinsActivityEngineDetector _detector = new FreeSpinsActivityEngineDetector();
        /// <summary>
        /// Checked by IsFeatureActive when the feature is switched on, to decide whether to unlock
        /// it.
        /// </summary>
        private readonly Slot154FreeSpinsActivityEngineDetector _featureDetector = new Slot154FreeSpinsActivityEngineDetector();
        
        private readonly IBreakingTilesParameters _parameters;
        private readonly ITileItems _tiles;
        private readonly IProgressBarItem _progressBar;
        
        /// <summary>
        /// Set in OnGameSceneLoaded. Initialize, InitBreakingTilesFeature and GetFlyingObject all
        /// read it, so it must be set before Initialize.
        /// </summary>
        protected ContainerNode _gameScene;
        private AbstractNode _iconRendererObject;
        private IReelsConfig _reelConfig;
        protected ActionLauncher _actionLauncher;
        private CancellationTokenSource _cancellationTokenSource;
        private SoundPlayerNode _breakSound;
        private SoundPlayerNode _flySound;
        private SoundPlayerNode _levelSound;
        
        /// <summary>
        /// Set in OnBonus when the progressive bonus id is above zero. When the bonus ends,
        /// ProcessFeature uses it to choose between resetting and showing.
        /// </summary>
        protected bool _isTilesBonus;
        /// <summary>
        /// Last Active value from StateChanged. It decides whether ShowFeature shows the tiles, and
        /// it is passed to the progress bar's Hide.
        /// </summary>
        protected bool _isFeatureOn;
        
        /// <summary>
        /// True only when there is a response, the Slot154 detector reports inactive, and the
        /// response is not a bonus.
        /// </summary>
        private bool IsFeatureActive => CurrentResponse != null &&
                                        !_featureDetector.IsActive(CurrentResponse.ViewReels, CurrentResponse, GameStateMachine.Stop.PreviousResponse) && 
                                        !CurrentResponse.IsBonus;
        
        /// <summary>
        /// Gate for Run. With no response, or while the free-spins detector is active, no tiles are
        /// processed.
        /// </summary>
        protected bool CanRunFeature => CurrentResponse != null &&
                                        !_detector.IsActive(CurrentResponse.ViewReels, CurrentResponse, GameStateMachine.Stop.PreviousResponse);

        public Slot154BreakingTilesComponent(IBreakingTilesParameters parameters, 
                                             ITileItems tiles, 
                                             IProgressBarItem progressBar)
        {
            _parameters = parameters;
            _tiles = tiles;
            _progressBar = progressBar;
        }

        public override void OnGameSceneLoaded(ContainerNode scene)
        {
            base.OnGameSceneLoaded(scene);
            _gameScene = scene;
        }

        /// <summary>
        /// _gameScene is dereferenced here, so OnGameSceneLoaded must run first. The sounds and
        /// reel config are fetched before InitBreakingTilesFeature, which depends on them.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            _cancellationTokenSource = MachineEnvironment.CancellationTokenSource;
            _actionLauncher = new ActionLauncher(_gameScene.Game.FramePulse, _cancellationTokenSource);
            _iconRendererObject = (AbstractNode)MachineEnvironment.IconRenderObject;
            _reelConfig = MachineEnvironment.ReelEngine.ReelConfig;

            InitBreakingTilesFeature();
        }

        public override void Dispose()
        {
            // Null-conditional, so Dispose does not fail when Initialize never created the
            // launcher.
            _actionLauncher?.Dispose();
            base.Dispose();
        }
        
        /// <summary>
        /// The awaiter is referenced first and released only after RunAsync finishes, including its
        /// trailing delay. A caller waiting on it therefore waits for the whole animation.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            awaiter.AddRef();
            
            if (CanRunFeature)
            {
                // Null-conditional: a missing response passes null positions to GetProcessTiles.
                var positions = GameStateMachine.Stop.CurrentResponse?.BrokenTilesPosition;
                var processTiles = _tiles.GetProcessTiles(positions).ToList();

                // With no tiles to process, nothing plays and the awaiter is released at once.
                if (processTiles.Count != 0)
                    await RunAsync(positions, processTiles);
            }

            awaiter.Release();
        }

        /// <summary>
        /// Switching on unlocks only when IsFeatureActive holds. Switching off always locks, which
        /// hides the tiles and locks the bar.
        /// </summary>
        public void Handle(StateChanged message)
        {
            _isFeatureOn = message.Active;           
            
            if (_isFeatureOn)
            {
                if (IsFeatureActive)
                    UnlockFeature();
            }
            else
                LockFeature();
        }
        
        /// <summary>
        /// Spin start and recovery hide the feature; the end of a spin shows it again.
        /// </summary>
        public void Handle(Start message) => HideFeature();
        public void Handle(Recovery message) => HideFeature();
        public void Handle(End message) => ShowFeature();
        
        /// <summary>
        /// _isTilesBonus is set before hiding, so ProcessFeature can read it when the bonus is
        /// cancelled or finished.
        /// </summary>
        public virtual void Handle(OnBonus message)
        {
            _isTilesBonus = message.StartParams.ProgressiveBonus.BonusId > 0;
            HideFeature();
        }
        /// <summary>
        /// A cancelled bonus and a finished bonus are handled the same way.
        /// </summary>
        public virtual void Handle(BonusCanceled message) => ProcessFeature();
        public virtual void Handle(BonusFinished message) => ProcessFeature();

        /// <summary>
        /// Loads the three sounds, initializes the tiles and the bar, then restores state from the
        /// last spin result. It stops early when that result has no broken tiles.
        /// </summary>
        protected virtual void InitBreakingTilesFeature()
        {
            var scene = MachineEnvironment.SoundsScene;
            _breakSound = scene.FindById<AbstractNode>(BreakSound).ExtractSound();
            _flySound = scene.FindById<AbstractNode>(FlySound).ExtractSound();
            _levelSound = scene.FindById<AbstractNode>(LevelSound).ExtractSound();

            _tiles.Initialize(MachineEnvironment.SlotScene, _reelConfig, _breakSound);
            _progressBar.Initialize(_gameScene, _levelSound);

            var brokenTilesPosition = MachineEnvironment.ResponseWrapper.GameResponse.lastSpinResult.brokenTilesPosition;
            
            if(brokenTilesPosition == null || brokenTilesPosition.Count == 0)
                return;
            
            _tiles.Restore(brokenTilesPosition);
            // The bar is restored from the count alone; for example, 3 stored positions restore it
            // with 3.
            _progressBar.Restore(brokenTilesPosition.Count);
           
        }

        /// <summary>
        /// Switches the footer to a busy spin and stops the level sound. It then runs every tile
        /// sequence in parallel; each sequence waits out its own delay, so the tiles still start in
        /// turn.
        /// </summary>
        private async Task RunAsync(IList<int> positions, IList<ITileItem> processTiles)
        {
            MachineEnvironment.Footer.ToBusySpin();
            _levelSound.Stop();

            var actions = GetAction(processTiles);
            await _actionLauncher.StartActionAsync(new ParallelInterval(actions));
              
            // Every tile is broken when the position count equals the tile count, for example 12
            // positions for 12 tiles. IsBonus is set only after the win animation completes.
            if (positions.Count == _tiles.Count)
            {
                await _progressBar.WinAsync();
                GameStateMachine.Stop.CurrentResponse.IsBonus = true;
            }

            await Task.Delay(FeatureDelay);
        }

        /// <summary>
        /// Tiles are ordered by descending Priority and given offsets 0, 1, 2 and so on. Each waits
        /// Delay × offset; with the Slot154 parameters that is 0, 5, 10. brokenTilesCount is read
        /// before any new break, so it is the first free progress index.
        /// </summary>
        protected virtual List<AbstractIntervalAction> GetAction(IList<ITileItem> processTiles)
        {
            var brokenTilesCount = _tiles.BrokenTilesCount;
            var offset = 0;
            var actions = new List<AbstractIntervalAction>();
            
            foreach (var tile in processTiles.OrderByDescending(item => item.Priority))
            {
                var backgroundAction = tile.GetBackgroundAction();
                var breakAction = tile.GetBreakAction(offset);
                // The progress index is brokenTilesCount + offset. With 4 tiles already broken,
                // the third processed tile flies to level 6.
                var flyAction = GetFlyAction(tile, brokenTilesCount, offset);
                var delay = new EmptyIntervalAction(_parameters.Delay * offset);
                var action = new SequenceInterval(delay, backgroundAction, breakAction, flyAction);
                
                offset++;
                actions.Add(action);
            }

            return actions;
        }

        /// <summary>
        /// When the bar has no level at the index, the result is a zero-length empty action, so
        /// that tile gets no flight and no fill. Otherwise the tile's flying node moves to the
        /// level's target holder over FlyDuration milliseconds, and the level's fill follows.
        /// </summary>
        private AbstractIntervalAction GetFlyAction(ITileItem tile, int progressStartIndex, int offset)
        {
            var index = progressStartIndex + offset;
            var level = _progressBar.GetLevel(index);
            
            if(level == null)
                return new EmptyIntervalAction(0);

            var flyObject = GetFlyingObject(index, tile);
            var flightAction = new MoveToObject(flyObject, level.TargetHolder)
            {
                DurationInMilliseconds = _parameters.FlyDuration
            }
            .WithInterpolateFunction((a, b, c) => a + (b - a) * c);
            
            flightAction.Beginning += () =>
            {
                flyObject.Visible = true;
                flyObject.PostStateMachineEvent("show");

                // Only the first tile (offset 0) switches the sounds, so parallel flights do not
                // restart them.
                if (offset == 0)
                {
                    _breakSound.Stop();
                    _flySound.Play();
                }
            };
            
            flightAction.Done += () =>
            {
                flyObject.Visible = false;
                flyObject.PostStateMachineEvent("hide");
                
                if (offset == 0)
                    _flySound.Stop();
            };

            return new SequenceInterval(flightAction, level.GetFillAction(offset));
        }

        /// <summary>
        /// Takes the node with id fly_{index}, matching the progress level index. It places the
        /// node at the tile's middle point, offset by the icon renderer's world position, and
        /// converts that point into the node's parent space. The node stays hidden until its flight
        /// begins.
        /// </summary>
        private ControlNode GetFlyingObject(int index, ITileItem tile)
        {
            var flyingObject = _gameScene.FindById<ControlNode>($"fly_{index}");

            // On 4:3 screens the node takes the game scene's scale.
            if (TelmeRia.Shared.Utils.Is4X3)
            {
                var scale = _gameScene.TransformModel.Scale;
                flyingObject.TransformModel.Scale = new Vector2D(scale.X, scale.Y);
            }

            Vector2D flyPosition = _iconRendererObject.TransformModel.WorldTransform.Position + tile.MiddlePoint;
            flyingObject.TransformModel.Position = 
                flyingObject.Parent.TransformModel.InvertTransformVector(ref flyPosition);
            flyingObject.Visible = false;
            
            return flyingObject;
        }
        
        private void LockFeature()
        {
            _tiles.Hide();
            _progressBar.Lock();
        }

        protected void UnlockFeature()
        {
            _tiles.Show();
            _progressBar.Unlock();
        }

        private void HideFeature()
        {
            _tiles.Hide();
            _progressBar.Hide(_isFeatureOn);
        }
        
        /// <summary>
        /// The tiles appear only while the feature is on; the bar is shown either way.
        /// </summary>
        private void ShowFeature()
        {
            if(_isFeatureOn)
                _tiles.Show();
            
            _progressBar.Show();
        }
        
        /// <summary>
        /// After a tiles bonus, the feature is reset and not shown.
        /// </summary>
        private void ProcessFeature()
        {
            if (_isTilesBonus)
            {
                ResetFeature();
                return;
            }
            
            ShowFeature();
        }

        protected virtual void ResetFeature()
        {
            _tiles.Reset();
            _progressBar.Reset();
        }
    }
}
