/*
 * Turns managed values into native argument handles for SharedSdkWrapper.NativeExecuteFunction,
 * choosing the conversion by the runtime type of each value.
 */
using System;
using Monosyne;
using Slots.Common;
using TelmeRia.Shared.SharedSlot.Sdk;

namespace ZALVETIA.Android.ShareableSlots
{
   public static class NativeSdkUtils
   {
      public static IntPtr ObjectToNativeArg(object value)
      {
         // An int and a double both go through the same numeric entry point, so an int such as 5
         // arrives as 5.0. Any other type, including float, long and a null string, falls to the
         // default case and throws.
         switch (value)
         {
            case int intValue:
               return SharedSdkWrapper.NumberToArgument(intValue);
            case double doubleValue:
               return SharedSdkWrapper.NumberToArgument(doubleValue);
            case bool boolValue:
               return SharedSdkWrapper.BoolToArgument(boolValue);
            case string stringValue:
               return SharedSdkWrapper.StringToArgument(stringValue);
            case SharedSlotEventHandler eventHandlerValue:
               return SharedSdkWrapper.CallbackToArgument(SharedSlotSdkCommunicator.EventHandler);
            default:
               throw new NotSupportedException("Argument type is not supported.");
         }
      }
   }
}
