using System;
using System.Collections.Generic;

using ADP = Android.Runtime;
using JNI = Android.Runtime.JNINativeWrapper;

namespace Com.Telrania.Pras.Sdk {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.telrania.pras.sdk']/interface[@name='IPrasSDK']"
	[global::Android.Runtime.Register ("com/telrania/pras/sdk/IPrasSDK", "", "Com.Telrania.Pras.Sdk.IPrasSDKInvoker")]
	public interface IPrasSDK : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/interface[@name='IPrasSDK']/method[@name='checkAppUpdate' and count(parameter)=1 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[global::Android.Runtime.Register ("checkAppUpdate", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "GetCheckAppUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler:Com.Telrania.Pras.Sdk.IPrasSDKInvoker, Android.PrasSDK.Bindings")]
		void CheckAppUpdate (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/interface[@name='IPrasSDK']/method[@name='consumePurchase' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[global::Android.Runtime.Register ("consumePurchase", "(Ljava/lang/String;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "GetConsumePurchase_Ljava_lang_String_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler:Com.Telrania.Pras.Sdk.IPrasSDKInvoker, Android.PrasSDK.Bindings")]
		void ConsumePurchase (string p0, global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/interface[@name='IPrasSDK']/method[@name='getApprovedUnacknowledgedTransactions' and count(parameter)=1 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[global::Android.Runtime.Register ("getApprovedUnacknowledgedTransactions", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "GetGetApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler:Com.Telrania.Pras.Sdk.IPrasSDKInvoker, Android.PrasSDK.Bindings")]
		void GetApprovedUnacknowledgedTransactions (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/interface[@name='IPrasSDK']/method[@name='getApprovedUnacknowledgedTransactions' and count(parameter)=2 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getApprovedUnacknowledgedTransactions", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Ljava/lang/String;)V", "GetGetApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_Handler:Com.Telrania.Pras.Sdk.IPrasSDKInvoker, Android.PrasSDK.Bindings")]
		void GetApprovedUnacknowledgedTransactions (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0, string p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/interface[@name='IPrasSDK']/method[@name='getProductDetails' and count(parameter)=2 and parameter[1][@type='java.util.ArrayList&lt;java.lang.String&gt;'] and parameter[2][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[global::Android.Runtime.Register ("getProductDetails", "(Ljava/util/ArrayList;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "GetGetProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler:Com.Telrania.Pras.Sdk.IPrasSDKInvoker, Android.PrasSDK.Bindings")]
		void GetProductDetails (global::System.Collections.Generic.IList<string> p0, global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/interface[@name='IPrasSDK']/method[@name='getProductDetails' and count(parameter)=3 and parameter[1][@type='java.util.ArrayList&lt;java.lang.String&gt;'] and parameter[2][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getProductDetails", "(Ljava/util/ArrayList;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Ljava/lang/String;)V", "GetGetProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_Handler:Com.Telrania.Pras.Sdk.IPrasSDKInvoker, Android.PrasSDK.Bindings")]
		void GetProductDetails (global::System.Collections.Generic.IList<string> p0, global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p1, string p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/interface[@name='IPrasSDK']/method[@name='openPaymentSettings' and count(parameter)=1 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[global::Android.Runtime.Register ("openPaymentSettings", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "GetOpenPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler:Com.Telrania.Pras.Sdk.IPrasSDKInvoker, Android.PrasSDK.Bindings")]
		void OpenPaymentSettings (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/interface[@name='IPrasSDK']/method[@name='openPaymentSettings' and count(parameter)=2 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("openPaymentSettings", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Ljava/lang/String;)V", "GetOpenPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_Handler:Com.Telrania.Pras.Sdk.IPrasSDKInvoker, Android.PrasSDK.Bindings")]
		void OpenPaymentSettings (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0, string p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/interface[@name='IPrasSDK']/method[@name='performUpdate' and count(parameter)=1 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[global::Android.Runtime.Register ("performUpdate", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "GetPerformUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler:Com.Telrania.Pras.Sdk.IPrasSDKInvoker, Android.PrasSDK.Bindings")]
		void PerformUpdate (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/interface[@name='IPrasSDK']/method[@name='performUpdate' and count(parameter)=2 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("performUpdate", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Z)V", "GetPerformUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ZHandler:Com.Telrania.Pras.Sdk.IPrasSDKInvoker, Android.PrasSDK.Bindings")]
		void PerformUpdate (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0, bool p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/interface[@name='IPrasSDK']/method[@name='preloadUpdate' and count(parameter)=1 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[global::Android.Runtime.Register ("preloadUpdate", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "GetPreloadUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler:Com.Telrania.Pras.Sdk.IPrasSDKInvoker, Android.PrasSDK.Bindings")]
		void PreloadUpdate (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/interface[@name='IPrasSDK']/method[@name='startPurchase' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.os.Bundle'] and parameter[4][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[global::Android.Runtime.Register ("startPurchase", "(Ljava/lang/String;Ljava/lang/String;Landroid/os/Bundle;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "GetStartPurchase_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler:Com.Telrania.Pras.Sdk.IPrasSDKInvoker, Android.PrasSDK.Bindings")]
		void StartPurchase (string p0, string p1, global::Android.OS.Bundle p2, global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p3);

	}
}
