/*
 * Builds a reels game of the requested type by reflection. A prepared config is passed as the
 * first constructor argument, followed by the caller's extra parameters. Types assignable to
 * MultiEngineReelsGame receive a list of IGameConfig built from the multi-engine manager; every
 * other type receives one GameConfig from the single-game manager. Each config is wrapped together
 * with Utils.CoordinateSystem.Height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using Monosyne;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Shared.Slot
{
    public class ReelsGameFactory
    {
        private readonly Game _game;
        private readonly ISlotConfigManager _singleManager;
        private readonly IMultiEngineConfigManager _multiManager;

        public ReelsGameFactory(Game game, ISlotConfigManager singleManager, IMultiEngineConfigManager multiManager)
        {
            this._game = game;
            this._singleManager = singleManager;
            this._multiManager = multiManager;
        }

        public T Create<T>(int subGameId, params object[] parameters) where T : BaseReelsGame
        {
            var t = typeof(T);
            var engine = typeof(MultiEngineReelsGame);
            var constructionParams = new List<object>();
            // MultiEngineReelsGame itself, or any type derived from it, takes this branch.
            if (engine.GetTypeInfo().IsAssignableFrom(t.GetTypeInfo()))
            {
                var neConfigs = _multiManager.GetMultiConfigs(_game, subGameId).Select(i => (IGameConfig) new GameConfig(i, Utils.CoordinateSystem.Height));

                // The query is materialised to a List, so the constructor receives a concrete list
                // instead of a lazy query.
                var configs = neConfigs.ToList();

                _singleManager.GetConfig(_game, subGameId);

                constructionParams.Add(configs);
            }
            else
            {
                var gameConfig = _singleManager.GetConfig(_game, subGameId);
                var neConfig = new GameConfig(gameConfig, Utils.CoordinateSystem.Height);

                constructionParams.Add(neConfig);
            }

            constructionParams.AddRange(parameters);

            // T needs a public constructor whose parameters match the config followed by the extra
            // parameters, in that order. Activator throws if no such constructor exists.
            return (T) Activator.CreateInstance(t, constructionParams.ToArray());
        }
    }
}
