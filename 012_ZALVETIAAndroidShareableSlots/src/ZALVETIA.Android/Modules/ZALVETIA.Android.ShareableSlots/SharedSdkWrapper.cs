/*
 * Declares the P/Invoke entry points of the native SharedSdk library and loads that library in the
 * static constructor. The imports cover platform and app setup, the frame update and render,
 * lifecycle and touch input. They also cover loading and running scripts. The last group converts
 * between managed values and native argument handles. Numbers, booleans and strings each have a
 * to-argument function plus is- and from-argument functions. Callbacks have only the to-argument
 * direction.
 */
using Java.Lang;
using System;
using System.Runtime.InteropServices;
using Slots.Common;
using XLog;

namespace ZALVETIA.Android.ShareableSlots
{
   internal static class SharedSdkWrapper
   {
      private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SharedSdkWrapper));

      #region LOAD DLL

      private const string DllName = "SharedSdk";

      /// <summary>
      /// Because the class has an explicit static constructor, the runtime runs it before the first
      /// call to any import here. This loads the library through the Java loader before P/Invoke
      /// looks up a symbol.
      /// </summary>
      static SharedSdkWrapper()
      {
         Log.Info("SHARED_SDK SharedSdkWrapper ctor");
         InitNativeSdkLibrary();
      }

      private static void InitNativeSdkLibrary()
      {
         // A load failure is logged and rethrown. Thrown from the static constructor, it surfaces
         // as TypeInitializationException, and every later use of the class fails the same way.
         try
         {
            Log.Info("SHARED_SDK SharedSdkWrapper InitDll");
            JavaSystem.LoadLibrary(DllName);
         }
         catch (System.Exception ex)
         {
            Log.Error("InitDll", ex);
            throw;
         }
      }

      #endregion

      #region DLL IMPORT

      /// <summary>
      /// Returns an int status code that callers here only log.
      /// </summary>
      [DllImport(DllName, EntryPoint = "initPlatformData")]
      internal static extern int InitPlatformData(string localPath, string filesPath, string cachePath,
         string userAgent, string platform,
         int apiLevel, int defaultThreadsCount, int decodersThreadsCount);

      /// <summary>
      /// vm and env are raw JNI pointers, while sdkContext and assetManager are JNI object handles.
      /// </summary>
      [DllImport(DllName, EntryPoint = "nativeInitApp")]
      internal static extern int NativeInitApp(IntPtr vm, int jniVersion, IntPtr env, IntPtr sdkContext,
         IntPtr assetManager);

      [DllImport(DllName, EntryPoint = "nativeReloadApp")]
      internal static extern void NativeReloadApp(IntPtr env, IntPtr sdkContext);

      [DllImport(DllName, EntryPoint = "nativeDestroyApp")]
      internal static extern void NativeDestroyApp();

      [DllImport(DllName, EntryPoint = "nativeBackPressed")]
      internal static extern void NativeBackPressed();

      [DllImport(DllName, EntryPoint = "nativeRender")]
      internal static extern void NativeRender();

      [DllImport(DllName, EntryPoint = "nativeUpdate")]
      internal static extern void NativeUpdate(double timeMs);

      /// <summary>
      /// initialize defaults to false, and the callers here never pass it.
      /// </summary>
      [DllImport(DllName, EntryPoint = "nativeExecuteScript")]
      internal static extern bool NativeExecuteScript(string script, bool initialize = false);

      /// <summary>
      /// SizeParamIndex = 2 tells the marshaller that argsLength, the third parameter, holds the
      /// array length. The exported symbol is executeFunction, without the native prefix used by
      /// the other imports.
      /// </summary>
      [DllImport(DllName, EntryPoint = "executeFunction")]
      internal static extern bool NativeExecuteFunction(string funcName,
         [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)]
         IntPtr[] args, int argsLength);

      [DllImport(DllName, EntryPoint = "nativeLoadScript")]
      internal static extern bool NativeLoadScript(string path);

      [DllImport(DllName, EntryPoint = "onGameViewCreated")]
      internal static extern void OnGameViewCreated(int w, int h);

      [DllImport(DllName, EntryPoint = "onGameViewChanged")]
      internal static extern void OnGameViewChanged(int w, int h);

      [DllImport(DllName, EntryPoint = "nativeSetFps")]
      internal static extern void NativeSetFps(int fps);

      [DllImport(DllName, EntryPoint = "nativeOnResume")]
      internal static extern void NativeOnResume();

      [DllImport(DllName, EntryPoint = "nativeOnPause")]
      internal static extern void NativeOnPause();

      [DllImport(DllName, EntryPoint = "nativeTouchBegin")]
      internal static extern void NativeTouchBegin(float x, float y);

      [DllImport(DllName, EntryPoint = "nativeTouchEnd")]
      internal static extern void NativeTouchEnd(float x, float y);

      [DllImport(DllName, EntryPoint = "nativeTouchMove")]
      internal static extern void NativeTouchMove(float x, float y);

      #region NumberMapping

      /// <summary>
      /// Every number is taken as a double, so ints are widened on the way in. The check and read
      /// functions below take the argument as a long.
      /// </summary>
      [DllImport(DllName, EntryPoint = "numberToArgument")]
      internal static extern IntPtr NumberToArgument(double value);

      [DllImport(DllName, EntryPoint = "isArgumentNumber")]
      internal static extern bool IsArgumentNumber(long arg);

      [DllImport(DllName, EntryPoint = "argumentToNumber")]
      internal static extern double ArgumentToNumber(long arg);

      #endregion

      #region BooleanMapping

      [DllImport(DllName, EntryPoint = "boolToArgument")]
      internal static extern IntPtr BoolToArgument(bool value);

      [DllImport(DllName, EntryPoint = "isArgumentBool")]
      internal static extern bool IsArgumentBool(long arg);

      [DllImport(DllName, EntryPoint = "argumentToBool")]
      internal static extern bool ArgumentToBool(long arg);

      #endregion

      #region StringMapping

      [DllImport(DllName, EntryPoint = "stringToArgument")]
      internal static extern IntPtr StringToArgument(string value);

      [DllImport(DllName, EntryPoint = "isArgumentString")]
      internal static extern bool IsArgumentString(long arg);

      [DllImport(DllName, EntryPoint = "argumentToString")]
      internal static extern string ArgumentToString(long arg);

      #endregion

      #region CallbackMapping

      /// <summary>
      /// The delegate is marshalled as a function pointer. That pointer stays valid only while the
      /// managed delegate is kept alive.
      /// </summary>
      [DllImport(DllName, EntryPoint = "callbackToArgument")]
      internal static extern IntPtr CallbackToArgument(NativeEventHandler value);

      #endregion

      #endregion
   }
}
