/*
 * Carries the extra inputs that PuzzleProgressPanelView.Initialize reads by casting: the feature
 * timer behind its countdown, and the index of the reel engine whose icons collectibles fly from
 * on a multi-engine machine.
 */
namespace TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel
{
    using TelmeRia.Shared.Slot.EnvironmentComponents;

    using ProgressPanelViewParameters = TelmeRia.Slot.Components.ProgressPanel.ProgressPanelViewParameters;

    class PuzzleProgressPanelViewParameters : ProgressPanelViewParameters
    {
        public PuzzleProgressFeatureTimer Timer { get; }

        public int FeaturedEngineIndex { get; set; }

        public PuzzleProgressPanelViewParameters(MachineEnvironment machineEnvironment,
                                                 PuzzleProgressFeatureTimer timer, int featuredEngineIndex) : base(machineEnvironment)
        {
            Timer = timer;
            FeaturedEngineIndex = featuredEngineIndex;
        }
    }
}
