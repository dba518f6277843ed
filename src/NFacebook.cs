/*
 * Logs the player in to Facebook with read permissions for public_profile and email, then reads
 * the user's id and name from the Graph API into NProfileManager before the caller's callback
 * runs. Awake keeps the first instance across scenes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

/// <summary>Facebook login for the level leaderboards: the player's id, name and avatar go to NProfileManager.</summary>
public class NFacebook : MonoBehaviour
{
    public static NFacebook Instance;

    void Awake()
    {
        Singleton<NFacebook>.Keep(ref Instance, this);
    }

    public void Login(Action onLoggedIn)
    {
        FB.LogInWithReadPermissions(new List<string> { "public_profile", "email" }, (ILoginResult login) =>
        {
            // A cancelled or failed login only shows a dialog, and onLoggedIn is not called.
            if (login.Cancelled || !string.IsNullOrEmpty(login.Error))
            {
                DialogSocial.instance.ShowDialog("Login cancelled!");
                return;
            }
            FB.API("/me?fields=id,name", HttpMethod.GET, (IGraphResult me) =>
            {
                NProfileManager.SetFacebookUser(me.ResultDictionary["id"].ToString(), me.ResultDictionary["name"].ToString());
                onLoggedIn();
            });
        });
    }
}
