using Android.Runtime;

namespace Com.Garralin.Mprofile.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileLoginDelegate']"
	[Register ("com/garralin/mprofile/interfaces/mProfileLoginDelegate", "", "Com.Garralin.Mprofile.Interfaces.IMProfileLoginDelegateInvoker")]
	public interface IMProfileLoginDelegate : IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileLoginDelegate']/method[@name='handleForgotPasswordResponse' and count(parameter)=3 and parameter[1][@type='com.garralin.sdk.RecordMap'] and parameter[2][@type='com.garralin.sdk.client.Client'] and parameter[3][@type='com.garralin.mprofile.mProfile']]"
		[Register ("handleForgotPasswordResponse", "(Lcom/garralin/sdk/RecordMap;Lcom/garralin/sdk/client/Client;Lcom/garralin/mprofile/mProfile;)V", "GetHandleForgotPasswordResponse_Lcom_garralin_sdk_RecordMap_Lcom_garralin_sdk_client_Client_Lcom_garralin_mprofile_mProfile_Handler:Com.Garralin.Mprofile.Interfaces.IMProfileLoginDelegateInvoker, MonoProfile")]
		void HandleForgotPasswordResponse (global::Com.Garralin.Sdk.RecordMap p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Mprofile.MProfile p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileLoginDelegate']/method[@name='handleLoginResponse' and count(parameter)=3 and parameter[1][@type='com.garralin.mprofile.dao.mProfilePersonalInfo'] and parameter[2][@type='com.garralin.sdk.client.Client'] and parameter[3][@type='com.garralin.mprofile.mProfile']]"
		[Register ("handleLoginResponse", "(Lcom/garralin/mprofile/dao/mProfilePersonalInfo;Lcom/garralin/sdk/client/Client;Lcom/garralin/mprofile/mProfile;)V", "GetHandleLoginResponse_Lcom_garralin_mprofile_dao_mProfilePersonalInfo_Lcom_garralin_sdk_client_Client_Lcom_garralin_mprofile_mProfile_Handler:Com.Garralin.Mprofile.Interfaces.IMProfileLoginDelegateInvoker, MonoProfile")]
		void HandleLoginResponse (global::Com.Garralin.Mprofile.Dao.MProfilePersonalInfo p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Mprofile.MProfile p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileLoginDelegate']/method[@name='handleResetPasswordResponse' and count(parameter)=3 and parameter[1][@type='com.garralin.sdk.RecordMap'] and parameter[2][@type='com.garralin.sdk.client.Client'] and parameter[3][@type='com.garralin.mprofile.mProfile']]"
		[Register ("handleResetPasswordResponse", "(Lcom/garralin/sdk/RecordMap;Lcom/garralin/sdk/client/Client;Lcom/garralin/mprofile/mProfile;)V", "GetHandleResetPasswordResponse_Lcom_garralin_sdk_RecordMap_Lcom_garralin_sdk_client_Client_Lcom_garralin_mprofile_mProfile_Handler:Com.Garralin.Mprofile.Interfaces.IMProfileLoginDelegateInvoker, MonoProfile")]
		void HandleResetPasswordResponse (global::Com.Garralin.Sdk.RecordMap p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Mprofile.MProfile p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileLoginDelegate']/method[@name='handleVerifyResponse' and count(parameter)=3 and parameter[1][@type='com.garralin.sdk.RecordMap'] and parameter[2][@type='com.garralin.sdk.client.Client'] and parameter[3][@type='com.garralin.mprofile.mProfile']]"
		[Register ("handleVerifyResponse", "(Lcom/garralin/sdk/RecordMap;Lcom/garralin/sdk/client/Client;Lcom/garralin/mprofile/mProfile;)V", "GetHandleVerifyResponse_Lcom_garralin_sdk_RecordMap_Lcom_garralin_sdk_client_Client_Lcom_garralin_mprofile_mProfile_Handler:Com.Garralin.Mprofile.Interfaces.IMProfileLoginDelegateInvoker, MonoProfile")]
		void HandleVerifyResponse (global::Com.Garralin.Sdk.RecordMap p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Mprofile.MProfile p2);

	}
}
