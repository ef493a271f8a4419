namespace Slots.Common.StagesBase
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Holds the stage the game runs (the lobby, a slot): the current stage, its innermost sub-stage on top, and the
    /// screen of the top stage, the one popups are shown on.
    /// </summary>
    public class StageHolder : IStageHolder
    {
        public IStage CurrentStage { get; private set; }

        public IStage TopStage
        {
            get
            {
                var stage = CurrentStage;
                while (stage?.CurrentSubStage != null)
                {
                    stage = stage.CurrentSubStage;
                }

                return stage;
            }
        }

        public Func<IViewContext> GetCurrentScreenFunc => () => TopStage?.Screen;

        /// <summary>
        /// Makes the stage the current one: loads it with the parameters and preloads it (the stage opens its
        /// screen); completes when it is loaded, with the task of its run, which ends with the stage's result.
        /// The stage stays the current one until it closes.
        /// </summary>
        public async Task<Task<TResult>> StartStageAsync<TParams, TResult>(IStage<TParams, TResult> stage, TParams parameters)
        {
            CurrentStage = stage;
            stage.StageClosed += OnStageClosed;

            stage.Load(parameters, new Dictionary<string, object>());
            await stage.PreLoad(parameters);

            return stage.Run();
        }

        private void OnStageClosed(IStage stage)
        {
            stage.StageClosed -= OnStageClosed;
            if (CurrentStage == stage)
            {
                CurrentStage = stage.Parent;
            }
        }
    }
}
