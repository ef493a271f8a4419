/*
 * Static helpers shared across the slot UI. They cover screen placement (4:3 scaling, horizontal
 * and full centering against CoordinateSystem, and text fitting), enabling buttons and press
 * handlers, sound playback, random helpers, access to content packages and storage, and
 * scene-graph utilities. CoordinateSystem and Is4X3 are global state set from outside and read by
 * the centering and scaling methods, so they must be set before those methods run. The storage
 * helpers return wrappers that the caller owns; disposing one releases the zip storage before the
 * storage beneath it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem;
using ZALVETIA.Common.UserInterface.Slot;
using TelmeRia.Content;
using TelmeRia.Slot.Events;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext.Utils;
using Monosyne.Input;
using Monosyne.Models;
using Monosyne.Platform;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Storage;
using Monosyne.Utils;
using ReelsEngine;
using Slots.Common;
using Slots.Common.Config;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Shared
{
    public static class Utils
    {
        public const int FooterDrawOrder = 1000;
        
        /// <summary>
        /// The screen rectangle the centering methods align to; its X is added as a horizontal
        /// offset.
        /// </summary>
        public static Rectangle CoordinateSystem { get; set; }
        
        public static bool Is4X3 { get; set; }

        /// <summary>
        /// Applies a fixed uniform scale only in 4:3 mode, and otherwise leaves the current scale
        /// as it is.
        /// </summary>
        public static void Add4x3Scale(this TransformModel model)
        {
            if (Is4X3)
            {
                model.Scale = new Vector2D(0.8334f, 0.8334f);
            }
        }

        /// <summary>
        /// Active and Visible are always set together, so a hidden component also stops being
        /// active.
        /// </summary>
        public static void SetVisibility(GameComponent obj, bool visible)
        {
            obj.Active = visible;
            obj.Visible = visible;
        }

        /// <summary>
        /// value is a percent chance compared with a draw from RandomUtils.Next(0, 100). For
        /// example, value 30 returns true when the draw is below 30.
        /// </summary>
        public static bool IsInProbability(int value)
        {
            return RandomUtils.Next(0, 100) < value;
        }

        /// <summary>
        /// The Disabled flag and the state machine event change together, so the button's state
        /// follows its input state: "up" when enabled and "dis" when disabled.
        /// </summary>
        public static void EnableControl(AbstractButtonNode button, bool enable)
        {
            button.Disabled = !enable;
            
            button.StateMachine.SendEvent(new ParamEvent<string>(enable ? "up" : "dis"));
        }

        /// <summary>
        /// Same as EnableControl, but the caller names the state events.
        /// </summary>
        public static void EnableControlWithStates(AbstractButtonNode button, bool enable, string enableState, string disableState)
        {
            button.Disabled = !enable;
            
            button.StateMachine.SendEvent(new ParamEvent<string>(enable ? enableState : disableState));
        }

        /// <summary>
        /// Stopping first makes a sound that is already playing start again from the beginning. A
        /// null node is ignored.
        /// </summary>
        public static void PlaySound(this SoundPlayerNode sound)
        {
            sound?.Stop();
            sound?.Play();
        }

        /// <summary>
        /// Wraps PlaySound in an interval action so it can run as a step in an action sequence.
        /// </summary>
        public static AbstractIntervalAction GetPlaySoundAnimation(SoundPlayerNode sound)
        {
            return new FuncIntervalAction(() => PlaySound(sound), true);
        }

        /// <summary>
        /// Recursive integer power. y = 0 returns 1, and any y of 1 or less, negative included,
        /// returns x. Example: Pow(2, 3) = 2 * Pow(2, 2) = 2 * 2 * Pow(2, 1) = 8.
        /// </summary>
        public static int Pow(int x, int y)
        {
            if (y == 0) // x^0 = 1
                return 1;

            if (y <= 1) // x^1 = x
                return x;

            return x * Pow(x, y - 1);
        }

        /// <summary>
        /// Groups the cell indices of a width-by-height grid by anti-diagonal. Row k holds the
        /// cells whose column plus row equals k, numbered row by row from startFrom. For width 3
        /// and height 2 the result is [[0], [1, 3], [2, 4], [5]].
        /// </summary>
        public static List<List<int>> GenerateMatrixDiagonalStrip(int width, int height, int startFrom = 0)
        {
            var result = new List<List<int>>();
            // There are width + height - 1 diagonals, so k runs up to height + width - 2.
            for (var k = 0; k <= height + width - 2; k++)
            {
                var row = new List<int>();

                for (var j = 0; j < height; j++)
                {
                    for (var i = 0; i < width; i++)
                    {
                        if (i + j - k == 0)
                            row.Add(i + j * width + startFrom);
                    }
                }

                result.Add(row);
            }

            return result;
        }

        /// <summary>
        /// Draws shuffleTimes elements at random with replacement. The result can be longer or
        /// shorter than the input and may repeat items.
        /// </summary>
        public static IList<T> Shuffle<T>(IList<T> elements, int shuffleTimes)
        {
            var result = new List<T>();
            var prevIndex = -1;
            foreach (var index in Enumerable.Range(0, shuffleTimes))
            {
                var curIndex = RandomUtils.Next(elements.Count);
                // A repeat of the previous index moves to the next index and wraps to 0 at the
                // end. For example, with 4 elements a repeated 3 becomes 0. So with two or more
                // elements, no index comes twice in a row.
                if (curIndex == prevIndex)
                    curIndex = (curIndex + 1) % elements.Count;
                prevIndex = curIndex;
                result.Add(elements[curIndex]);
            }

            return result;
        }

        /// <summary>
        /// Registers the button with the global game controls manager under gameBtnId. When no
        /// manager is set, nothing happens.
        /// </summary>
        public static void AddGameControlHandler(this WidgetNode btn, GameButton gameBtnId)
        {
            var manager = GameControlsProvider.Instance.Manager;
            manager?.AddGameButtonListener(btn, gameBtnId);
        }

        /// <summary>
        /// Like the add method, this does nothing when no manager is set.
        /// </summary>
        public static void RemoveGameControlHandler(this WidgetNode btn)
        {
            var manager = GameControlsProvider.Instance.Manager;
            manager?.RemoveGameButtonListener(btn);
        }

        /// <summary>
        /// Removes every listener from the manager, if one is set.
        /// </summary>
        public static void RemoveAllGameControlHandlers()
        {
            var manager = GameControlsProvider.Instance.Manager;
            manager?.RemoveAllListeners();
        }

        /// <summary>
        /// Only ButtonNode is supported; any other component type throws NotSupportedException.
        /// </summary>
        public static void AddBtnPressHandlers(this GameComponent button, Action longPress, Action press)
        {
            switch (button)
            {
                case ButtonNode buttonNode:
                    Slots.Common.Utils.Machines.UtilsV3.AddBtnPressHandlers(buttonNode, longPress, press);
                    
                    break;
                default:
                    throw new NotSupportedException($"This type of button isn't supported: type = {button.GetType()}");
            }
        }

        /// <summary>
        /// One shared touch value is used for every synthetic cancel event.
        /// </summary>
        private static readonly Touch _emptyTouch = new Touch(TouchDeviceType.Finger, true, 0, Point.Zero, 0);

        /// <summary>
        /// The returned action sends a cancel-touch event to button and then invokes action, always
        /// in that order.
        /// </summary>
        public static Action AddCancelTouch(ButtonNode button, Action action)
        {
            return () =>
            {
                button.SendEvent(new CancelTouchEvent(_emptyTouch));
                action.Invoke();
            };
        }

        /// <summary>
        /// Opens packageName as a zip archive inside the platform storage. Disposing the returned
        /// source disposes the zip storage first and then the storage it reads from.
        /// </summary>
        public static DisposableValueSource<IStorage> GetPackageStorage(IPlatform platform, string packageName)
        {
            var storage = CompositeContentManager.CreateStorage(platform, packageName);

            var zipStorage = new ZipStorage(storage.CreateZipArchive(packageName), string.Empty);
            return new DisposableValueSource<IStorage>(
                zipStorage,
                () =>
                {
                    zipStorage.Dispose();
                    storage.Dispose();
                });
        }

        public static DisposableValueSource<Stream> GetPackageStorageStream(this IPlatform platform, string packageName, string fileName)
        {
            var storage = GetPackageStorage(platform, packageName);
            // The stream is valid only while the returned source lives, because disposing the
            // source also releases the package storage.
            var memoryStream = storage.Value.OpenStream(fileName);

            return new DisposableValueSource<Stream>(memoryStream, () =>
            {
                // The null-conditional call covers a null stream from OpenStream.
                memoryStream?.Dispose();
                storage.Dispose();
            });
        }

        /// <summary>
        /// Shrinks a bitmap text node so its text fits the width of its bounding box. Nodes in Clip
        /// stretch mode are left as they are.
        /// </summary>
        public static void FixTextScale(this BitmapTextNode textScObj)
        {
            if (textScObj.TextLineRenderer.StretchMode != StretchMode.Clip)
            {
                var prevText = textScObj.TextRenderer.Text;
                
                // Clipping is turned off, so the text is scaled to fit rather than cut.
                textScObj.TextLineRenderer.Clip = false;
                if (string.IsNullOrEmpty(prevText))
                {
                    textScObj.TransformModel.Scale = Vector2D.One;
                    return;
                }

                // A box with no positive width gives nothing to fit against, so the scale resets
                // to 1.
                if (textScObj.BoundingRect.Width > 0)
                {
                    textScObj.Initialize();

                    // TextBounds is read only after Initialize has run on the node.
                    var textBounds = textScObj.TextLineRenderer.TextBounds;

                    if (textBounds.Width > textScObj.BoundingRect.Width)
                    {
                        // The 0.95 factor leaves a 5% margin. A box 200 wide with text 250 wide
                        // gives 200 * 0.95 / 250 = 0.76.
                        var scale = textScObj.BoundingRect.Width * 0.95f / textBounds.Width;
                        textScObj.TransformModel.Scale = new Vector2D(scale, scale);
                        return;
                    }
                    else
                    {
                        // Text that already fits goes back to scale 1, so an earlier shrink does
                        // not stay.
                        textScObj.TransformModel.Scale = Vector2D.One;
                    }
                }
                else
                {
                    textScObj.TransformModel.Scale = Vector2D.One;
                }
            }
        }

        /// <summary>
        /// Centers the scene horizontally within CoordinateSystem and keeps its Y. If the scene has
        /// no positive width of its own, the first child's width is used. Example: with system X 0
        /// and width 1200, a scene 1000 wide gets X = 100.
        /// </summary>
        public static AbstractNode CenterScene(this AbstractNode scene, Monosyne.Game game)
        {
            var position = scene.TransformModel.Position;

            var width = scene.BoundingRect.Width > 0
                ? scene.BoundingRect.Width
                : scene.Children[0].BoundingRect.Width;

            scene.TransformModel.Position = new Vector2D((CoordinateSystem.Width - width) * 0.5f + CoordinateSystem.X,
                scene.TransformModel.Position.Y);

            // Fix origin (parallax)
            if (scene.TransformModel.Origin.X > 0)
            {
                // A positive origin X is shifted by the same amount as the position. For example,
                // moving from 50 to 100 adds 50 to the origin X.
                scene.TransformModel.Origin = new Vector2D(scene.TransformModel.Origin.X + scene.TransformModel.Position.X - position.X,
                                                           scene.TransformModel.Origin.Y);
            }

            return scene;
        }

        /// <summary>
        /// Centers on both axes using the bounds multiplied by the current scale. Example: a height
        /// of 800 and a scene 400 high at scale 1 give Y = 200.
        /// </summary>
        public static AbstractNode CenterSceneFullPosition(this AbstractNode scene, Monosyne.Game game = null)
        {
            var transformModel = scene.TransformModel;
            var position = transformModel.Position;

            transformModel.Position = new Vector2D(
                (CoordinateSystem.Width - scene.BoundingRect.Width * scene.TransformModel.ScaleX) * 0.5f + CoordinateSystem.X,
                (CoordinateSystem.Height - scene.BoundingRect.Height * scene.TransformModel.ScaleY) * 0.5f);

            // Fix origin (parallax)
            if (transformModel.Origin.X > 1f)
            {
                // The same origin shift as CenterScene, but only when the origin X is above 1.
                transformModel.Origin = new Vector2D(transformModel.Origin.X + transformModel.Position.X - position.X,
                                                     transformModel.Origin.Y);
            }

            return scene;
        }

        /// <summary>
        /// Requests a global overlay through the event aggregator, keeps it for time milliseconds,
        /// then disposes it. The overlay is read back from the event right after SendMessage; if it
        /// is still null, the using statement skips disposal.
        /// </summary>
        public static async Task ShowGlobalOverlay(IEventAggregator eventAggregator, int time)
        {
            var eventData = new ShowGlobalOverlayEvent();

            eventAggregator.SendMessage(eventData);
            using var token = eventData.Overlay;

            await Task.Delay(time);
        }

        /// <summary>
        /// Builds a content provider over the archive name + ".zip". The callback given to
        /// ContentHierarchy disposes the zip storage and then the storage beneath it.
        /// </summary>
        public static IContentProvider GetContentProvider(this Monosyne.Game game, string name)
        {
            var contentBuilder = new ContentHierarchyBuilder(new Common.Utils.ContentBuilder(game));
            var zipName = name + ".zip";
            var storage = GetStorage(game, zipName);
            var zipStorage = new ZipStorage(storage.CreateZipArchive(zipName), "");
            var provider = new ContentProvider(new ContentHierarchy(contentBuilder.Build(zipStorage), 
                () =>
                {
                    zipStorage.Dispose();
                    storage.Dispose();
                }, false));
            return provider;
        }
        /// <summary>
        /// Uses the external content folder when it holds zipName, so a zip placed there is chosen
        /// over the bundled one. Otherwise it uses the root of the platform asset storage.
        /// </summary>
        public static IStorage GetStorage(Monosyne.Game game, string zipName)
        {
            var externalCPackFolder = ConstantsAndOverrides.ExternalContentFolder;
            if (File.Exists(Path.Combine(externalCPackFolder, zipName)))
                return new FileSystemStorage(externalCPackFolder);

            return game.Platform.FileSystem.CreateAssetStorage(string.Empty);
        }
        
        /// <summary>
        /// Wrap the node in a new reference node placed in its parent.
        /// </summary>
        /// <param name="scene"></param>
        /// <returns>New parent node</returns>
        public static ReferenceNode WrapWithReferenceNode(this AbstractNode scene)
        {
            // A null scene returns null and leaves the tree untouched.
            if (scene == null)
                return null;
            
            var oldParent = scene.Parent as ContainerNode;

            var newParent = new ReferenceNode(scene.Game);

            // The scene is detached, placed in the wrapper, and the wrapper is then added to the
            // old parent. The scene keeps the same ancestor, one level further down.
            oldParent.RemoveChild(scene);
            newParent.AddChild(scene);

            oldParent.AddChild(newParent);

            return newParent;
        }
        
        /// <summary>
        /// Shorthand for loading a ContainerNode by id.
        /// </summary>
        public static ContainerNode Load(this IContentManager contentManager, string id)
        {
            return contentManager.Load<ContainerNode>(id);
        }
        
        public static ContainerNode Load(this IResourceFactory resourceFactory, string id)
        {
            return resourceFactory.Load<ContainerNode>(id);
        }

        /// <summary>
        /// Get position of the specified node relative this node. 
        /// </summary>
        /// <param name="source"></param>
        /// <param name="node">The specified node</param>
        public static Vector2D GetPositionRelativeTo(this AbstractNode source, AbstractNode node)
        {
            // The other node's world position goes through the inverse of the source parent's
            // transform. That gives a value in the same space as the source's own Position.
            var position = node.TransformModel.WorldTransform.Position;
            return source.Parent.TransformModel.InvertTransformVector(ref position);
        }

        /// <summary>
        /// Get position relative to the node of given world position 
        /// </summary>
        /// <param name="source"></param>
        /// <param name="position"></param>
        public static Vector2D GetPositionRelativeToWorldPosition(this AbstractNode source, Vector2D position)
        {
            // The same mapping as GetPositionRelativeTo, for a world position that is already
            // known.
            return source.Parent.TransformModel.InvertTransformVector(ref position);
        }
        
        public static bool IsLayoutBased(this AbstractNode node)
        {
            // A node counts as layout based when FindByType from it finds any
            // BoundsLayoutElementNode.
            return node.FindByType<BoundsLayoutElementNode>().Any();
        }

        /// <summary>
        /// Use to temporary fix game crashes.
        /// </summary>
        /// <param name="obj"></param>
        /// <exception cref="OperationCanceledException"></exception>
        [Obsolete("Remove after correct fix")]
        public static void ThrowCanceledIfNull(this object obj)
        {
            if(obj == null)
                throw new OperationCanceledException();
        }
        
        /// <summary>
        /// Walks up from the parent, so the node itself is never returned. Returns null when no
        /// ancestor is a SlotScreen.
        /// </summary>
        public static SlotScreen FindSlotScreen(this AbstractNode node)
        {
            while (node.Parent != null)
            {
                if (node.Parent is SlotScreen slotScreen)
                {
                    return slotScreen;
                }
                node = node.Parent;
            }

            return null;
        }
    }
}
