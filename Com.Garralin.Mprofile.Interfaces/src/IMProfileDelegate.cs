using System;
using Android.Runtime;

namespace Com.Garralin.Mprofile.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileDelegate']"
	[Register ("com/garralin/mprofile/interfaces/mProfileDelegate", "", "Com.Garralin.Mprofile.Interfaces.IMProfileDelegateInvoker")]
	public interface IMProfileDelegate : IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileDelegate']/method[@name='handleError' and count(parameter)=3 and parameter[1][@type='java.lang.Exception'] and parameter[2][@type='com.garralin.sdk.client.Client'] and parameter[3][@type='com.garralin.mprofile.mProfile']]"
		[Register ("handleError", "(Ljava/lang/Exception;Lcom/garralin/sdk/client/Client;Lcom/garralin/mprofile/mProfile;)Z", "GetHandleError_Ljava_lang_Exception_Lcom_garralin_sdk_client_Client_Lcom_garralin_mprofile_mProfile_Handler:Com.Garralin.Mprofile.Interfaces.IMProfileDelegateInvoker, MonoProfile")]
		bool HandleError (Java.Lang.Exception p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Mprofile.MProfile p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileDelegate']/method[@name='handleStatus' and count(parameter)=3 and parameter[1][@type='com.garralin.sdk.RecordMap[]'] and parameter[2][@type='com.garralin.sdk.client.Client'] and parameter[3][@type='com.garralin.mprofile.mProfile']]"
		[Register ("handleStatus", "([Lcom/garralin/sdk/RecordMap;Lcom/garralin/sdk/client/Client;Lcom/garralin/mprofile/mProfile;)V", "GetHandleStatus_arrayLcom_garralin_sdk_RecordMap_Lcom_garralin_sdk_client_Client_Lcom_garralin_mprofile_mProfile_Handler:Com.Garralin.Mprofile.Interfaces.IMProfileDelegateInvoker, MonoProfile")]
		void HandleStatus (global::Com.Garralin.Sdk.RecordMap[] p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Mprofile.MProfile p2);

	}
}
