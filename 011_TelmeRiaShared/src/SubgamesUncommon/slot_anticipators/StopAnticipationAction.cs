/*
 * Builds an action that stops the anticipation animations when it runs. It stops them on every
 * reel that an anticipation entry in the config lists.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.SlotCommon.Slot106;

namespace TelmeRia.Slot.Actions.Anticipators
{
    public class StopAnticipationAction : BaseAction
	{
		private readonly IReelEngine _engine;
		private readonly IReelAnimationActivator _anticipatorActivator;
        private readonly IAnticipationConfig _config;

		public StopAnticipationAction(IReelEngine engine, IReelAnimationActivator anticipatorActivator, IAnticipationConfig config)
		{
			_engine = engine;
			_anticipatorActivator = anticipatorActivator;
			_config = config;
		}

        protected override AbstractIntervalAction Build()
        {
            // The loops run inside the function action, so the engine and config are read when the
            // action executes, not when Build is called.
            return new Monosyne.Actions.FuncIntervalAction(() =>
            {
                // With no activator, the action completes without doing anything.
                if (_anticipatorActivator == null) return;
                for (int i = 0; i < _engine.ReelConfig.ReelCount; i++)
				{
					// AnticipationReels is indexed by the icon index j, so it must have at least
					// as many entries as AnticipationIcons. For example, with 5 reels and
					// AnticipationReels [[2,3],[4]], the calls are Stop(2,0,…), Stop(3,0,…) and
					// Stop(4,1,…).
					for (int j = 0; j < _config.AnticipationIcons.Length; j++)
					{
						if (Array.IndexOf(_config.AnticipationReels[j], i) != -1)
						{
							_anticipatorActivator.Stop(i, j, -1, j);
						}
					}
				}
            }, true);
        }
    }
}
