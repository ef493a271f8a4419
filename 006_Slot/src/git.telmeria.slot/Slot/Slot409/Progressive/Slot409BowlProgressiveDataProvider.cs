/*
 * Reads bowl milestone progress and its configuration from the start-game and spin responses,
 * falling back to the start-game data when there is no spin response to use.
 */
namespace TelmeRia.Slot.Slot.Slot409.Progressive
{
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Slot.Slot.Slot409.Model;
    using TelmeRia.Slot.Slot.Slot409.Model.Progression;

    public class Slot409BowlProgressiveDataProvider
    {
        private readonly IResponseProvider<Slot409MaasStartGameModel> _startModel;
        private readonly IResponseProvider<Slot409MaasSpinModel> _spinModel;

        public Slot409BowlProgressiveDataProvider(IResponseProvider<Slot409MaasStartGameModel> startModel,
            IResponseProvider<Slot409MaasSpinModel> spinModel)
        {
            this._startModel = startModel;
            this._spinModel = spinModel;
        }

        /// <summary>
        /// Without a previous spin response, the first spin is compared against the start-game
        /// state.
        /// </summary>
        public Slot409MilestoneModel PrevProgress => this._spinModel.Previous?.MilestonesModel ?? this._startModel.Current.MilestonesModel;

        /// <summary>
        /// Strictly greater, so only an advance counts; an equal or lower milestone id gives false.
        /// A current spin response must exist, because Current is read without a null check.
        /// </summary>
        public bool ShouldUpdateProgress => this._spinModel.Current.MilestonesModel.Bowl.CurrentMilestoneId > this.PrevProgress.Bowl.CurrentMilestoneId;

        public Slot409MilestonesConfigurationModel GetConfiguration()
        {
            // Milestone configuration comes only from the start-game response.
            return this._startModel.Current.MilestonesConfigurationModel;
        }

        public Slot409MilestoneModel GetCurrentModel()
        {
            // Before any spin, Current is null and the start-game progress is returned.
            return this._spinModel.Current?.MilestonesModel ?? this._startModel.Current.MilestonesModel;
        }
    }
}
