/*
 * Drives the random feature panel of a slot machine through each spin. Initialize loads the
 * feature set from the start-game response, builds the panel and shows the visible part of that
 * set. When a spin request is made, OnMakeRequest updates the state controller, queues the
 * triggers detected on the new reels and starts the panel shift. Run then awaits that shift, plays
 * each queued trigger in order (panel trigger, icon substitution, a FeatureTriggered message, the
 * feature itself) and finally refills the panel. The queue and the shift task are shared between
 * OnMakeRequest and Run, so a spin's triggers play only if OnMakeRequest ran before Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.CommonInterfaces;
using TelmeRia.Slot.Components.RandomFeature.Holder;
using TelmeRia.Slot.Components.RandomFeature.Panel;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Components.RandomFeature
{
    internal class RandomFeatureComponent<TFeatureItem> : SlotComponent, IRunnerComponent
        where TFeatureItem : IRandomFeatureItem
    {
        protected readonly RandomFeatureConfig<TFeatureItem> _featureConfig;
        protected readonly IStateController<TFeatureItem> _stateController;
        protected IRandomFeaturePanel<TFeatureItem> _panel;
        protected readonly IRandomFeatureDetector<TFeatureItem> _featureDetector;
        private IRandomFeatureIconSubstitutor<TFeatureItem> _iconSubstitutor;
        /// <summary>
        /// Queue of triggers for the current spin: OnMakeRequest appends to it, Run consumes it
        /// from the front, and cancellation empties it.
        /// </summary>
        protected readonly List<RandomFeatureTriggerInfo<TFeatureItem>> _currentSpinFeatureResults = new List<RandomFeatureTriggerInfo<TFeatureItem>>();
        /// <summary>
        /// Holds the latest panel shift; Run awaits it so triggers start only after the panel has
        /// finished moving.
        /// </summary>
        protected Task _panelShiftTask;
        protected ActionLauncher _actionLauncher;
        protected readonly IRandomFeatureHolderFactory<TFeatureItem> _holderFactory;
        protected readonly IStageHolder _stageHolder;

        /// <summary>
        /// Shifting is allowed on the first spin, when there is no previous response, and whenever
        /// the previous response had a ReSpinCount of 0; a previous ReSpinCount of 2, for example,
        /// blocks the update, the detection and the shift.
        /// </summary>
        protected virtual bool IsShiftAllowed => PreviousResponse == null || PreviousResponse.ReSpinCount == 0;

        public RandomFeatureComponent( RandomFeatureConfig<TFeatureItem> config, IRandomFeatureDetector<TFeatureItem> detector, IStateController<TFeatureItem> stateController,
                                       IRandomFeatureHolderFactory<TFeatureItem> holderFactory, IStageHolder stageHolder )
        {
            _featureConfig = config;
            _featureDetector = detector;
            _stateController = stateController;
            _holderFactory = holderFactory;
            _stageHolder = stageHolder;
        }

        public override void Initialize()
        {
            base.Initialize();
            // The launcher runs on the game's frame pulse and shares the machine's cancellation
            // token; CreatePanel passes it to the panel, so it has to exist before the panel is
            // created.
            _actionLauncher = new ActionLauncher( MachineEnvironment.Game.FramePulse, MachineEnvironment.CancellationTokenSource );
            _iconSubstitutor = GetIconSubstitutor();
            // The state controller is fed the start-game feature list first, because
            // GetVisibleFeatures reads its CurrentSet right after.
            UpdateFeatures( MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse );
            _panel = CreatePanel();
            _panel.Initialize( GetVisibleFeatures() );
        }

        protected virtual IRandomFeaturePanel<TFeatureItem> CreatePanel()
        {
            return new RandomFeaturePanel<TFeatureItem>( MachineEnvironment.ReelEngine, MachineEnvironment.GameScene, _actionLauncher, _featureConfig, _holderFactory );
        }

        /// <summary>
        /// Subclasses can override this to change substitution, for instance by returning a
        /// NullRandomFeatureIconSubstitutor.
        /// </summary>
        protected virtual IRandomFeatureIconSubstitutor<TFeatureItem> GetIconSubstitutor()
        {
            return new RandomFeatureIconSubstitutor<TFeatureItem>( _featureConfig, MachineEnvironment.ReelEngine );
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // OnMakeRequest runs each time the MakeRequest state is entered, receiving the current
            // and previous spin responses.
            GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequest;
            base.Unsubscribe();
        }

        /// <summary>
        /// When shifting is allowed, this refreshes the feature set, appends the triggers found on
        /// the new reels and starts the panel shift with the leading features of the previous set;
        /// otherwise nothing changes, so a respin neither detects triggers nor moves the panel.
        /// </summary>
        protected virtual void OnMakeRequest( SpinResponse current, SpinResponse previous )
        {
            if ( !IsShiftAllowed )
            {
                return;
            }
            
            UpdateFeatures( current );
            _currentSpinFeatureResults.AddRange( _featureDetector.DetectFeatures( current ) );
            // The shift is not awaited here; Run awaits the stored task.
            _panelShiftTask = _panel.ShiftAsync( GetIncomingFeatures() );
        }

        /// <summary>
        /// Takes a reference on the caller's awaiter for the whole run and releases it in finally,
        /// so the awaiter is released only after the triggers and the refill have finished or been
        /// cancelled.
        /// </summary>
        public async void Run( Awaiter<bool> awaiter )
        {
            try
            {
                // This is the current stage's token; cancelling it ends the loop through the catch
                // block below, which drops the remaining triggers.
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                awaiter.AddRef();
                if ( _panelShiftTask != null )
                {
                    await _panelShiftTask;
                }
                
                while ( _currentSpinFeatureResults.Count > 0 )
                {
                    // Triggers play one at a time in detection order, reel by reel and then row by
                    // row; each is removed before any await, so a step that throws never causes
                    // the same trigger to play again.
                    var resultItem = _currentSpinFeatureResults[ 0 ];
                    _currentSpinFeatureResults.RemoveAt( 0 );

                    var featureHolder = await _panel.TriggerAsync( resultItem, token );
                    await SubstituteIconsAsync( resultItem, featureHolder );
                    // This check comes after substitution and before the holder is released, so a
                    // cancelled stage leaves the loop before any message is sent or feature
                    // triggered.
                    token.ThrowIfCancellationRequested();
                    _panel.Release( featureHolder );

                    // The loop holds its own reference across SendMessage and only then releases
                    // it and awaits the awaiter's task.
                    var shouldTriggerManually = new Awaiter<bool>( false );
                    shouldTriggerManually.AddRef();
                    var concreteTriggerMessage = new RandomFeatureEvents.FeatureTriggered<TFeatureItem>( resultItem, shouldTriggerManually );
                    MachineEnvironment.EventAggregator.SendMessage( concreteTriggerMessage );
                    
                    shouldTriggerManually.Release();
                    await shouldTriggerManually.Task;

                    // If nothing that handled the message triggered the feature, it is triggered
                    // here.
                    if ( !resultItem.IsFeatureTriggered )
                    {
                        await resultItem.TriggerAsync();
                    }
                }

                // Once the queue is empty, the panel is refilled with the visible part of the
                // current set.
                await _panel.RefillAsync( GetVisibleFeatures(), token );
            }
            catch ( OperationCanceledException )
            {
                // Cancellation discards the remaining triggers so the next spin starts with an
                // empty queue; because Run is async void, the exception is caught here rather than
                // allowed to escape.
                _currentSpinFeatureResults.Clear();
                return;
            }
            finally
            {
                awaiter.Release();
            }
        }

        /// <summary>
        /// Pushes the response's feature list to the state controller, which keeps the previous and
        /// current sets used by the panel methods below.
        /// </summary>
        protected void UpdateFeatures( SpinResponse response )
        {
            _stateController.UpdateAsync( GetFeatureList( response ), CancellationToken.None );
        }

        protected virtual IList<TFeatureItem> GetFeatureList( SpinResponse response )
        {
            // Maps each feature type in the response, in response order, to the first configured
            // feature of that type; a type with no configured feature makes First throw
            // InvalidOperationException.
            return response.GetRandomFeature().Select( i => _featureConfig.Features.First( f => f.FeatureType == i ) ).ToList();
        }

        protected virtual Task SubstituteIconsAsync( RandomFeatureTriggerInfo<TFeatureItem> info, IRandomFeatureHolder<TFeatureItem> holder )
        {
            // Runs the holder's change-to-feature animation in parallel with the icon substitution
            // built from the spin result held by the response wrapper.
            return _actionLauncher.StartActionAsync( new ParallelInterval( new AbstractIntervalAction[] {
                holder.ChangeFeatureAndWait( info.Feature ),  _iconSubstitutor.GetSubstituteIconAction( info, MachineEnvironment.ResponseWrapper.SpinResult ) } ) );
        }

        protected virtual IList<TFeatureItem> GetIncomingFeatures()
        {
            // Example: with EverySpinTurnoverCount 2 and a previous set A,B,C,D,E, the incoming
            // features are A,B.
            return _stateController.PreviousSet.Take( _featureConfig.EverySpinTurnoverCount ).ToList();
        }

        protected virtual IList<TFeatureItem> GetVisibleFeatures()
        {
            // Example: with EverySpinTurnoverCount 2 and a current set A,B,C,D,E, the visible
            // features are C,D,E.
            return _stateController.CurrentSet.Skip( _featureConfig.EverySpinTurnoverCount ).ToList();
        }
    }
}
