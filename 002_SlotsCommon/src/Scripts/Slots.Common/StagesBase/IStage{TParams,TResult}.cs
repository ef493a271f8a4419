namespace Slots.Common.StagesBase
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// A base type for all stages.
    /// It operates by two generic types: TParams and TResult.
    /// The first open enclosed type is the one, that represents the type
    /// of the input parameter each stage is expecting to get with the Load function.
    /// The second one represents the output parameter produces by the stage as its result.
    /// </summary>
    public interface IStage<TParams, TResult> : IStage
    {
        /// <summary>
        /// Places to implement a loading logic. Should be called prior to Run function, but after Load function.
        /// Supports synchronous and asynchronous modes. In synchronous mode the stage should be set to not completed
        /// (i.e. call SetCompleted(false)), in this case to complete loading, the owner (not IStage implementor) of the current operation has to call SetCompleted.
        /// </summary>
        Task PreLoad(TParams parameters);

        /// <summary>
        /// Saves the parameters produced by a previous stage.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="properties">Meta data obtained from current or previously completed stages</param>
        void Load(TParams parameters, Dictionary<string,object> properties);

        /// <summary>
        /// Write whatever stage should do in this method.
        /// </summary>
        Task<TResult> Run();
    }
}
