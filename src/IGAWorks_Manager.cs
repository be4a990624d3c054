/*
 * Starts the Igaworks analytics and LiveOps services and publishes the component as instance. It
 * keeps the analytics session and notification option in step with the app going to the background
 * and coming back. Thin wrappers forward purchase, first-time and retention events. A successful
 * popup resource request shows the LiveOps popup in the "popupspace" slot.
 */
using UnityEngine;
using System.Collections;
using IgaworksUnityAOS;
using IgaworksUnityAOS.MiniJSON;

public class IGAWorks_Manager : MonoBehaviour {
    
    public static IGAWorks_Manager instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Waits one frame, then initializes the plugin before any user id, session or LiveOps call. It
    /// registers the device UUID as the user id and starts the first session. The foreground
    /// notification option (-2, 1) is applied last.
    /// </summary>
    IEnumerator Start () {
        yield return null;

        /// 프로그램 최초시작 시 아래의 함수를 호출하시면 광고매출 측정 플러그인이 초기화됨
        IgaworksUnityPluginAOS.InitPlugin();

        // LiveOps
        IgaworksUnityPluginAOS.Common.setUserId(Native_Brige.GetUUID());
        IgaworksUnityPluginAOS.LiveOps.initialize();
        IgaworksUnityPluginAOS.LiveOps.setNotificationIconStyle("noti_icon", "", "0xFFFFFFFF");
        IgaworksUnityPluginAOS.LiveOps.setStackingNotificationOption(true, false, "", "", "", "");
        IgaworksUnityPluginAOS.Common.startSession();
        IgaworksUnityPluginAOS.LiveOps.requestPopupResource();

        IgaworksUnityPluginAOS.OnRequestPopupResource = this.mOnRequestPopupResource;
        
        IGAWorks_Adbrix_FirstTime("login_complete");
        IGAWorks_Adbrix_Retention("start_application");

        IgaworksUnityPluginAOS.Common.setDeferredLinkListener();
        IgaworksUnityPluginAOS.OnReceiveDeferredLink = this.mOnReceiveDeferredLink;

        IgaworksUnityPluginAOS.LiveOps.setNotificationOption(-2, 1);
        // LiveOps End
    }
    
    public void OnApplicationQuit()
    {
        IgaworksUnityPluginAOS.LiveOps.setNotificationOption(1, 1);
    }
    
    /// <summary>
    /// Pausing ends the session and applies the (1, 1) option that quitting also uses. Resuming
    /// starts a new session, resumes LiveOps and restores the foreground option (-2, 1).
    /// </summary>
    void OnApplicationPause( bool pauseStatus ) {
        if ( pauseStatus == true ) {
            IgaworksUnityPluginAOS.Common.endSession();
            // LiveOps
            IgaworksUnityPluginAOS.LiveOps.setNotificationOption(1, 1);
        }
        else {
            IgaworksUnityPluginAOS.Common.startSession();
            // LiveOps
            IgaworksUnityPluginAOS.LiveOps.resume();
            IgaworksUnityPluginAOS.LiveOps.setNotificationOption(-2, 1);
        }
    }

    public void IGAWorks_Adbrix_FirstTime(string name)
    {
        IgaworksUnityPluginAOS.Adbrix.firstTimeExperience(name);
    }

    public void IGAWorks_Adbrix_Retention(string name)
    {
        IgaworksUnityPluginAOS.Adbrix.retention(name);
    }

    /// <summary>
    /// Always reports a quantity of 1 in Korean won under the "PurchaseLog" category; price is
    /// passed through unchanged.
    /// </summary>
    public void IGAWorks_Adbrix_Purchase(string orderID, string productID, string productName, double price)
    {
        IgaworksUnityPluginAOS.Adbrix.purchase(orderID, productID, productName, price, 1,
                                               IgaworksUnityPluginAOS.Adbrix.Currency.KR_KRW, "PurchaseLog");
    }

    public void SetNotificationIcon(bool val)
    {
        IgaworksUnityPluginAOS.LiveOps.enableService(val);
    }

    public void ShowPopup()
    {
        IgaworksUnityPluginAOS.LiveOps.showPopUp("popupspace");
    }

    // live ops ios
    public void HandleLiveOpsPopupGetPopupsResponded()
    {
        LiveOpsPluginIOS.LiveOpsPopupShowPopups("popupspace");
    }
    // end live ops ios

    public void mOnRequestPopupResource(bool isSuccess)
    {
        Debug.Log( "mOnRequestPopupResource :::::::::::: " + isSuccess );
        // Registered in Start as OnRequestPopupResource; the popup is shown only when the resource
        // request succeeded.
        if( isSuccess )
        {
            ShowPopup();
        }
    }

    void mOnReceiveDeferredLink( string deeplink )
    {
        Debug.Log( string.Format("mOnReceiveDeferredLink deeplink: {0}", deeplink) );
    }
}
