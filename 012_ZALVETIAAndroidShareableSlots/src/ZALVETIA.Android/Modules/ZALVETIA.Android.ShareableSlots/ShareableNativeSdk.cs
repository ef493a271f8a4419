/*
 * Runs the native shared SDK library for one game. NativeInitApp first hands native code the
 * Android paths and device strings. It then passes the Java VM, the JNI environment, the SDK
 * context and the asset manager. Last, it loads the JavaScript SDK scripts and creates the
 * script-side SDK object. Frame updates, rendering, pause and resume, touches, view resizes and
 * back presses go straight to SharedSdkWrapper. Script calls such as event subscriptions and
 * promise resolution go through NativeExecuteFunction, which first turns each managed argument
 * into a native handle.
 */
using System;
using System.Linq;
using Android.App;
using Android.Runtime;
using ZALVETIA.Android.SharedSdkJava;
using TelmeRia.Shared.SharedSlot.Sdk;
using Java.Interop;
using Monosyne;
using Slots.Common;
using XLog;

namespace ZALVETIA.Android.ShareableSlots
{
   public class ShareableNativeSdk : IShareableNativeSdk, IDisposable
   {
      private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ShareableNativeSdk));

      /// <summary>
      /// Root of the SDK's script data. It is passed to InitPlatformData and put in front of each
      /// script path loaded in InitJavaScriptSdk, giving paths such as Data/SharedSdk/shm-sdk.js.
      /// </summary>
      private const string SdkLocalPath = "Data/SharedSdk";

      private readonly Game _game;
      /// <summary>
      /// Java-side helper, created with the application context when this object is built. Its
      /// methods supply the paths and device strings, and its JNI handle goes to native init and
      /// reload.
      /// </summary>
      private readonly SharedSdkJavaContext _sdkContext = new(Application.Context);

      /// <summary>
      /// Limits InitPlatformData to one run per instance. Later NativeInitApp calls still repeat
      /// InitApp and the script setup.
      /// </summary>
      private bool _isPlatformDataInitialized = false;

      public ShareableNativeSdk(Game game)
      {
         _game = game;
      }

      public void NativeDestroyApp()
      {
         SharedSdkWrapper.NativeDestroyApp();
      }

      public void NativeInitApp()
      {
         Log.Info("SHARED_SDK ShareableNativeSdk NativeInitApp");
         if (!_isPlatformDataInitialized)
         {
            InitPlatformData();
            _isPlatformDataInitialized = true;
         }

         // The native app and the view size are set up before any script is loaded or run.
         InitApp();
         InitJavaScriptSdk();
      }

      /// <summary>
      /// Reads four strings and the API level from the Java context. Each Java method is looked up
      /// by name and JNI signature, and all values go to native code together with SdkLocalPath.
      /// </summary>
      private void InitPlatformData()
      {
         var filesPathJStr = JNIEnv.CallObjectMethod(_sdkContext.Handle,
            JNIEnv.GetMethodID(_sdkContext.Class.Handle, "GetFilesDirAbsolutePath", "()Ljava/lang/String;"));
         var cachePathJStr = JNIEnv.CallObjectMethod(_sdkContext.Handle,
            JNIEnv.GetMethodID(_sdkContext.Class.Handle, "GetCacheDirAbsolutePath", "()Ljava/lang/String;"));
         var userAgentJStr = JNIEnv.CallObjectMethod(_sdkContext.Handle,
            JNIEnv.GetMethodID(_sdkContext.Class.Handle, "GetUserAgent", "()Ljava/lang/String;"));
         var platformJStr = JNIEnv.CallObjectMethod(_sdkContext.Handle,
            JNIEnv.GetMethodID(_sdkContext.Class.Handle, "GetPlatform", "()Ljava/lang/String;"));
         var apiLevel = JNIEnv.CallIntMethod(_sdkContext.Handle,
            JNIEnv.GetMethodID(_sdkContext.Class.Handle, "GetApiLevel", "()I"));

         // TransferLocalRef makes GetString release each JNI local reference once the text has
         // been copied into a managed string.
         var filesPath = JNIEnv.GetString(filesPathJStr, JniHandleOwnership.TransferLocalRef);
         var cachePath = JNIEnv.GetString(cachePathJStr, JniHandleOwnership.TransferLocalRef);
         var userAgent = JNIEnv.GetString(userAgentJStr, JniHandleOwnership.TransferLocalRef);
         var platform = JNIEnv.GetString(platformJStr, JniHandleOwnership.TransferLocalRef);

         var threadsCount = 0; // default
         var decodersThreadsCount = 0; // default

         Log.Info("SHARED_SDK ShareableNativeSdk SharedSdkWrapper.InitPlatformData");
         // The returned code is only logged, so a failing result does not stop NativeInitApp.
         var initPlatformDataResult = SharedSdkWrapper.InitPlatformData(SdkLocalPath, filesPath, cachePath, userAgent,
            platform, apiLevel, threadsCount,
            decodersThreadsCount);
         Log.Info($"SHARED_SDK ShareableNativeSdk SharedSdkWrapper.InitPlatformDataResult is {initPlatformDataResult}");
      }

      /// <summary>
      /// Gives native code the Java VM, the JNI version, the JNI environment and JNI handles for
      /// the SDK context and asset manager. It then reports the display size, fixes the frame rate
      /// at 60 and resumes the native app.
      /// </summary>
      private void InitApp()
      {
         // https://developer.android.com/training/articles/perf-jni
         // You probably won't need to cache that in C code.

         // https://developer.android.com/training/articles/perf-jni
         // Trivia: The Dalvik VM doesn't actually expose that level of indirection.
         // It's just a pointer to an internal structure.
         JniEnvironment.References.GetJavaVM(out var vm);

         var assetsHandle = JNIEnv.ToJniHandle(Application.Context.Assets);

         Log.Info("SHARED_SDK ShareableNativeSdk SharedSdkWrapper.NativeInitApp");
         // JNIEnv.Handle belongs to the calling thread, so this step needs a thread attached to
         // the VM. The result code is only logged.
         var nativeInitAppResult =
            SharedSdkWrapper.NativeInitApp(vm, (int)JniEnvironment.Runtime.JniVersion, JNIEnv.Handle,
               JNIEnv.ToJniHandle(_sdkContext),
               assetsHandle);
         Log.Info($"SHARED_SDK ShareableNativeSdk SharedSdkWrapper.NativeInitAppResult is {nativeInitAppResult}");

         Log.Info($"SHARED_SDK ShareableNativeSdk SharedSdkWrapper.OnGameViewCreated");
         // Width and height come from the game view's current display mode.
         SharedSdkWrapper.OnGameViewCreated(_game.GameView.CurrentDisplayMode.Width, _game.GameView.CurrentDisplayMode.Height);

         Log.Info($"SHARED_SDK ShareableNativeSdk SharedSdkWrapper.NativeSetFps");
         SharedSdkWrapper.NativeSetFps(60);

         Log.Info($"SHARED_SDK ShareableNativeSdk SharedSdkWrapper.NativeOnResume");
         SharedSdkWrapper.NativeOnResume();
      }

      /// <summary>
      /// Loads four scripts in a fixed order and throws at the first one that fails, so later
      /// scripts stay unloaded. It then runs an inline script that creates window.sc_SDK on the
      /// game view canvas only when it is missing, so a repeated NativeInitApp keeps the first
      /// instance.
      /// </summary>
      private void InitJavaScriptSdk()
      {
         // load sdk script
         var shmSdkPath = SdkLocalPath + "/shm-sdk.js";
         if (!SharedSdkWrapper.NativeLoadScript(shmSdkPath))
         {
            Log.Info("SHARED_SDK ShareableNativeSdk ERROR shm-sdk.js failed to load.");
            throw new Exception("shm-sdk.js failed to load.");
         }

         var promisesMapPath = SdkLocalPath + "/promises-map.js";
         if (!SharedSdkWrapper.NativeLoadScript(promisesMapPath))
         {
            Log.Info("SHARED_SDK ShareableNativeSdk ERROR promises-map.js failed to load.");
            throw new Exception("promises-map.js failed to load.");
         }

         var containerUtilsPath = SdkLocalPath + "/container-utils.js";
         if (!SharedSdkWrapper.NativeLoadScript(containerUtilsPath))
         {
            Log.Info("SHARED_SDK ShareableNativeSdk ERROR container-utils.js failed to load.");
            throw new Exception("container-utils.js failed to load.");
         }

         var overridesPath = SdkLocalPath + "/overrides.js";
         if (!SharedSdkWrapper.NativeLoadScript(overridesPath))
         {
            Log.Info("SHARED_SDK ShareableNativeSdk ERROR overrides.js failed to load.");
            throw new Exception("overrides.js failed to load.");
         }

         // create SDK instance
         var ok = NativeExecuteScript(
            "(function() {\r\n   if (window.sc_SDK) {\r\n      log(\"window already has sc_SDK\");\r\n   } else {\r\n      const canvas = __native.getGameView();\r\n      window.sc_SDK = new sdk.SDK(canvas);\r\n      if (window.sc_SDK) {\r\n         log(\"initialized sdk.\");\r\n      }\r\n      else {\r\n         log(\"failed to initialize sdk.\");\r\n      }\r\n   }\r\n})()");
         // ok is whatever NativeExecuteScript returns for the inline script. The script's own
         // failure branch only logs, so that branch does not by itself make this throw.
         if (!ok)
         {
            Log.Info("SHARED_SDK ShareableNativeSdk ERROR SDK instance creation failed.");
            throw new Exception("SDK instance creation failed.");
         }
      }

      public void NativeReloadApp()
      {
         // Passes the current thread's JNI environment and the SDK context handle, the same pair
         // that NativeInitApp uses.
         SharedSdkWrapper.NativeReloadApp(JNIEnv.Handle, JNIEnv.ToJniHandle(_sdkContext));
      }

      public void NativeBackPressed()
      {
         SharedSdkWrapper.NativeBackPressed();
      }

      public bool NativeExecuteScript(string script)
      {
         return SharedSdkWrapper.NativeExecuteScript(script);
      }

      /// <summary>
      /// Each argument is converted by NativeSdkUtils.ObjectToNativeArg before the call. One
      /// unsupported or null argument throws NotSupportedException, and then the function is not
      /// called. For example, two arguments give a two-element handle array and argsLength 2.
      /// </summary>
      public bool NativeExecuteFunction(string functionName, params object[] args)
      {
         var nativeArgs = args.Select(NativeSdkUtils.ObjectToNativeArg).ToArray();
         return SharedSdkWrapper.NativeExecuteFunction(functionName, nativeArgs, nativeArgs.Length);
      }

      public void NativeUpdate(double timeMs)
      {
         SharedSdkWrapper.NativeUpdate(timeMs);
      }

      public void NativeRender(Monosyne.Scene.V3.ContainerNode node)
      {
         SharedSdkWrapper.NativeRender();
      }

      public void NativePause()
      {
         SharedSdkWrapper.NativeOnPause();
      }

      public void NativeResume()
      {
         SharedSdkWrapper.NativeOnResume();
      }

      public void SubscribeToEvent(string containerId, string topic, string @event, SharedSlotEventHandler eventHandler,
         bool once)
      {
         // Passes five arguments in this order. The handler goes across as a native callback and
         // once goes across as a boolean.
         NativeExecuteFunction("subscribeToEvent", containerId, topic, @event, eventHandler, once);
      }

      public void SubscribeToEventAsync(string containerId, string topic, string @event,
         SharedSlotEventHandler eventHandler, bool once)
      {
         NativeExecuteFunction("subscribeToEventAsync", containerId, topic, @event, eventHandler, once);
      }

      public void SubscribeToCustomEvent(string containerId, string topic, string @event,
         SharedSlotEventHandler eventHandler, string customPayload)
      {
         NativeExecuteFunction("subscribeToCustomEvent", containerId, topic, @event, eventHandler, customPayload);
      }

      public void ResolvePromise(int promiseId, string jsonResult)
      {
         // promiseId goes across as a number, so 7 arrives as 7.0.
         NativeExecuteFunction("resolvePromise", promiseId, jsonResult);
      }

      public void OnScreenTouchUp(float screenLocationX, float screenLocationY)
      {
         // Touch up maps to the native touch end and touch down maps to touch begin. Coordinates
         // pass through unchanged.
         SharedSdkWrapper.NativeTouchEnd(screenLocationX, screenLocationY);
      }

      public void OnScreenTouchDown(float screenLocationX, float screenLocationY)
      {
         SharedSdkWrapper.NativeTouchBegin(screenLocationX, screenLocationY);
      }

      public void OnScreenTouchMove(float screenLocationX, float screenLocationY)
      {
         SharedSdkWrapper.NativeTouchMove(screenLocationX, screenLocationY);
      }

      public void OnScreenSizeUpdated(int width, int height)
      {
         SharedSdkWrapper.OnGameViewChanged(width, height);
      }

      public void Dispose()
      {
         // Disposing only pauses the native app, through the same call that NativePause uses.
         SharedSdkWrapper.NativeOnPause();
      }
   }
}
