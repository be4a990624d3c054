using System;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;
using Facebook.Unity;
using UnityEngine;

public class FaceBook_Manager : MonoBehaviour
{
    public static FaceBook_Manager Instance;

    /// <summary>
    /// False until initialization finishes, so it is safe to check before FB.Init completes.
    /// </summary>
    public static bool IsLoggedIn { get { return FB.IsInitialized && FB.IsLoggedIn; } }

    void Awake()
    {
        Instance = this;
    }

    IEnumerator Start()
    {
        // Waits one frame before initializing.
        yield return null;

        if (!FB.IsInitialized)
        {
            // FB.Init() 은 Facebook 을 초기화 하는 과정중에 비동기로 이루어진다. 앱의 Entry 포인트가 정의된,
            // 첫번째로 로드가 되는 씬에서 FB.Init() 을 호출하도록 하는것이 중요하다.
            // FB.Init() has to be called in the first loaded scene of your app, because this is the entry
            // point of your game. It takes a while for the async process of initialization to complete.
            FB.Init(this.InitCallback, this.OnHideUnity);
        }
        else
        {
            // 이미 FB.Init() 이 호출이 되었다면, FB.ActivateApp() 을 통해 앱의 활성화와 페이스북 Analytics(https://developers.facebook.com/docs/analytics)
            // 를 사용중이라면 페이스북 Analytics 로의 이벤트 전송이 보장된다.
            // Note: If FB.Init() has already been called, you don't have to wait until
            // InitCallback() to call FB methods. You need to call  FB.ActivateApp() to ensure proper logging of
            // activation  (https://developers.facebook.com/docs/ios/app-events) and app install
            // (https://developers.facebook.com/docs/android/app-events). These two advertising events power many
            // Facebook products. If you use Facebook Analytics (in the Unity editor: Window->Facebook->Edit
            // Settings, then click "Log in with Analytics"), you'll also get basic analytics on your game usage.
            FB.ActivateApp();
            // After a fresh FB.Init, InitCallback fetches it instead.
            FB.Mobile.FetchDeferredAppLinkData(DeepLinkCallback);
        }
    }

    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
            FB.Mobile.FetchDeferredAppLinkData(DeepLinkCallback);
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }
    public void FBLogin(Action<bool, string> onComplete)
    {
        // FB.LogInWithReadPermissions() 함수에 전송할 Permission 리스트를 작성한다.
        // 요거는 : public_profile, email, user_friends
        var perms = new List<string>() { "public_profile", "email", "user_friends" };
       

        // public_profile = 기본 페이스북 프로필 사진, 이름 , 성별정도 약간의 정보를 찝어갈 수 있다.
        // email = 이메일
        // user_friends = 페이스북 친구들 목록

        // FB 서비스에 로그인 시도
        FB.LogInWithReadPermissions(perms, result =>
        {
            this.AuthCallback(result);
            // Success requires both no error and no cancel; a cancel passes a null or empty error
            // string.
            bool success = string.IsNullOrEmpty(result.Error) && !result.Cancelled;
            if (onComplete != null)
            {
                onComplete.Invoke(success, result.Error);
            }
        });
    }

    public void FBLogin()
    {

        // FB.LogInWithReadPermissions() 함수에 전송할 Permission 리스트를 작성한다.
        // 요거는 : public_profile, email, user_friends
        var perms = new List<string>() { "public_profile", "email", "user_friends" };

		// public_profile = 기본 페이스북 프로필 사진, 이름 , 성별정도 약간의 정보를 찝어갈 수 있다.
		// email = 이메일
		// user_friends = 페이스북 친구들 목록

        // FB 서비스에 로그인 시도
        FB.LogInWithReadPermissions(perms, this.AuthCallback);
    }

    //로그인 후에 콜백 정의
    private void AuthCallback(ILoginResult result)
    {
        // Any case where no one ends up logged in is logged as a cancel, including errors.
        if (FB.IsLoggedIn)
        {
            AccessToken t = AccessToken.CurrentAccessToken; //페이스북으로 부터 Access Token을 획득하고 유저 ID, 퍼미션 그리고 기타 중요한 정보를 담아온다.

            Debug.Log(t.UserId);

            foreach(string perm in t.Permissions){
            Debug.Log(perm);
            }
        }else{
        	Debug.Log("User cancelled login"); // 로그인 취소
        }
    }

    public void FBLogout()
    {
        if (IsLoggedIn) // 페이스북에 로그인 되어있다면
        {
            FB.LogOut(); //페이스북 로그아웃
        }
    }

    void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            // pause the game - we will need to hide
            Time.timeScale = 0;
        }
        else
        {
            // start the game back up - we're getting focus again
            Time.timeScale = 1;
        }
    }

    public void ShareLink()
    {
        FB.ShareLink(
        new Uri("https://business.facebook.com/ExamplePuzzlePage/"),
        "Jewel's Time  : Endless Puzzle",
        "★ Unlimited Puzzle Game",
        null,
        ShareCallback);
    }

    private void ShareCallback(IShareResult result)
    {
        // The checks are in order, so an error or cancel never reaches the reward branch.
        if (result.Cancelled || !string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("ShareLink Error: " + result.Error);
        }
        else
        {
            if (!string.IsNullOrEmpty(result.PostId))
            {
                // Print post identifier of the shared content
                Debug.Log(result.PostId);
            }
            Debug.Log("ShareLink success!");
            // The 1000 gold bonus goes out when sharing succeeds, with or without a post ID. It is
            // saved right away, and both gold labels are refreshed, so WorldMapUI.instance must
            // exist.
            GameManager.Instance.m_GameData.MyGold += 1000;
            SecurityPlayerPrefs.SetInt("MyGold", GameManager.Instance.m_GameData.MyGold);
            WorldMapUI.instance.MyGold_Stage.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");
            WorldMapUI.instance.MyGold_PVP.text = GameManager.Instance.m_GameData.MyGold.ToString("N0");
        }
    }


    private void DeepLinkCallback(IAppLinkResult result)
    {
        if (!String.IsNullOrEmpty(result.Url))
        {
            Debug.Log(result.Url);
        }
    }



}
