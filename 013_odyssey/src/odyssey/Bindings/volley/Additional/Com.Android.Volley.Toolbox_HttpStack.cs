/*
 * Declares the managed face of a Java HTTP stack with one call that sends a request plus a
 * string-to-string map and returns an Apache HTTP response; the Obsolete attribute makes every use
 * raise a compiler warning.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Org.Apache.Http;
using Java.Interop;
using Java.Lang;
using Java.Net;

namespace Volley.Toolbox
{
	[Obsolete ("This class is obsoleted in this android platform")]
	[Register ("com/android/volley/toolbox/HttpStack", "", "Volley.Toolbox.IHttpStackInvoker")]
	public interface IHttpStack : IJavaObject, IDisposable, IJavaPeerable
	{
		[Register ("performRequest", "(Lcom/android/volley/Request;Ljava/util/Map;)Lorg/apache/http/HttpResponse;", "GetPerformRequest_Lcom_android_volley_Request_Ljava_util_Map_Handler:Volley.Toolbox.IHttpStackInvoker, Android.Volley.Bindings")]
		IHttpResponse PerformRequest (Request p0, IDictionary<string, string> p1);
	}
}
