/*
 * Builds this machine's icon model, adds jackpot and mighty-cash animation states to icon wraps,
 * and registers each cash-icon value twice. Slot178IconModelComponent creates one
 * Slot178SymbolIconModel on first use and returns that same instance for every engine. The model
 * maps icon indices above 31 back onto a base id before checking them against Slot178Constants.
 * The value providers register each priced icon under its own id and again under that id plus a
 * configured interval. The concrete provider builds a Slot178CashIconItem for each entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Icons;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot178.CashIcons;
using TelmeRia.Slot.Slot.Slot178.Scatter;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.Common.V3.IsoParticules.Objects.Reels.IconSpines;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot178
{
    class Slot178IconModelComponent : MultiEngineRightIconModelWithoutRecreationComponent
    {
        /// <summary>
        /// Cached model. It stays null until the first CreateCurrentIconModel call and is reused
        /// after that.
        /// </summary>
        protected IIconModel _iconModel;
        protected MultiEngineMachineEnvironment _multiEnvironment;

        public Slot178IconModelComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }

        protected override IIconModel CreateIconModel()
        {
            // Stored here because CreateCurrentIconModel reads SuperSymbols from it. If the
            // environment is not a MultiEngineMachineEnvironment, the cast leaves this null.
            _multiEnvironment = MachineEnvironment as MultiEngineMachineEnvironment;
            return base.CreateIconModel();
        }

        /// <summary>
        /// engineIndex is ignored. The first call builds the model with the super symbols from
        /// parameter set 0 and the resource convention's animation name, and every later call
        /// returns that same instance.
        /// </summary>
        protected override IIconModel CreateCurrentIconModel(int engineIndex)
        {
            if (_iconModel == null)
            {
                return _iconModel = new Slot178SymbolIconModel(
                    _icons,
                    _sceneProvider.SoundScene,
                    _nameConvention,
                    _multiEnvironment.MultiSlotParams.Params[0].SuperSymbols,
                    new[]
                    {
                        _resourceConvention.AnimationName
                    });
            }
            return _iconModel;
        }
    }

    class Slot178SymbolIconModel : SymbolIconModel
    {
        /// <summary>
        /// Pot idle states that CreateAnimatedIconWrap gives to every mighty-cash icon in place of
        /// the caller's animation names.
        /// </summary>
        protected readonly List<string> _iconAnimations = new List<string>()
        {
            "pot_4_idle",
            "pot_5_idle",
            "pot_6_idle"
        };

        public Slot178SymbolIconModel(ContainerNode iconsScene, ContainerNode soundsScene, IIconNameConvention nameConvention, IList<Symbol> superSymbols, params string[] animationNames) : base(iconsScene, soundsScene, nameConvention, superSymbols, animationNames)
        {
        }

        protected override AbstractNode CreateStaticIconWrap(int index, AbstractNode staticIcon)
        {
            // Indices above 31 are reduced by 31, so index 35 is looked up as id 4, while 31 and
            // below stay unchanged.
            int iconId = index > 31 ? index - 31 : index;
            
            // Jackpot icons get an animated wrap even on the static path, with the one state
            // stored for them in JackpotIconStates.
            if (Slot178Constants.JackpotIconIds.Contains(iconId))
            {
                return base.CreateAnimatedIconWrap(index, staticIcon, new[] {Slot178Constants.JackpotIconStates[iconId]});
            }

            return base.CreateStaticIconWrap(index, staticIcon);
        }

        protected override AbstractNode CreateAnimatedIconWrap(int index, AbstractNode animatedIcon, string[] animationNames)
        {
            int iconId = index > 31 ? index - 31 : index;
            
            // Mighty-cash ids drop the caller's animation names and use the three pot states. If
            // the id is also a jackpot id, its jackpot state is appended as a fourth name.
            if (Slot178Constants.MightyCashIds.Contains(iconId))
            {
                if (Slot178Constants.JackpotIconIds.Contains(iconId))
                {
                    return base.CreateAnimatedIconWrap(index, animatedIcon, _iconAnimations.Concat(new[] {Slot178Constants.JackpotIconStates[iconId]}).ToArray());
                }

                return base.CreateAnimatedIconWrap(index, animatedIcon, _iconAnimations.ToArray());
            }

            // Any other id keeps the animation names it was given.
            return base.CreateAnimatedIconWrap(index, animatedIcon, animationNames);
        }
    }

    /// <summary>
    /// React to mighty cash and jackpot icons
    /// </summary>
    public class Slot178IconsValueProvider : Slot178IconsValueProvider<CashIconItem>
    {
        public Slot178IconsValueProvider(int duplicateIconIndexInterval) : base(duplicateIconIndexInterval)
        {
        }

        protected override CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<Monosyne.Scene.V3.AbstractTextRendererNode> text, double price, string prefix)
        {
            // Each entry becomes a Slot178CashIconItem. The icon model is not passed on to it.
            return new Slot178CashIconItem(iconId, text, price, prefix);
        }
    }

    /// <summary>
    /// React to mighty cash and jackpot icons (icons on both engines)
    /// </summary>
    public abstract class Slot178IconsValueProvider<T> : CashIconsController<T> where T : CashIconItem
    {
        /// <summary>
        /// Offset added to each registered id to make its second registration.
        /// </summary>
        private readonly int _duplicateIconIndexInterval;
        
        protected Slot178IconsValueProvider(int duplicateIconIndexInterval)
        {
            _duplicateIconIndexInterval = duplicateIconIndexInterval;
        }
        
        /// <summary>
        /// Displayed prices get no prefix.
        /// </summary>
        protected override string PricePrefix => string.Empty;
        
        public override void RegisterIcon(IIconModel iconModel, int iconId, double price)
        {
            base.RegisterIcon(iconModel, iconId, price);
            // Example: with an interval of 20, id 4 at price 10 is registered as id 4 and as id
            // 24, both at price 10.
            base.RegisterIcon(iconModel, iconId + _duplicateIconIndexInterval, price);
        }
    }
}
