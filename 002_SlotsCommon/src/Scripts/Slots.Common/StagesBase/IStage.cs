namespace Slots.Common.StagesBase
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using global::Monosyne;

    /// <summary>
    /// A stage is an component of a game flow, which represents a piece of logic, that should be executed in a particular order (game flow).
    /// Stages can be tied to each other, running a sub-stages by calling <see cref="ShowSubStage{TParams,TResult}"/>, where <see cref="TParams"/> - is
    /// a parameters' type expected by the stage, and the <see cref="TResult"/> - is a result of that stage.
    /// </summary>
    public interface IStage : IDisposable
    {
        /// <summary>
        /// Occurs when stage is closed.
        /// </summary>
        event Action<IStage> StageClosed;

        /// <summary>
        /// Gets or sets the parent stage.
        /// </summary>
        /// <value>The parent stage.</value>
        IStage Parent { get; set; }

        /// <summary>
        /// Holds a reference to the screen, that current stage operates with.
        /// </summary>
        /// <value>The screen context.</value>
        IViewContext Screen { get; }

        /// <summary>
        /// Holds a reference to the current sub-stage (if not, then returns null).
        /// </summary>
        /// <value>The sub-stage.</value>
        IStage CurrentSubStage { get; }

        /// <summary>
        /// Property which signals about completeness of work of stage and sub-stages (if any).
        /// </summary>
        /// <value><c>true</c> if this instance is completed; otherwise, <c>false</c>.</value>
        bool IsCompleted { get; }

        /// <summary>
        /// Unloads this stage;
        /// </summary>
        void Unload();

        /// <summary>
        /// Cancellation event that fires when this stage has been cancelled
        /// </summary>
        CancellationToken StageCancellationToken { get; }

        void Update(GameTime time);

        void Pause();

        void Resume();

        IBackgroundSound BackgroundSound { get; }

        Task<TResult> ShowSubStage<TParams, TResult>(IStage<TParams, TResult> subStage, TParams parameters)
            where TParams : StageParamsBase
            where TResult : StageResultBase;

        void CancelStage();

        bool IsDisposed { get; }
    }
}
