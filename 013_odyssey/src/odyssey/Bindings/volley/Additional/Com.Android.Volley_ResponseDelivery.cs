/*
 * Declares how a request's outcome is handed back: an error path and two response paths, the
 * second also taking a Java Runnable. Both response methods share the Java name postResponse and
 * differ only in JNI signature, so each Register entry names its own connector method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley
{
	[Register ("com/android/volley/ResponseDelivery", "", "Volley.IResponseDeliveryInvoker")]
	public interface IResponseDelivery : IJavaObject, IDisposable, IJavaPeerable
	{
		[Register ("postError", "(Lcom/android/volley/Request;Lcom/android/volley/VolleyError;)V", "GetPostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_Handler:Volley.IResponseDeliveryInvoker, Android.Volley.Bindings")]
		void PostError (Request p0, VolleyError p1);

		[Register ("postResponse", "(Lcom/android/volley/Request;Lcom/android/volley/Response;)V", "GetPostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Handler:Volley.IResponseDeliveryInvoker, Android.Volley.Bindings")]
		void PostResponse (Request p0, Response p1);

		[Register ("postResponse", "(Lcom/android/volley/Request;Lcom/android/volley/Response;Ljava/lang/Runnable;)V", "GetPostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_Handler:Volley.IResponseDeliveryInvoker, Android.Volley.Bindings")]
		void PostResponse (Request p0, Response p1, Java.Lang.IRunnable p2);
	}
}
