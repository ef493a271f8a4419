/*
 * Icon model that builds tables of static and animated icon nodes from the icons scene's direct
 * children. Each table is keyed by the number left after the convention's static or animated
 * pattern is removed from a node's id. Nodes are wrapped before storage, animated ones also
 * collect actions for each animation name, and a sound is attached for each distinct id found.
 * Icon falls back to a by-name search in the scene and registers what it finds, so the tables can
 * grow after construction.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TelmeRia.Core.Sounds;
using Monosyne.Components;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.SlotCommon
{
	using IconDictionary = Dictionary<int, AbstractNode>;
	
	/// <summary>
	/// Default icon model unwraps  node-ссылка icon to icon itself before looking for animation/state machines in icon 
	/// </summary>
	internal class RightIconModel : IconModelBase, IIconModel
	{
		protected readonly IconDictionary _staticIcons = new IconDictionary();
		protected readonly IconDictionary _animIcons = new IconDictionary();
		
		protected readonly Dictionary<int, SoundPlayerNode> _sounds = new Dictionary<int, SoundPlayerNode>();
		
		private readonly ContainerNode _iconsScene;
		private readonly IIconNameConvention _nameConvention;
		private readonly string[] _animationNames;

		public RightIconModel(ContainerNode iconsScene, ContainerNode soundsScene, IIconNameConvention nameConvention, params string[] animationNames)
		{
			_iconsScene = iconsScene;
			_nameConvention = nameConvention;
			_animationNames = animationNames;
			Init(iconsScene, soundsScene, nameConvention, animationNames);
		}

		private void Init(ContainerNode iconsScene, ContainerNode soundsScene, IIconNameConvention nameConvention, string[] animationNames)
		{
			// Iterates a copy of Children so the loop is unaffected if the collection changes
			// while icons are wrapped.
			var childs = new List<AbstractNode>(iconsScene.Children);
			foreach (AbstractNode child in childs)
			{
				CreateIcons(child, nameConvention, animationNames);
			}

			// Sounds are gathered once per id found in either table, so an icon that is both
			// static and animated gets a single entry.
			var ids = _staticIcons.Keys.Concat(_animIcons.Keys).ToList().Distinct();
			
			foreach (var id in ids)
			{
				CreateSounds(id, soundsScene, nameConvention);
			}
		}

		private void CreateSounds(int index, AbstractNode soundsScene, IIconNameConvention nameConvention)
		{
			// An id with no matching node or no extractable sound gets no entry, and GetIconSound
			// then returns null for it.
			var soundToFind = soundsScene.FindById<AbstractNode>(nameConvention.GetSoundName(index));
			var sound = soundToFind?.ExtractSound();
			
			if (sound != null)
			{
				_sounds.Add(index, sound);
			}
		}

		private void CreateIcons(AbstractNode icon, IIconNameConvention nameConvention, string[] animationNames)
		{
			// Nodes without an id are ignored.
			if (icon.Id == null)
			{
				return;
			}
			
			var id = icon.Id;
			// The static pattern is tried first. An id that parses as, say, 12 after that pattern
			// is removed becomes static icon 12 and is never tested as animated.
			if (int.TryParse(id.Replace(nameConvention.StaticIconPattern, string.Empty), out var iconIndex))
			{
				// The first node for an index wins; a later duplicate is dropped, pausing in the
				// debugger when one is attached.
				if (!_staticIcons.ContainsKey(iconIndex))
				{
					_staticIcons.Add(iconIndex, (AbstractNode)WrapIcon(icon));
				}
				else
				{
					if (Debugger.IsAttached)
					{
						Debugger.Break();
					}
				}
			}
			else if (int.TryParse(id.Replace(nameConvention.AnimatedIconPattern, string.Empty), out iconIndex))
			{
				if (!_animIcons.ContainsKey(iconIndex))
				{
                    var iconWrapper = WrapIcon(icon);
                    // Actions for every animation name are collected on the wrapped node before it
                    // is stored.
                    CollectActions(iconWrapper, animationNames, iconIndex);

                    _animIcons.Add(iconIndex, (AbstractNode)iconWrapper);
				}
				else
				{
					if (Debugger.IsAttached)
					{
						Debugger.Break();
					}
				}
			}
		}

		protected void CollectActions(ControlNode icon, string[] animationNames, int index = -1)
		{
			for(int i = 0; i < animationNames.Length; i++)
			{
				string actionFileName = animationNames[i];
				CollectActions(icon, actionFileName, index);
			}
		}

		/// <summary>
		/// Counts static icons only and gives the same value for every reel.
		/// </summary>
		public virtual int IconCount(int reelIndex) => _staticIcons.Count;

		public virtual AbstractNode Icon(int iconIndex, bool animated, int reelIndex = 0)
		{
			if (!(animated ? _animIcons : _staticIcons).TryGetValue(iconIndex, out var icon))
			{
				// an icon not among the icons scene's children is looked up by its name, as SymbolIconModel does
				var found = _iconsScene.FindById<ControlNode>(_nameConvention.GetName(iconIndex, animated));
				if (found != null)
				{
					CreateIcons(found, _nameConvention, _animationNames);
				}
				(animated ? _animIcons : _staticIcons).TryGetValue(iconIndex, out icon);
			}
			return icon;
		}

		public virtual SoundPlayerNode GetIconSound(int iconIndex)
		{
			_sounds.TryGetValue(iconIndex, out var sound);
			return sound;
		}
	}
}
