/*
 * Shares a fixed invitation to Facebook, Twitter or LINE. Start must run first to fill the texts.
 */
using UnityEngine;

public class SocialShare : MonoBehaviour
{
    string txt, txtTwitter, uri;

    void Start()
    {
        txt = "Let's party with everyone! 【Balloon Blast】penalty now! www.partyapp.example/balloonblast";
        txtTwitter = "Let's party with everyone! 【Balloon Blast】penalty now! www.partyapp.example/balloonblast\n#BalloonBlast";
        uri = @"http://www.partyapp.example/balloonblast";
    }

    public void PostToFacebook()
    {
        SocialConnector.PostMessage(SocialConnector.ServiceType.Facebook, txt, uri);
    }

    public void PostToTwitter()
    {
        // Twitter gets its own text, which adds a hashtag line, and no separate link.
        SocialConnector.PostMessage(SocialConnector.ServiceType.Twitter, txtTwitter);
    }

    public void PostToLine()
    {
        // The shared text is appended directly to the LINE message scheme.
        Application.OpenURL("line://msg/text/" + txt);
    }

}
