using System;
using System.Collections.Generic;
using Facebook.Unity;

namespace com.miralio.sdkminigame
{
public static class UtilFacebook
{
    /// <summary>
    /// The best score in a "/me/scores" result, whose data is a list of entries holding "score".
    /// An empty list gives 0 (nothing posted yet); a failed or unreadable result gives -1, which
    /// FacebookManager treats as not known.
    /// </summary>
    public static int ParseScores(IGraphResult result)
    {
        if (result == null || !String.IsNullOrEmpty(result.Error) || result.ResultDictionary == null)
        {
            return -1;
        }
        object data;
        if (!result.ResultDictionary.TryGetValue("data", out data))
        {
            return -1;
        }
        List<object> scores = data as List<object>;
        if (scores == null)
        {
            return -1;
        }
        int best = 0;
        foreach (object score in scores)
        {
            Dictionary<string, object> entry = score as Dictionary<string, object>;
            if (entry != null && entry.ContainsKey("score") && entry["score"] != null)
            {
                int value = Convert.ToInt32(entry["score"]);
                if (value > best)
                {
                    best = value;
                }
            }
        }
        return best;
    }

    /// <summary>
    /// The Graph path of a user's picture, e.g. "/123/picture?width=128&amp;height=128"; FB.API
    /// answers it with the picture in the result's Texture.
    /// </summary>
    public static string GetPictureURL(string facebookId, int width, int height)
    {
        return "/" + facebookId + "/picture?width=" + width + "&height=" + height;
    }
}
}
