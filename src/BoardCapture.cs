/*
 * Shows a snapshot of the 3D board while it is not the local player's turn. On each turn change
 * that leaves turns remaining and is not the local player's turn, the 3D camera is rendered into a
 * render texture and copied into a new texture on a UI widget. The widget becomes visible only
 * once the start delay from the game-start event has passed. It is hidden on prepare, on end-wait
 * and at the start of every turn change. The manager's events are attached in Awake and detached
 * in OnDestroy.
 */
using UnityEngine;
using System.Collections;

public class BoardCapture : MonoBehaviour
{
    [SerializeField]
    public Camera _3DgameCamera;
    [SerializeField]
    public UIRoot _uiroot;
    public UITexture _uitextureScreenshot;
    /// <summary>
    /// Stays true while a capture waits for the start delay, so any capture requested during that
    /// wait is ignored.
    /// </summary>
    public bool isNowCapturing { get { return CaptureRoutine != null; } }

    private Coroutine CaptureRoutine;
    private WaitForEndOfFrame Wait;
    private RenderTexture RenderTextureInstance;
    private Rect ReadRect;
    private bool isStarted;

    void Awake()
    {
        Wait = new WaitForEndOfFrame();
        // The read area and render target are sized once here from the UI root's manual
        // resolution.
        ReadRect = new Rect(0, 0, _uiroot.manualWidth, _uiroot.manualHeight);
        RenderTextureInstance = new RenderTexture(_uiroot.manualWidth, _uiroot.manualHeight, 24);
        Jewel.Net.PVP_Manager.Instance.OnPrepareGame += Instance_OnPrepareGame;
        Jewel.Net.PVP_Manager.Instance.OnStartGame += Instance_OnStartGame;
        Jewel.Net.PVP_Manager.Instance.OnTurnCountChanged += Instance_OnTurnCountChanged;
        Jewel.Net.PVP_Manager.Instance.OnWaitingEndGame += Instance_OnWaitingEndGame;
    }

    void OnDestroy()
    {
        Jewel.Net.PVP_Manager.Instance.OnPrepareGame -= Instance_OnPrepareGame;
        Jewel.Net.PVP_Manager.Instance.OnStartGame -= Instance_OnStartGame;
        Jewel.Net.PVP_Manager.Instance.OnTurnCountChanged -= Instance_OnTurnCountChanged;
        Jewel.Net.PVP_Manager.Instance.OnWaitingEndGame -= Instance_OnWaitingEndGame;
    }

    private void Instance_OnPrepareGame()
    {
        isStarted = false;
        _uitextureScreenshot.cachedGameObject.SetActive(false);
    }

    private void Instance_OnStartGame(float time)
    {
        // Invoke looks the method up by name, so renaming WaitingEnd silently breaks this delay.
        Invoke("WaitingEnd", time);
    }

    private void Instance_OnWaitingEndGame(bool obj)
    {
        _uitextureScreenshot.gameObject.SetActive(false);
    }

    private void WaitingEnd()
    {
        isStarted = true;
    }

    private void Instance_OnTurnCountChanged(int leftTurnCount)
    {
        _uitextureScreenshot.gameObject.SetActive(false);
        if (Jewel.Net.PVP_Manager.Instance.isMyTurn || leftTurnCount <= 0)
            return;

        CaptureScreen();
    }

    public void CaptureScreen()
    {
        if (isNowCapturing)
            return;

        CaptureRoutine = StartCoroutine(RenderToTexture());
    }

    IEnumerator RenderToTexture()
    {
        // Rendering and ReadPixels run after the frame has finished drawing.
        yield return Wait;
        int targetWidth = _uitextureScreenshot.width;
        int targetHeight = _uitextureScreenshot.height;
        
        var texture = new Texture2D(targetWidth, targetHeight, TextureFormat.ARGB32, false);
        _3DgameCamera.targetTexture = RenderTextureInstance;
        _3DgameCamera.Render();
        RenderTexture.active = RenderTextureInstance;
        texture.ReadPixels(ReadRect, 0, 0);
        texture.Apply();
        // The previous capture is no longer shown, so its texture is destroyed.
        Destroy(_uitextureScreenshot.mainTexture);
        _uitextureScreenshot.mainTexture = texture;

        // Resetting both sends later camera renders back to the screen.
        RenderTexture.active = null;
        _3DgameCamera.targetTexture = null;
        yield return new WaitUntil(()=>isStarted);
        _uitextureScreenshot.gameObject.SetActive(true);
        CaptureRoutine = null;
    }
}
