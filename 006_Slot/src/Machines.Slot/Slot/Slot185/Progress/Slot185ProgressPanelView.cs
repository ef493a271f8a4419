/*
 * Drives the bucket widget of the puzzle progress panel. Feature status changes become a list of
 * interval actions that post state-machine events to Panel and LetsPlayButton and set the button's
 * Disabled flag, and ActionLauncher starts that list. Four lookup tables map Active1 to Active4 to
 * the event names for growing, shrinking, enabled and disabled buckets. The progress map scene is
 * taken out of the slot scene by id, and a disabled button is placed on it at the fly_holder
 * position. Every status except Active4 counts as showing the upgrade button, which decides when
 * that button is switched on or off.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.PuzzleFeature;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel;
using TelmeRia.Slot.Components.ProgressPanel;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot185.Progress
{
    // ReSharper disable once InconsistentNaming
    internal class Slot185ProgressPanelView : PuzzleProgressPanelView
    {
        protected override string ProgressMapHolderName => "drops_container_holder";

        /// <summary>
        /// Used when the status rises; Active1 and Active2 both map to "min", so a step between
        /// them posts the same state.
        /// </summary>
        private readonly IReadOnlyDictionary<PuzzleProgressFeatureStatus, string> _mapFeatureStatusToUp = new Dictionary<PuzzleProgressFeatureStatus, string>
        {
            { PuzzleProgressFeatureStatus.Active1, BucketStates.Min },
            { PuzzleProgressFeatureStatus.Active2, BucketStates.Min },
            { PuzzleProgressFeatureStatus.Active3, BucketStates.Mid },
            { PuzzleProgressFeatureStatus.Active4, BucketStates.Max }
        };

        /// <summary>
        /// Used when the status falls; for example, Active3 to Active2 posts "min_down".
        /// </summary>
        private readonly IReadOnlyDictionary<PuzzleProgressFeatureStatus, string> _mapFeatureStatusToDown = new Dictionary<PuzzleProgressFeatureStatus, string>
        {
            { PuzzleProgressFeatureStatus.Active1, BucketStates.Min },
            { PuzzleProgressFeatureStatus.Active2, BucketStates.MinDown },
            { PuzzleProgressFeatureStatus.Active3, BucketStates.MidDown },
            { PuzzleProgressFeatureStatus.Active4, BucketStates.Max }
        };

        /// <summary>
        /// Used by EnableBucket; the higher levels post static variants, for example "mid_static"
        /// for Active3.
        /// </summary>
        private readonly IReadOnlyDictionary<PuzzleProgressFeatureStatus, string> _mapFeatureStatusToUiStatic = new Dictionary<PuzzleProgressFeatureStatus, string>
        {
            { PuzzleProgressFeatureStatus.Active1, BucketStates.Min },
            { PuzzleProgressFeatureStatus.Active2, BucketStates.Min },
            { PuzzleProgressFeatureStatus.Active3, BucketStates.MidStatic },
            { PuzzleProgressFeatureStatus.Active4, BucketStates.MaxStatic }
        };
    
        /// <summary>
        /// Used by DisableBucket, which passes the previous status, so the disabled look matches
        /// the level the bucket had.
        /// </summary>
        private readonly IReadOnlyDictionary<PuzzleProgressFeatureStatus, string> _mapFeatureStatusToUiDisable = new Dictionary<PuzzleProgressFeatureStatus, string>
        {
            { PuzzleProgressFeatureStatus.Active1, BucketStates.MinDisabled },
            { PuzzleProgressFeatureStatus.Active2, BucketStates.MinDisabled },
            { PuzzleProgressFeatureStatus.Active3, BucketStates.MidDisabled },
            { PuzzleProgressFeatureStatus.Active4, BucketStates.MaxDisabled }
        };

        private const string EventDisable = "dis";
        private const string EventEnable = "up";

        private static class BucketStates
        {
            public const string Min = "min";
            public const string Mid = "mid";
            public const string Max = "max";
            
            public const string MinDown = "min_down";
            public const string MidDown = "mid_down";
            
            public const string MidStatic = "mid_static";
            public const string MaxStatic = "max_static";

            public const string MinDisabled = "dis_min";
            public const string MidDisabled = "dis_mid";
            public const string MaxDisabled = "dis_max";
        }

        protected override ContainerNode GetProgressMapScene(ProgressPanelViewParameters parameters)
        {
            // The node is detached from its parent and returned; the cast assumes that parent is a
            // ContainerNode.
            var progressMapScene = parameters.MachineEnvironment.SlotScene.FindById<ContainerNode>("drops_container");
            ((ContainerNode)progressMapScene.Parent).RemoveChild(progressMapScene);
            return progressMapScene;
        }

        protected override void InitializePuzzle()
        {
            var dropMapOpenButtonPlace = ProgressMapScene.FindById<ContainerNode>("fly_holder");

            // Created disabled and added to the map scene, taking its position from the fly_holder
            // node.
            OpenMapButton = new ButtonNode(Panel.Game)
            {
                TransformModel = { Position = dropMapOpenButtonPlace.TransformModel.Position },
                Disabled = true
            };
            ProgressMapScene.AddChild(OpenMapButton);
        }

        /// <summary>
        /// Overridden with an empty body, as is OnOpenMapRequested below, so this view runs no code
        /// for these steps.
        /// </summary>
        protected override void InitializeTimer(PuzzleProgressFeatureTimer timerManager)
        {
        }

        protected override void OnOpenMapRequested()
        {
        }

        public override void ActivateFeature(
            PuzzleProgressFeatureStatus status,
            PuzzleProgressFeatureStatus previousStatus,
            bool showAnimation)
        {
            // Only the first matching branch runs: enabling is tested before the disabled case,
            // and initializing is tested last. If no branch matches, an empty list is started. For
            // None to Active2, only IsInitializing is true, because None is neither active nor
            // disabled. For None to a disabled status, the disabled branch runs with
            // previousStatus None, which has no table entry, so no actions are produced.
            var actions = new List<AbstractIntervalAction>();

            if (IsEnabling(status, previousStatus))
            {
                actions.AddRange(EnableBucket(status));
            }
            else if (IsDisabled(status))
            {
                actions.AddRange(DisableBucket(previousStatus));
            }
            else if (IsIncreasing(status, previousStatus))
            {
                actions.AddRange(IncreaseBucket(status, previousStatus));
            }
            else if (IsDecreasing(status, previousStatus))
            {
                actions.AddRange(DecreaseBucket(status, previousStatus));
            }
            else if (IsInitializing(status, previousStatus))
            {
                actions.AddRange(SetInitialAppearance(status));
            }
            
            ActionLauncher.StartActionsAsync(actions);
        }

        private IEnumerable<AbstractIntervalAction> SetInitialAppearance(PuzzleProgressFeatureStatus status)
        {
            var startActions = new List<AbstractIntervalAction>();
            // For a status that is not active, the disabled table has no entry, so only Active1 to
            // Active4 produce bucket actions here.
            startActions.AddRange(IsActive(status) ? EnableBucket(status) : DisableBucket(status));
            // At Active4 the upgrade button is hidden, so it also receives "off".
            if (!IsButtonUpgradeVisible(status))
            {
                startActions.Add(
                    new FuncIntervalAction(
                        () =>
                        {
                            LetsPlayButton.PostStateMachineEvent("off");
                        }));
            }

            return startActions;
        }

        private bool IsInitializing(PuzzleProgressFeatureStatus status, PuzzleProgressFeatureStatus previousStatus)
        {
            return status != PuzzleProgressFeatureStatus.None && previousStatus == PuzzleProgressFeatureStatus.None;
        }

        private bool IsIncreasing(PuzzleProgressFeatureStatus status, PuzzleProgressFeatureStatus previousStatus)
        {
            // Relies on the enum's numeric order for Active1 to Active4.
            return IsActive(status) && IsActive(previousStatus) && previousStatus < status;
        }
        
        private bool IsDecreasing(PuzzleProgressFeatureStatus status, PuzzleProgressFeatureStatus previousStatus)
        {
            return IsActive(status) && IsActive(previousStatus) && previousStatus > status;
        }
        
        private bool IsEnabling(PuzzleProgressFeatureStatus status, PuzzleProgressFeatureStatus previousStatus)
        {
            return IsActive(status) && IsDisabled(previousStatus);
        }

        private bool IsActive(PuzzleProgressFeatureStatus status)
        {
            return status == PuzzleProgressFeatureStatus.Active1
                   || status == PuzzleProgressFeatureStatus.Active2
                   || status == PuzzleProgressFeatureStatus.Active3
                   || status == PuzzleProgressFeatureStatus.Active4;
        }
        
        private bool IsDisabled(PuzzleProgressFeatureStatus status)
        {
            // InitialSwitchOff and PuzzleFinished count as disabled; None is neither disabled nor
            // active.
            return status == PuzzleProgressFeatureStatus.InitialSwitchOff
                   || status == PuzzleProgressFeatureStatus.PuzzleFinished;
        }

        private IEnumerable<AbstractIntervalAction> IncreaseBucket(
            PuzzleProgressFeatureStatus status,
            PuzzleProgressFeatureStatus previousStatus)
        {
            return ChangeBucketAmountUi(status, previousStatus, _mapFeatureStatusToUp, true);
        }

        private IEnumerable<AbstractIntervalAction> DecreaseBucket(
            PuzzleProgressFeatureStatus status,
            PuzzleProgressFeatureStatus previousStatus)
        {
            return ChangeBucketAmountUi(status, previousStatus, _mapFeatureStatusToDown, false);
        }
        
        private IEnumerable<AbstractIntervalAction> EnableBucket(PuzzleProgressFeatureStatus status)
        {
            return ChangeBucketStateUi(status, _mapFeatureStatusToUiStatic, true);
        }

        private IEnumerable<AbstractIntervalAction> DisableBucket(PuzzleProgressFeatureStatus previousStatus)
        {
            return ChangeBucketStateUi(previousStatus, _mapFeatureStatusToUiDisable, false);
        }

        /// <summary>
        /// The boolean is true for increases and false for decreases, and gives the button
        /// visibility expected before the change.
        /// </summary>
        private IEnumerable<AbstractIntervalAction> ChangeBucketAmountUi(
            PuzzleProgressFeatureStatus status,
            PuzzleProgressFeatureStatus previousStatus,
            IReadOnlyDictionary<PuzzleProgressFeatureStatus, string> states,
            bool isInPreviousStateWasVisible)
        {
            
            // Computed when the caller enumerates the sequence, which AddRange in ActivateFeature
            // does at once; the lambdas run later, when the launched actions execute.
            var isUpgradeVisible = IsButtonUpgradeVisible(status);
            
            // True only when the change crosses Active4. An increase from Active3 to Active4
            // (visible, then hidden) posts "off", and a decrease from Active4 to Active3 (hidden,
            // then visible) posts "on"; in both cases the button event comes before the bucket
            // event.
            if (IsButtonUpgradeVisible(previousStatus) == isInPreviousStateWasVisible
                && isUpgradeVisible == !isInPreviousStateWasVisible)
            {
                yield return new FuncIntervalAction(
                    () =>
                    {
                        var evt = isInPreviousStateWasVisible ? "off" : "on";
                        LetsPlayButton.PostStateMachineEvent(evt);
                        Panel.PostStateMachineEvent(states[status]);
                     });
            }
            else
            {
                yield return new FuncIntervalAction(
                    () => Panel.PostStateMachineEvent(states[status]));
            }

            yield return new FuncIntervalAction(
                () =>
                {
                    // Leaves the button disabled at Active4 and enabled at every other status.
                    LetsPlayButton.Disabled = !isUpgradeVisible;
                });

            yield return new FuncIntervalAction(
                () =>
                {
                    LetsPlayEffect?.PostStateMachineEvent("on");
                });
        }

        private IEnumerable<AbstractIntervalAction> ChangeBucketStateUi(PuzzleProgressFeatureStatus status,
            IReadOnlyDictionary<PuzzleProgressFeatureStatus, string> states,
            bool isTouchable)
        {
            // Statuses outside the table, such as None or the disabled ones, yield no actions at
            // all, so the button's Disabled flag is also left unchanged.
            if (states.ContainsKey(status))
            {
                yield return new FuncIntervalAction(
                    () =>
                    {
                        Panel.PostStateMachineEvent(states[status]);
                    });

                // The "up" or "dis" event is skipped at Active4, where the upgrade button is
                // hidden, but the Disabled flag below is set in every case.
                if (IsButtonUpgradeVisible(status))
                {
                    yield return new FuncIntervalAction(
                        () =>
                        {
                            var evt = isTouchable ? EventEnable : EventDisable;
                            LetsPlayButton.PostStateMachineEvent(evt);
                        });
                }
                
                yield return new FuncIntervalAction(
                    () =>
                    {
                        LetsPlayButton.Disabled = !isTouchable;
                    });
            }
        }

        private bool IsButtonUpgradeVisible(PuzzleProgressFeatureStatus status)
        {
            return status != PuzzleProgressFeatureStatus.Active4;
        }
    }
}
