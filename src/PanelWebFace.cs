using System.Collections;
using UnityEngine;

/// <summary>
/// Shows an image downloaded from a URL on the UITexture of its object. valueTarget, when given, is a
/// local image (a resource path) shown until the download arrives, and kept if it fails.
/// </summary>
public class PanelWebFace : MonoBehaviour
{
    private Coroutine m_Download;

    public void StartDownloadImage(string url, string valueTarget)
    {
        UITexture texture = GetComponent<UITexture>();
        if (!string.IsNullOrEmpty(valueTarget))
        {
            texture.mainTexture = AssetService.Get().LoadResource<Texture2D>(valueTarget);
        }
        if (m_Download != null)
        {
            StopCoroutine(m_Download);
            m_Download = null;
        }
        if (!string.IsNullOrEmpty(url))
        {
            m_Download = StartCoroutine(DownloadImage(url, texture));
        }
    }

    private IEnumerator DownloadImage(string url, UITexture texture)
    {
        using (WWW www = new WWW(url))
        {
            yield return www;
            if (www.error == null && www.texture != null)
            {
                texture.mainTexture = www.texture;
            }
            else
            {
                Debug.LogErrorFormat("web image download failure, url:{0} error:{1}", url, www.error);
            }
        }
        m_Download = null;
    }
}
