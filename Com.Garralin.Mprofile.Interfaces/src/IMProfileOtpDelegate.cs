using Android.Runtime;

namespace Com.Garralin.Mprofile.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileOtpDelegate']"
	[Register ("com/garralin/mprofile/interfaces/mProfileOtpDelegate", "", "Com.Garralin.Mprofile.Interfaces.IMProfileOtpDelegateInvoker")]
	public interface IMProfileOtpDelegate : IJavaObject
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.mprofile.interfaces']/interface[@name='mProfileOtpDelegate']/method[@name='handleOtpResponse' and count(parameter)=3 and parameter[1][@type='com.garralin.sdk.RecordMap'] and parameter[2][@type='com.garralin.sdk.client.Client'] and parameter[3][@type='com.garralin.mprofile.mProfile']]"
		[Register ("handleOtpResponse", "(Lcom/garralin/sdk/RecordMap;Lcom/garralin/sdk/client/Client;Lcom/garralin/mprofile/mProfile;)V", "GetHandleOtpResponse_Lcom_garralin_sdk_RecordMap_Lcom_garralin_sdk_client_Client_Lcom_garralin_mprofile_mProfile_Handler:Com.Garralin.Mprofile.Interfaces.IMProfileOtpDelegateInvoker, MonoProfile")]
		void HandleOtpResponse (global::Com.Garralin.Sdk.RecordMap p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Mprofile.MProfile p2);

	}
}
