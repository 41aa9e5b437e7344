// Stand-in for the SocialConnector plug-in, which shares through the phone's apps and is not here:
// it prints the service, the text and the address it would share.
using System;

public static class SocialConnector
{
    public enum ServiceType { Twitter, Facebook }

    public static void PostMessage(ServiceType service, string text, string url = null)
    {
        Console.WriteLine("Share on " + service + ": " + text + (url == null ? "" : " " + url));
    }
}
