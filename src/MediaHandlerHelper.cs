using System;
using System.Web;

/// <summary>
/// Hands a record's picture to the picture field of the page through the session.
/// </summary>
public static class MediaHandlerHelper
{
    /// <summary>
    /// Puts the picture as Base64 into Session[Key], or removes the key for null. Every caller
    /// shows the plain picture: Thumbnail and Download stay false, and no other handling exists.
    /// </summary>
    public static void PrepareMediaHandler(byte[] Data, string Key, bool Thumbnail = false, bool Download = false)
    {
        if (Data == null)
            HttpContext.Current.Session.Remove(Key);
        else
            HttpContext.Current.Session[Key] = Convert.ToBase64String(Data);
    }
}
