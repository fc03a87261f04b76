using Android.Runtime;

namespace Com.Garralin.Mprofile.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileAddressDelegate']"
	[Register ("com/garralin/mprofile/interfaces/mProfileAddressDelegate", "", "Com.Garralin.Mprofile.Interfaces.IMProfileAddressDelegateInvoker")]
	public interface IMProfileAddressDelegate : IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileAddressDelegate']/method[@name='handleGetAddressResponse' and count(parameter)=3 and parameter[1][@type='com.garralin.mprofile.dao.mProfileAddressInfo[]'] and parameter[2][@type='com.garralin.sdk.client.Client'] and parameter[3][@type='com.garralin.mprofile.mProfile']]"
		[Register ("handleGetAddressResponse", "([Lcom/garralin/mprofile/dao/mProfileAddressInfo;Lcom/garralin/sdk/client/Client;Lcom/garralin/mprofile/mProfile;)V", "GetHandleGetAddressResponse_arrayLcom_garralin_mprofile_dao_mProfileAddressInfo_Lcom_garralin_sdk_client_Client_Lcom_garralin_mprofile_mProfile_Handler:Com.Garralin.Mprofile.Interfaces.IMProfileAddressDelegateInvoker, MonoProfile")]
		void HandleGetAddressResponse (Com.Garralin.Mprofile.Dao.MProfileAddressInfo[] p0, Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Mprofile.MProfile p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileAddressDelegate']/method[@name='handleSaveAddressResponse' and count(parameter)=3 and parameter[1][@type='com.garralin.mprofile.dao.mProfileAddressInfo'] and parameter[2][@type='com.garralin.sdk.client.Client'] and parameter[3][@type='com.garralin.mprofile.mProfile']]"
		[Register ("handleSaveAddressResponse", "(Lcom/garralin/mprofile/dao/mProfileAddressInfo;Lcom/garralin/sdk/client/Client;Lcom/garralin/mprofile/mProfile;)V", "GetHandleSaveAddressResponse_Lcom_garralin_mprofile_dao_mProfileAddressInfo_Lcom_garralin_sdk_client_Client_Lcom_garralin_mprofile_mProfile_Handler:Com.Garralin.Mprofile.Interfaces.IMProfileAddressDelegateInvoker, MonoProfile")]
		void HandleSaveAddressResponse (global::Com.Garralin.Mprofile.Dao.MProfileAddressInfo p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Mprofile.MProfile p2);

	}
}
