/*
 * Wraps the Facebook Unity SDK to share a store link and make Graph API calls. Awake initializes
 * the SDK. Share logs in first when needed and hands over to shareToFB, whose result callback
 * reports successful shares as an analytics event. GetMe and GetFriends send GET requests whose
 * callbacks only log how each request ended.
 */
using UnityEngine;
using Facebook.MiniJSON;
using System;
using System.Collections.Generic;
using anysdk;
using LitJson;
namespace Facebook.Unity.Example
{
    public class FaceBookSDK : MonoBehaviour
    {
        string shareLink = "https://play.google.com/store/apps/details?id=cn.com.dorbefen.tadpole";
        string shareImage = "https://lh3.googleusercontent.com/UjQCE9mjiyC9jGoHyU2v8uND0Ap6vdMahnheIISfGoJ0HHsUxaFPJVnAYc0AMDBoGbk=h150-rw";
        private void Awake()
        {
            // Init is given no callbacks, so this class never observes when initialization
            // completes.
            FB.Init(null, null, null);
        }

        public void Share()
        {
            try
            {
                if (!FB.IsLoggedIn)
                {
                    var perms = new List<string>() { "user_friends" };
                    // shareToFB also serves as the login callback. It receives the login result
                    // but ignores it and checks FB.IsLoggedIn itself.
                    FB.LogInWithReadPermissions(perms, shareToFB);
                }
                else
                {
                    shareToFB(null);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }
        void shareToFB(IResult result = null)
        {
            // A declined or cancelled login also reaches this point, and then nothing is shared.
            if (FB.IsLoggedIn)
            {
                FB.ShareLink(new Uri("https://play.google.com/store/apps/details?id=cn.com.dorbefen.PetsJump.google"), string.Empty, string.Empty, new Uri(shareImage), ShareHandleResults);
            }
        }

        private void ShareHandleResults(IResult result)
        {
            // A share is counted only when it has no error and was not cancelled. The event
            // carries a single fixed key and value.
            if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict.Add("FacebookShare", "FacebookShare");
                TalkingDataGA.OnEvent("FacebookShare", dict);
            }
        }
        public void GetMe()
        {
            FB.API("/me", HttpMethod.GET, this.HandleResult);
        }

        public void GetMePhoto()
        {
            FB.API("/me/picture", HttpMethod.GET, this.HandleResultPicture);
        }

        protected void HandleResult(IResult result)
        {
            // The checks run in a fixed order: null, then error, then cancellation, then a
            // non-empty body, and otherwise an empty response. An error therefore wins even when a
            // body is also present.
            if (result == null)
            {
                Debug.Log("Null Response\n");
                return;
            }

            // Some platforms return the empty string instead of null.
            if (!string.IsNullOrEmpty(result.Error))
            {
                Debug.Log("Error - Check log for details");
            }
            else if (result.Cancelled)
            {
                Debug.Log("Cancelled - Check log for details");
            }
            else if (!string.IsNullOrEmpty(result.RawResult))
            {
                Debug.Log("Success - Check log for details");
            }
            else
            {
                Debug.Log("Empty Response\n");
            }
        }
        protected void HandleResultPicture(IResult result)
        {
        }

        public void GetFriends()
        {
            FB.API("/me/friends", HttpMethod.GET, this.HandleResults);
        }

        protected void HandleResults(IResult result)
        {
            if (result == null)
            {
                Debug.Log("Null Response\n");
                return;
            }

            // Some platforms return the empty string instead of null.
            if (!string.IsNullOrEmpty(result.Error))
            {
                Debug.Log("Error - Check log for details");
            }
            else if (result.Cancelled)
            {
                Debug.Log("Cancelled - Check log for details");
            }
            else if (!string.IsNullOrEmpty(result.RawResult))
            {
                Debug.Log("Success - Check log for details");

                // On success the raw body is parsed with LitJson, and malformed JSON makes
                // ToObject throw.
                JsonData datalist = JsonMapper.ToObject(result.RawResult);
            }
            else
            {
                Debug.Log("Empty Response\n");
            }
        }

    }
}
