using Android.Runtime;

namespace Com.Garralin.Mprofile.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileProfileDelegate']"
	[Register ("com/garralin/mprofile/interfaces/mProfileProfileDelegate", "", "Com.Garralin.Mprofile.Interfaces.IMProfileProfileDelegateInvoker")]
	public interface IMProfileProfileDelegate : IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileProfileDelegate']/method[@name='handleGetProfileResponse' and count(parameter)=3 and parameter[1][@type='com.garralin.mprofile.dao.mProfilePersonalInfo'] and parameter[2][@type='com.garralin.sdk.client.Client'] and parameter[3][@type='com.garralin.mprofile.mProfile']]"
		[Register ("handleGetProfileResponse", "(Lcom/garralin/mprofile/dao/mProfilePersonalInfo;Lcom/garralin/sdk/client/Client;Lcom/garralin/mprofile/mProfile;)V", "GetHandleGetProfileResponse_Lcom_garralin_mprofile_dao_mProfilePersonalInfo_Lcom_garralin_sdk_client_Client_Lcom_garralin_mprofile_mProfile_Handler:Com.Garralin.Mprofile.Interfaces.IMProfileProfileDelegateInvoker, MonoProfile")]
		void HandleGetProfileResponse (global::Com.Garralin.Mprofile.Dao.MProfilePersonalInfo p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Mprofile.MProfile p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileProfileDelegate']/method[@name='handleSaveProfileResponse' and count(parameter)=3 and parameter[1][@type='com.garralin.mprofile.dao.mProfilePersonalInfo'] and parameter[2][@type='com.garralin.sdk.client.Client'] and parameter[3][@type='com.garralin.mprofile.mProfile']]"
		[Register ("handleSaveProfileResponse", "(Lcom/garralin/mprofile/dao/mProfilePersonalInfo;Lcom/garralin/sdk/client/Client;Lcom/garralin/mprofile/mProfile;)V", "GetHandleSaveProfileResponse_Lcom_garralin_mprofile_dao_mProfilePersonalInfo_Lcom_garralin_sdk_client_Client_Lcom_garralin_mprofile_mProfile_Handler:Com.Garralin.Mprofile.Interfaces.IMProfileProfileDelegateInvoker, MonoProfile")]
		void HandleSaveProfileResponse (global::Com.Garralin.Mprofile.Dao.MProfilePersonalInfo p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Mprofile.MProfile p2);

	}
}
