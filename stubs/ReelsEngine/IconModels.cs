// Stand-in for the reel engine's (ReelsEngine) default icon model and icon name convention: icons are the nodes of
// the icons scene named by the convention ("icon_{0}", "anim_icon_{0}"), sounds the nodes of the sound scene; and the
// base of the engine's icon models (IconModelBase: an icon wrapped in a reference node, its animations collected by name).
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace ReelsEngine
{
    /// <summary>Icon node names from the static and animated patterns (format strings with the icon id).</summary>
    public class DefaultIconNameConvention : IIconNameConvention
    {
        private readonly string _staticPattern;
        private readonly string _animatedPattern;

        public DefaultIconNameConvention(string staticPattern, string animatedPattern)
        {
            _staticPattern = staticPattern;
            _animatedPattern = animatedPattern;
        }

        /// <summary>The static name without its id (the name's prefix).</summary>
        public string StaticIconPattern => _staticPattern.Replace("{0}", string.Empty);
        public string AnimatedIconPattern => _animatedPattern.Replace("{0}", string.Empty);
        public string GetName(int iconId) => string.Format(_staticPattern, iconId);
        public string GetName(int iconId, bool animated) => animated ? GetAnimatedName(iconId) : GetName(iconId);
        public string GetAnimatedName(int iconId) => string.Format(_animatedPattern, iconId);
        public string GetSoundName(int iconId) => "sound_" + GetName(iconId);
    }

    /// <summary>The icons (static and animated) and their sounds, looked up by the name convention.</summary>
    public class DefaultIconModel : IIconModel
    {
        private readonly ContainerNode _icons;
        private readonly ContainerNode _sounds;
        private readonly IIconNameConvention _nameConvention;

        public DefaultIconModel(ContainerNode icons, ContainerNode sounds, IIconNameConvention nameConvention, IList<IconDescr> longIcons, string[] animationNames)
        {
            _icons = icons;
            _sounds = sounds;
            _nameConvention = nameConvention;
            LongIcons = longIcons;
            AnimationNames = animationNames;
            animIcons = new AnimatedIcons(this);
        }

        /// <summary>The animated icons by icon id (as <see cref="Icon"/> with animated set).</summary>
        protected readonly AnimatedIcons animIcons;

        public class AnimatedIcons
        {
            private readonly DefaultIconModel _model;
            public AnimatedIcons(DefaultIconModel model) => _model = model;
            public AbstractNode this[int iconId] => _model.Icon(iconId, true);
        }

        public IList<IconDescr> LongIcons { get; }
        public string[] AnimationNames { get; }

        /// <summary>The icon's node; an icon that a blank placeholder icons scene (not here) lacks is made blank there, a
        /// control as the engine's icons are, as the scene's look-ups by id do.</summary>
        public AbstractNode Icon(int iconId, bool animated = false, int reelIndex = 0)
        {
            var name = (animated ? _nameConvention.AnimatedIconPattern : _nameConvention.StaticIconPattern) + iconId;
            var icon = _icons.Descendants().FirstOrDefault(node => node.Id == name);
            return icon ?? (_icons.IsPlaceholder ? _icons.FindById<ControlNode>(name) : null);
        }

        public SoundPlayerNode GetIconSound(int iconId) =>
            _sounds?.Descendants().OfType<SoundPlayerNode>().FirstOrDefault(node => node.Id == _nameConvention.GetSoundName(iconId));
    }
}

namespace ReelsEngine
{
    /// <summary>
    /// The base of an icon model: each icon node is wrapped in a reference node (which holds it and is what the reels
    /// draw), and the animations of an animated icon are collected by their names.
    /// </summary>
    public abstract class IconModelBase
    {
        /// <summary>The collected animations, by icon index (-1 when none was given) and animation name.</summary>
        protected readonly Dictionary<int, Dictionary<string, AbstractIntervalAction>> _iconActions =
            new Dictionary<int, Dictionary<string, AbstractIntervalAction>>();

        /// <summary>The icon wrapped in a reference node; the icon becomes the reference node's child.</summary>
        protected ReferenceNode WrapIcon(AbstractNode icon)
        {
            return new ReferenceNode(icon.Game, icon) { Id = icon.Id };
        }

        /// <summary>Collects the icon's animation of that name (the animation of its state of that name), if it has one.</summary>
        protected void CollectActions(ControlNode icon, string actionFileName, int index = -1)
        {
            if (actionFileName == null || !icon.Actions.TryGetValue(actionFileName, out var action))
            {
                return;
            }
            if (!_iconActions.TryGetValue(index, out var actions))
            {
                _iconActions[index] = actions = new Dictionary<string, AbstractIntervalAction>();
            }
            actions[actionFileName] = action;
        }
    }
}

namespace Monosyne.Utils
{
    /// <summary>Stand-in for the engine's node release: a released node is deinitialized (none: nothing to release).</summary>
    public static class NodeReleaseExtensions
    {
        public static void Release(this AbstractNode node) => node?.Deinitialize();
    }
}
