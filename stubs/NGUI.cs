// Stand-in for the NGUI toolkit, which is not here: only the members the game and the example call.
// The art is missing, so sprites are names only and nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public float alpha = 1f;
    // The names of the sprites in this sprite's atlas.
    public List<string> atlas = new List<string>();
}

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
}

// Plays the atlas sprites whose names start with namePrefix, once, at framesPerSecond; with 0
// frames a second, or a single frame, it holds and keeps playing.
public class UISpriteAnimation : MonoBehaviour
{
    public string namePrefix = string.Empty;
    public int framesPerSecond = 30;
    List<string> frames = new List<string>();
    int index;
    float delta;
    bool active = true;

    public bool isPlaying => active;

    public void RebuildSpriteList()
    {
        frames = GetComponent<UISprite>().atlas.Where(n => n.StartsWith(namePrefix)).OrderBy(n => n).ToList();
    }

    public void Reset()
    {
        active = true;
        index = 0;
        delta = 0;
        Show();
    }

    void Update()
    {
        if (!active || frames.Count < 2 || framesPerSecond <= 0) return;
        delta += Time.deltaTime;
        if (delta < 1f / framesPerSecond) return;
        delta -= 1f / framesPerSecond;
        if (++index >= frames.Count)
        {
            index = 0;
            active = false;
        }
        Show();
    }

    void Show()
    {
        if (index < frames.Count) GetComponent<UISprite>().spriteName = frames[index];
    }
}

// There is no sound to play: it counts the times it was played.
public class UIPlaySound : MonoBehaviour
{
    public int timesPlayed;
    public void Play() { timesPlayed++; }
}

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
    // Nothing is drawn, so there is nothing to rebuild.
    public void Refresh() { }
}

public class UIScrollView : MonoBehaviour
{
    Vector3 startPosition;
    public UIPanel panel => GetComponent<UIPanel>();
    void Awake() { startPosition = transform.localPosition; }

    // Back to where the view started.
    public void ResetPosition()
    {
        transform.localPosition = startPosition;
        panel.clipOffset = new Vector2(-startPosition.x, -startPosition.y);
    }
}

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;
    public EventDelegate(Callback call) { callback = call; }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate del in list.ToList()) del.callback();
    }
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
    public static bool GetActive(GameObject go) => go != null && go.activeInHierarchy;
}
