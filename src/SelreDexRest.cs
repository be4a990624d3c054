using System;
using System.Collections;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Client of the game's REST server: post sends a JSON request and OnDaeriResponse hands the
/// reply back on the main loop, tagged with the caller's request id.
/// </summary>
public class SelreDexRest : MonoBehaviour
{
    static SelreDexRest instance;

    static readonly HttpClient Client = new HttpClient();

    /// <summary>
    /// Base address of the server; the API name is appended to it.
    /// </summary>
    static string ServerUrl
    {
        get
        {
            string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            return string.IsNullOrEmpty(url) ? "http://127.0.0.1:8080/" : url;
        }
    }

    /// <summary>
    /// Reply passed on when the request fails (no connection, or an error status). Each reply type
    /// reads it as a failure: the backup and restore replies as success false, the mail list as
    /// no mail, the coupon reply as a detail code of none of its cases.
    /// </summary>
    const string FailedReply = "{\"success\":false,\"detail\":-1,\"result\":[]}";

    public event Action<int, string> OnDaeriResponse;

    /// <summary>
    /// The client in the scene, or a new one on its own object when the scene has none.
    /// </summary>
    public static SelreDexRest Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(SelreDexRest)) as SelreDexRest;
                if (instance == null)
                {
                    instance = new GameObject(typeof(SelreDexRest).Name).AddComponent<SelreDexRest>();
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// POSTs json to the server's api and later raises OnDaeriResponse(id, reply).
    /// </summary>
    public void post(int id, string api, string json)
    {
        StartCoroutine(WaitReply(id, Send(ServerUrl + api, json)));
    }

    /// <summary>
    /// The reply is taken on the next frame, waiting for it there if it is still on its way, so it
    /// always arrives one frame after the request whatever the network time.
    /// </summary>
    IEnumerator WaitReply(int id, Task<string> reply)
    {
        yield return null;

        string body = reply.Result;
        if (body == null)
        {
            Debug.LogWarning("SelreDexRest: request " + id + " failed");
            body = FailedReply;
        }

        if (OnDaeriResponse != null)
        {
            OnDaeriResponse(id, body);
        }
    }

    /// <summary>
    /// Runs off the main loop, so it touches no game object; null means the request failed.
    /// </summary>
    static async Task<string> Send(string url, string json)
    {
        try
        {
            using (StringContent content = new StringContent(json, Encoding.UTF8, "application/json"))
            using (HttpResponseMessage response = await Client.PostAsync(url, content).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }
        catch (HttpRequestException)
        {
            return null;
        }
        catch (TaskCanceledException)
        {
            return null;
        }
    }
}
