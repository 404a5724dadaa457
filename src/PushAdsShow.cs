/*
 * Shows a cross-promotion popup. On start it takes its Image, picks the horizontal or full image
 * URL from PushAdsManager.InstancePush, downloads that image into a sprite, hides the ad banner
 * and logs a show event to Firebase Analytics. Closing the popup, or following its link,
 * deactivates it and brings the banner back.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using UnityEngine.UI;
using UnityEngine;
using PIPE_PACKAGE;
using UnityEngine.Networking;
using Firebase.Analytics;

public class PushAdsShow : MonoBehaviour
{
    Image pushImage;
    public GameObject loading;
    // Use this for initialization
    void Start()
    {
        if (pushImage == null)
        {
            pushImage = this.gameObject.GetComponent<Image>();
        }
        string url = string.Empty;
        // isHorizontal decides which of the two images the popup loads.
        if (PushAdsManager.InstancePush.isHorizontal)
        {
            url = PushAdsManager.InstancePush.gamePush.avatarhori;
        }
        else
        {
            url = PushAdsManager.InstancePush.gamePush.avatarfull;
        }
        setPicture(url);
        if (this.gameObject.activeSelf)
        {
            AdsManager.InstanceAdmod.hideBanner();
        }
        FirebaseAnalytics.LogEvent("PUSH MORE GAME", "SHOW",1);
    }

    public void closePush()
    {
        this.gameObject.SetActive(false);
        AdsManager.InstanceAdmod.showBanner();
    }

    public void ClickDownload()
    {
        // Links of 10 characters or fewer are ignored, and the popup stays open.
        if (PushAdsManager.InstancePush.gamePush.link != null && PushAdsManager.InstancePush.gamePush.link.Length > 10)
        {
            FirebaseAnalytics.LogEvent("PUSH MORE GAME", "CLICK",1);
            Application.OpenURL(PushAdsManager.InstancePush.gamePush.link);
            this.gameObject.SetActive(false);
            AdsManager.InstanceAdmod.showBanner();
        }
    }

    public void setPicture(string url)
    {
        Debug.Log("Loading from outside");
        loading.SetActive(true);
        if (url != null)
        {
            // A null URL, or one of 10 characters or fewer, hides the popup instead of starting a
            // download.
            if (url.Length > 10)
            {
                StartCoroutine(downloadImg(url));
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    IEnumerator downloadImg(string url)
    {
        Debug.Log("URL : " + url);
        // LoadImageIntoTexture replaces the 1x1 texture with the downloaded image at its own size;
        // the sprite then covers the whole texture with a centred pivot.
        Texture2D texture = new Texture2D(1, 1);
        using WWW www = new WWW(url);
        yield return www;
        www.LoadImageIntoTexture(texture);
        Sprite image = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        pushImage.sprite = image;
        loading.SetActive(false);
    }

    string RemoveCharAll(string input, char target)
    {
        // Copies every character except target, e.g. "a-b-c" with '-' gives "abc".
        var sb = new StringBuilder(input.Length);
        for (var i = 0; i < input.Length; i++)
        {
            if (!input[i].Equals(target))
            {
                sb.Append(input[i]);
            }
        }
        return sb.ToString();
    }
}
