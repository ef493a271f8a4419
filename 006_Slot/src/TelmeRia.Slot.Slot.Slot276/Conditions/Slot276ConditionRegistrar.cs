/*
 * Registers named conditions that other parts of slot 276 check by name, such as the conditional
 * worker steps in the character modules. Each condition is a lambda over the response provider's
 * current and previous spin responses, so it is evaluated on every check rather than at
 * registration. The shared free spins conditions come first and are combined into regular mode and
 * mixed conditions. The Hunter badge and progressive checks follow, and then four conditions are
 * registered for each character in the features dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;
using TelmeRia.Slot.Slot.Slot276.Characters.Hunter;
using TelmeRia.Slot.Slot.Slot276.StateMachine;

namespace TelmeRia.Slot.Slot.Slot276.Conditions
{
    /// <summary>
    /// The conditions of slot 276: the free spins (now, starting, ending), the regular spins, the characters' features
    /// (each a free spins mode: its first spin, its spins, its win, its last spin), the progressive (the key icons on the reels
    /// of a regular spin), and the Hunter's badge.
    /// </summary>
    public class Slot276ConditionRegistrar : IConditionRegistrar
    {
        private readonly ISlot276FlyingConfig _flyingConfig;
        private readonly ISlot276FsCharactersConfig _fsCharactersConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot276BadgeDataProvider _badgeDataProvider;
        private readonly GameFeatureManager _featureManager;
        /// <summary>
        /// Maps each character's name convention to its feature config: the convention supplies the
        /// condition names, and the config supplies the mode id and the spin count.
        /// </summary>
        private readonly IDictionary<ISlot276CharacterNameConvention, ISlot276FeatureConfig> _features;

        public Slot276ConditionRegistrar(ISlot276FlyingConfig flyingConfig,
            Slot276DraculaConfig draculaConfig,
            Slot276FrankConfig frankConfig,
            Slot276CleoConfig cleoConfig,
            Slot276WolfManConfig wolfManConfig,
            Slot276HunterConfig hunterConfig,
            ISlot276FsCharactersConfig fsCharactersConfig,
            ISlot276CharacterNameConvention draculaNameConvention,
            ISlot276CharacterNameConvention frankNameConvention,
            ISlot276CharacterNameConvention wolfManNameConvention,
            ISlot276CharacterNameConvention cleoNameConvention,
            ISlot276CharacterNameConvention hunterNameConvention,
            IResponseProvider<SpinResponse> responseProvider,
            Slot276BadgeDataProvider badgeDataProvider,
            GameFeatureManager featureManager)
        {
            _flyingConfig = flyingConfig;
            _fsCharactersConfig = fsCharactersConfig;
            _responseProvider = responseProvider;
            _badgeDataProvider = badgeDataProvider;
            _featureManager = featureManager;
            // The collection initializer calls Add, so two arguments that resolve to the same
            // convention instance throw at construction.
            _features = new Dictionary<ISlot276CharacterNameConvention, ISlot276FeatureConfig>
            {
                { draculaNameConvention, draculaConfig },
                { frankNameConvention, frankConfig },
                { wolfManNameConvention, wolfManConfig },
                { cleoNameConvention, cleoConfig },
                { hunterNameConvention, hunterConfig }
            };
        }

        /// <summary>
        /// Null-safe: it is false for a null response, a null FreeSpins list or an empty one.
        /// </summary>
        private static bool HasFreeSpins(SpinResponse response) => response?.FreeSpins != null && response.FreeSpins.Count > 0;

        /// <summary>
        /// A spin is a feature spin while free spins run, or on the spin right after they end (when
        /// only the previous response had them), provided its mode id equals any feature's
        /// FeatureId.
        /// </summary>
        private bool IsFeatureSpin(SpinResponse current, SpinResponse previous) =>
            current != null && (HasFreeSpins(current) || HasFreeSpins(previous))
                            && _features.Values.Any(f => f.FeatureId == current.freeSpinModeId);

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            var isFreeSpinsStart = new IsFreeSpinsStart<SpinResponse>();
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();

            // The wrapped copies take no arguments and are checked against the provider's
            // responses. The unwrapped instances are still used further down with explicit current
            // and previous responses.
            var isFreeSpinsNow = isFreeSpins.WrapWithProvider(_responseProvider);
            var isFreeSpinsStartNow = isFreeSpinsStart.WrapWithProvider(_responseProvider);
            var isFreeSpinsEndNow = isFreeSpinsEnd.WrapWithProvider(_responseProvider);
            var isFsStartOrFreeSpins = new FuncCondition(() => isFreeSpinsNow.IsSatisfied() || isFreeSpinsStartNow.IsSatisfied());
            // Regular mode means that none of free spins, their start or their end holds.
            var isRegularSpinMode = new FuncCondition(() => !isFsStartOrFreeSpins.IsSatisfied() && !isFreeSpinsEndNow.IsSatisfied());

            conditionProvider.RegisterCondition("IsFreeSpinsNow", isFreeSpinsNow);
            conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStartNow);
            conditionProvider.RegisterCondition("IsFreeSpinsStartOrFreeSpins", isFsStartOrFreeSpins);
            conditionProvider.RegisterCondition("IsFreeSpinsStartOrFreeSpinsOrEnd",
                new FuncCondition(() => isFsStartOrFreeSpins.IsSatisfied() || isFreeSpinsEndNow.IsSatisfied()));
            conditionProvider.RegisterCondition("IsRegularSpinMode", isRegularSpinMode);
            // && binds tighter than ||, so this is: regular mode, or free spins start, or a
            // feature spin whose FreeSpins list is at its beginning.
            conditionProvider.RegisterCondition("IsRegularSpinModerOrFsStartOrFirstSpinMultipleFeature",
                new FuncCondition(() => isRegularSpinMode.IsSatisfied() || isFreeSpinsStartNow.IsSatisfied()
                                        || IsFeatureSpin(_responseProvider.Current, _responseProvider.Previous) && _responseProvider.Current.FreeSpins.IsBegin));
            conditionProvider.RegisterCondition("IsAnyFreeSpinsNext", new FuncCondition(() => HasFreeSpins(_responseProvider.Current)));
            conditionProvider.RegisterCondition("IsFeatureSpinOrFreeSpinStart",
                new ResponseFuncCondition<SpinResponse>((c, p) => isFreeSpinsStart.IsSatisfied(c, p) || IsFeatureSpin(c, p)));

            // The same test as a character condition, but against HunterId from the characters
            // config. The Hunter is also in the dictionary, so its per-character conditions are
            // registered as well.
            var isHunterFreeSpins = new ResponseFuncCondition<SpinResponse>((c, p) =>
                c != null && c.freeSpinModeId == _fsCharactersConfig.HunterId && (HasFreeSpins(c) || HasFreeSpins(p)));
            conditionProvider.RegisterCondition("IsHunterFreeSpins", isHunterFreeSpins);
            // Holds only for a Hunter spin with a positive badge amount; zero badges leaves it
            // false.
            conditionProvider.RegisterCondition("BadgeCondition",
                new FuncCondition(() => isHunterFreeSpins.IsSatisfied(_responseProvider.Current, _responseProvider.Previous)
                                        && _badgeDataProvider.GetBadgeAmountOnFreeSpins() > 0));

            // True for a response that is not in free spins and whose view reels contain at least
            // one icon id from the keys of FeatureIdByIconId. A response without ViewReels gives
            // false.
            conditionProvider.RegisterCondition("IsProgressiveEnabled",
                new ResponseFuncCondition<SpinResponse>((c, p) => c?.ViewReels != null && !isFreeSpins.IsSatisfied(c, p)
                                                                  && c.ViewReels.Find(_flyingConfig.FeatureIdByIconId.Keys.ToList()).Any()));

            foreach (var feature in _features)
            {
                RegisterCharacter(conditionProvider, feature.Key, feature.Value);
            }
        }

        /// <summary>
        /// Registers four conditions for one character. Their names come from its convention, so
        /// changing a convention changes the names that modules look up.
        /// </summary>
        private void RegisterCharacter(IConditionProvider conditionProvider, ISlot276CharacterNameConvention nameConvention, ISlot276FeatureConfig config)
        {
            var isCharacter = new ResponseFuncCondition<SpinResponse>((c, p) =>
                c != null && c.freeSpinModeId == config.FeatureId && (HasFreeSpins(c) || HasFreeSpins(p)));

            conditionProvider.RegisterCondition(nameConvention.IsCharacter, isCharacter);
            // Uses the current response only: true while free spins remain and the mode is this
            // feature. A null response short-circuits to false before it is dereferenced.
            conditionProvider.RegisterCondition(nameConvention.IsBeginCharacter,
                new FuncCondition(() => HasFreeSpins(_responseProvider.Current) && _responseProvider.Current.freeSpinModeId == config.FeatureId));
            // Does not test the mode id, so each character's win condition holds on any positive
            // win, and a null response gives false. For a CharacterState X, the name is IsXWin.
            conditionProvider.RegisterCondition("Is" + nameConvention.CharacterState + "Win",
                new FuncCondition(() => _responseProvider.Current?.WinAmount > 0));
            // && binds before ||: true once free spins are gone, or once a positive
            // TotalFeatureSpinsAmount is reached. With a total of 3, CurrentFreeSpins 3 gives true
            // and 2 with spins left gives false; a total of 0 leaves only the first test.
            conditionProvider.RegisterCondition("IsLast" + nameConvention.CharacterState,
                new FuncCondition(() => !HasFreeSpins(_responseProvider.Current)
                                        || config.TotalFeatureSpinsAmount > 0 && _responseProvider.Current.CurrentFreeSpins >= config.TotalFeatureSpinsAmount));
        }
    }
}
