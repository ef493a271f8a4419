/*
 * Builds a lookup of icon nodes and their sounds from two scene containers. The constructor
 * records the super symbols first, because CreateIcon needs them to choose how an animated icon is
 * wrapped. It then parses every child of the icons scene into the static or the animated
 * dictionary, and attaches a sound to each id it found. Icon serves requests from those
 * dictionaries. On a miss it finds the node by its conventional name, registers it through the
 * same CreateIcon path and loads its sound, so later calls hit the cache.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Components;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Core.Icons
{
    using IconDictionary = Dictionary<int, AbstractNode>;

    /// <summary>
    /// The icon model of a slot with super symbols (icons that cover several cells): the icons scene holds the
    /// ordinary icons by their id and the super symbols by their complex index (<see cref="Symbol.ComplexIndex"/>);
    /// each icon is wrapped in a reference node, an animated one with its animations collected. An icon that is not
    /// among the scene's children is looked up in the scene by its name when it is first asked for.
    /// </summary>
    public class SymbolIconModel : IconModelBase, IIconModel
    {
        /// <summary>
        /// Keyed by the number parsed from the node id; when two nodes give the same id, the first
        /// one is kept.
        /// </summary>
        protected readonly IconDictionary _staticIcons = new IconDictionary();
        protected readonly IconDictionary _animIcons = new IconDictionary();
        protected readonly Dictionary<int, SoundPlayerNode> _sounds = new Dictionary<int, SoundPlayerNode>();
        /// <summary>
        /// Keyed by ComplexIndex; a later symbol with the same index replaces an earlier one.
        /// </summary>
        protected readonly Dictionary<int, Symbol> _superSymbols = new Dictionary<int, Symbol>();
        private readonly ContainerNode _iconsScene;
        private readonly IIconNameConvention _nameConvention;
        private readonly string[] _animationNames;
        private readonly ContainerNode _soundsScene;

        public SymbolIconModel(ContainerNode iconsScene, ContainerNode soundsScene, IIconNameConvention nameConvention,
            IList<Symbol> superSymbols, params string[] animationNames)
        {
            _iconsScene = iconsScene;
            _nameConvention = nameConvention;
            _animationNames = animationNames;
            _soundsScene = soundsScene;
            // A null list counts as no super symbols.
            foreach (var symbol in superSymbols ?? new List<Symbol>())
            {
                _superSymbols[symbol.ComplexIndex] = symbol;
            }

            // Iterating a copy keeps the loop independent of any change to Children while icons
            // are wrapped.
            foreach (var icon in new List<AbstractNode>(iconsScene.Children))
            {
                CreateIcon(icon, nameConvention, animationNames);
            }

            // An id present in both dictionaries is looked up once. With no sounds scene, or no
            // node of the sound name, the id gets no entry and GetIconSound returns null for it.
            foreach (var id in _staticIcons.Keys.Concat(_animIcons.Keys).Distinct())
            {
                var sound = soundsScene?.FindById<AbstractNode>(nameConvention.GetSoundName(id))?.ExtractSound();
                if (sound != null)
                {
                    _sounds[id] = sound;
                }
            }
        }

        private void CreateIcon(AbstractNode icon, IIconNameConvention nameConvention, string[] animationNames)
        {
            if (icon.Id == null)
            {
                return;
            }

            // The static pattern is tried first, so an id that parses after removing it never
            // becomes an animated icon. Replace removes the pattern wherever it occurs, and an id
            // that parses under neither pattern is skipped.
            if (int.TryParse(icon.Id.Replace(nameConvention.StaticIconPattern, string.Empty), out var index))
            {
                if (!_staticIcons.ContainsKey(index))
                {
                    _staticIcons.Add(index, CreateStaticIconWrap(index, icon));
                }
            }
            else if (int.TryParse(icon.Id.Replace(nameConvention.AnimatedIconPattern, string.Empty), out index))
            {
                if (!_animIcons.ContainsKey(index))
                {
                    // An animated index that is also a super symbol's complex index goes through
                    // CreateAnimatedSymbolWrap, which subclasses can override.
                    _animIcons.Add(index, _superSymbols.TryGetValue(index, out var symbol)
                        ? CreateAnimatedSymbolWrap(symbol, icon, animationNames)
                        : CreateAnimatedIconWrap(index, icon, animationNames));
                }
            }
        }

        protected virtual AbstractNode CreateStaticIconWrap(int index, AbstractNode staticIcon)
        {
            return WrapIcon(staticIcon);
        }

        protected virtual AbstractNode CreateAnimatedIconWrap(int index, AbstractNode animatedIcon, string[] animationNames)
        {
            var wrapper = WrapIcon(animatedIcon);
            // Makes one CollectActions call per animation name given to the constructor, all under
            // the same index.
            foreach (var animationName in animationNames)
            {
                CollectActions(wrapper, animationName, index);
            }
            return wrapper;
        }

        protected virtual AbstractNode CreateAnimatedSymbolWrap(Symbol symbol, AbstractNode animatedIcon, string[] animationNames)
        {
            return CreateAnimatedIconWrap(symbol.ComplexIndex, animatedIcon, animationNames);
        }

        public virtual AbstractNode Icon(int icon, bool animated, int reelIndex = 0)
        {
            // The scene search runs only when the wanted dictionary lacks the id.
            if (!(animated ? _animIcons : _staticIcons).TryGetValue(icon, out var node))
            {
                var found = _iconsScene.FindById<ControlNode>(_nameConvention.GetName(icon, animated));
                if (found != null)
                {
                    // The found node lands in whichever dictionary its id parses into, which may
                    // not be the one asked for; in that case the second TryGetValue leaves node
                    // null.
                    CreateIcon(found, _nameConvention, _animationNames);
                    // Keeps a sound that was already loaded instead of replacing it.
                    if (!_sounds.ContainsKey(icon))
                    {
                        var sound = _soundsScene?.FindById<AbstractNode>(_nameConvention.GetSoundName(icon))?.ExtractSound();
                        if (sound != null)
                        {
                            _sounds[icon] = sound;
                        }
                    }
                }

                (animated ? _animIcons : _staticIcons).TryGetValue(icon, out node);
            }

            // Null when neither the cache nor the scene yields the icon.
            return node;
        }

        public virtual SoundPlayerNode GetIconSound(int iconIndex)
        {
            _sounds.TryGetValue(iconIndex, out var sound);
            return sound;
        }
    }
}
