/*
 * Loads a feature scene object and plays a wild animation on a reel whose visible cells are all
 * the wild id. On stop it builds an interval action: at its start it sends Accelerate, shows the
 * bg_wild background and starts the feature for that reel. When done it sends Decelerate and
 * switches that reel to the cycle animation. Without such a reel the action has zero length. Load
 * must precede Initialize and stop handling, since both use the loaded node and activator.
 */
using System.Linq;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot49;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Utils;
using GenericStateMachine = TelmeRia.Core.BaseGame.GenericStateMachine;

namespace TelmeRia.Slot.Slot.Slot49
{
   class Slot49FreeSpinWildComponent : SlotComponent
   {
      private const int WildId = 2;
      private ControlNode _feature;
      private ControlNode _bgWild;
      private LoadContext _loadContext;
      private IReelAnimationActivator _featureActivator;
      private readonly IResponseProvider<SpinResponse> _responseProvider;
      private readonly GenericStateMachine.IGameStateMachine<SpinResponse> _stateMachine;
      private readonly IEventAggregator _eventAggregator;
      private readonly ActionActivator _activator;
      /// <summary>
      /// Wild icon id to match, 2 unless the constructor is given another value.
      /// </summary>
      private readonly int _wildId;
      
      public Slot49FreeSpinWildComponent(IResponseProvider<SpinResponse> responseProvider, GenericStateMachine.IGameStateMachine<SpinResponse> stateMachine, IActionActivatorFactory activatorFactory, IEventAggregator eventAggregator, int wild = WildId)
      {
         _activator = activatorFactory.Create();
         
         _responseProvider = responseProvider;
         _eventAggregator = eventAggregator;
         _stateMachine = stateMachine;
         _wildId = wild;
      }

      public override void Load(LoadContext context)
      {
         _loadContext = context;
         _feature = context.ResourceFactory.Load<AbstractNode>("slot/feature.object") as ControlNode;
         _bgWild = _feature.FindById<ControlNode>("bg_wild");
         _featureActivator = new FeatureActivator(_feature, new FeatureNameConvention());
      }

      public override void Initialize()
      {
         (_loadContext.Scene.BfSearch<ContainerNode>("feature_holder") ?? _loadContext.Scene).AddChild(_feature);
      }
      
      private void OnStop(Event obj)
      {
         // Each stop replaces the activator's action with one built from the current response.
         _activator.Action = GetMakeRequestToStopAction();
         _activator.Start();
      }
      
      private AbstractIntervalAction GetMakeRequestToStopAction()
      {
         var wildIndex = GetWildIndex(_responseProvider.Current.ViewReels);

         if (wildIndex > -1)
         {
            // The action lasts as long as the feature animation for the wild reel, cast to int.
            var winIconAction = new EmptyIntervalAction((int)_featureActivator.AnimationDuration(wildIndex,wildIndex,-1,wildIndex));
            winIconAction.Beginning += () =>
            {
               _eventAggregator.SendMessage<Accelerate>();
               
               // A missing bg_wild node or state machine only skips the show event.
               if (_bgWild != null && _bgWild.StateMachine != null)
               {
                  _bgWild.StateMachine.SendEvent(new ParamEvent<string>("show"));
               }
               
               _featureActivator.Start(wildIndex,wildIndex,-1,wildIndex);
            };
        
            winIconAction.Done += () => 
            {
               _eventAggregator.SendMessage<Decelerate>();
               _featureActivator.Start(wildIndex, wildIndex, -1, FeatureActivator.CycleAnimation);
            };

            return winIconAction;
         }
         // A zero-length action lets the stop proceed with no delay when no reel is all wild.
         return new EmptyIntervalAction(0f);
      }
      
      /// <summary>
      /// Returns the first reel whose every cell equals the wild id, or -1 if none does. For
      /// example, [[1,2,3],[2,2,2]] gives 1. A reel with no cells also matches, because All is true
      /// on empty input.
      /// </summary>
      private int GetWildIndex(System.Collections.Generic.List<System.Collections.Generic.List<int>> viewReels)
      {
         for (int i = 0; i < viewReels.Count; i++)
         {
            if (viewReels[i].All(x => x == _wildId))
            {
               return i;
            }
         }

         return -1;
      }
      
      private void SkipAnimation()
      {
         // Stops the feature at reel index 0, whatever reel was started.
         _featureActivator.Stop(0, 0, -1, 0);
      }

      private void OnGameWin()
      {
         _featureActivator.Stop(0, 0, -1, 0);
      }
      
      private void OnFreeSpinsStarted()
      {
         _featureActivator.Stop(0, 0, -1, 0);
      }

      private void OnIdle()
      {
         _bgWild.StateMachine.SendEvent(new ParamEvent<string>("hide"));
      }
   }
}
