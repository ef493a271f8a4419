/*
 * Owns one loaded icons scene and one icon model per mapping from the parser. Initialize must run
 * before GetIconModel or any mode switch, because it loads each scene, swaps in the additional
 * icons and builds the model. The mode methods initialize or deinitialize whole scenes, chosen by
 * whether a mapping's engines overlap a mode's engines. Dispose releases the loaded scenes and
 * every icon node that was replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Icons;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot280.IconModel
{
    internal class Slot280IconModelStorage : IDisposable
    {
        private readonly Slot280SlotConfigurator _slotConfigurator;
        private readonly IReadOnlyList<Slot280IconModelEngineMapping> _iconMappings;

        /// <summary>
        /// Holds original icon nodes detached during replacement, so that Dispose can release them.
        /// </summary>
        private readonly List<AbstractNode> _removedIcons = new List<AbstractNode>();
        
        public Slot280IconModelStorage(Slot280SlotConfigurator slotConfigurator, Slot280IconConfigurationParser iconConfigurationParser)
        {
            _slotConfigurator = slotConfigurator;
            // Mappings are computed once here, so later configuration changes do not affect them.
            _iconMappings = iconConfigurationParser.GetIconMapping();
        }

        public void Initialize(IResourceFactory factory, ContainerNode scene, IResourceNameConvention resourceConvention, IIconNameConvention iconConvention)
        {
            foreach (var mapping in _iconMappings)
            {
                var iconsScene = factory.Load<ContainerNode>(mapping.IconsFileName);
                AddIconsToScene(factory, iconsScene, iconConvention, mapping.AdditionalIcons);
                mapping.LoadedIconsScene = iconsScene;
                mapping.IconModel = CreateIconModel(iconsScene, scene, resourceConvention, iconConvention, mapping.SuperSymbols);
            }
        }

        private void AddIconsToScene(IResourceFactory factory, ContainerNode iconsScene, IIconNameConvention iconConvention, IList<Slot280AdditionalIcons> additionalIcons)
        {
            // Mappings with no additional icons keep their loaded scene unchanged.
            if (additionalIcons.Count == 0)
            {
                return;
            }
            foreach (var iconModel in additionalIcons)
            {
                foreach (var iconId in iconModel.IconIds)
                {
                    var iconName = iconConvention.GetName(iconId, iconModel.IsAnimated);
                    // Any existing node with the same name is detached first, so the newly loaded
                    // node is the one found under that id.
                    RemoveIcon(iconsScene, iconName);
                    AddIcon(factory, iconsScene, iconModel.FileName, iconName);
                }
            }
        }

        private void RemoveIcon(ContainerNode iconsScene, string iconName)
        {
            var icon = iconsScene.FindById<AbstractNode>(iconName);
            if (icon != null)
            {
                iconsScene.RemoveChild(icon, ComponentRemoveMode.Detach);
                _removedIcons.Add(icon);
            }
        }

        private void AddIcon(IResourceFactory factory, ContainerNode iconsScene, string iconPath, string iconName)
        {
            var icon = factory.Load<AbstractNode>(iconPath);
            // Renaming to the convention name lets the icon model find the added node just as it
            // finds the file's own icons.
            icon.Id = iconName;
            iconsScene.AddChild(icon);
        }

        private IIconModel CreateIconModel(ContainerNode iconsScene, ContainerNode soundScene, IResourceNameConvention resourceConvention, IIconNameConvention iconConvention, IList<Symbol> superSymbols)
        {
            // Engines with no super symbols get a RightIconModel, and the others get a
            // SymbolIconModel built with their merged super symbols.
            if (superSymbols.IsNullOrEmpty())
            {
                return new RightIconModel(iconsScene, soundScene, iconConvention, new[]{resourceConvention.AnimationName});
            }
            return new SymbolIconModel(iconsScene, soundScene, iconConvention, superSymbols, new[] {resourceConvention.AnimationName});
        }

        public IIconModel GetIconModel(int engineIndex)
        {
            // First throws for an engine index that no mapping contains.
            return _iconMappings.First(x => x.EngineIndexes.Contains(engineIndex))
                .IconModel;
        }

        public void SwitchIconsToMode(Slot280GameMode from, Slot280GameMode to)
        {
            DeinitializeIconsExceptMode(from);
            InitializeIconsForMode(to);
        }

        public void InitializeIconsForMode(Slot280GameMode mode)
        {
            // A mapping counts for a mode if any one of its engines belongs to that mode. A shared
            // scene is initialized even when only some of its engines are in the mode.
            var engineIndexes = _slotConfigurator.GetEngineIndexesByMode(mode);
            _iconMappings
                .Where(x => IsIntersected(x, engineIndexes))
                .ToList()
                .ForEach(x =>
                {
                    x.LoadedIconsScene.Initialize();
                });
        }

        public void DeinitializeIconsExceptMode(Slot280GameMode mode)
        {
            // Only mappings with no engine in the given mode are deinitialized, so scenes shared
            // with that mode stay active.
            var engineIndexes = _slotConfigurator.GetEngineIndexesByMode(mode);
            _iconMappings
                .Where(x => !IsIntersected(x, engineIndexes))
                .ToList()
                .ForEach(x =>
                {
                    x.LoadedIconsScene.Deinitialize();
                });
        }

        private bool IsIntersected(Slot280IconModelEngineMapping mapping, IList<int> engineIndexes)
        {
            return mapping.EngineIndexes.Intersect(engineIndexes).Any();
        }

        public void Dispose()
        {
            _iconMappings.ForEach(x =>
            {
                // The null check covers mappings whose scene was never loaded because Initialize
                // did not run.
                x.LoadedIconsScene?.Dispose();
            });
            _removedIcons.ForEach(x => x.Dispose());
        }
    }
}
