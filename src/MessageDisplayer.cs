/*
 * Kill feed built from networked RPCs. Each receiving client writes the line in its own language,
 * and PushMessage wraps it in size and optional colour tags. The newest five lines are shown.
 * Update drops the oldest once its six seconds are up, and each change rewrites MessageText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Kill feed: the RPCs build one rich-text line each, and the last few lines show in MessageText,
/// each dropping after LineTime seconds.
/// </summary>
public class MessageDisplayer : Photon.MonoBehaviour
{
    public Text MessageText;
    public bool deadoralive;

    private const int MaxLines = 5;
    private const float LineTime = 6f;

    /// <summary>
    /// lines and lineEnds are kept in step by index. Every line gets the same lifetime, so the end
    /// times only grow and the oldest line always expires first.
    /// </summary>
    private List<string> lines = new List<string>();
    private List<float> lineEnds = new List<float>();

    bool Turkish()
    {
        return PlayerPrefs.GetString("Language") == "TURKISH";
    }

    static string Paint(string colour, string text)
    {
        return "<color=" + colour + ">" + text + "</color>";
    }

    [PunRPC]
    public void RPCKillGonder(string killerColour, string killer, string victimColour, string victim)
    {
        if (Turkish())
            PushMessage(Paint(killerColour, killer) + ", " + Paint(victimColour, victim) + " oyuncusunu öldürdü", default(Color), 16);
        else
            PushMessage(Paint(killerColour, killer) + " killed " + Paint(victimColour, victim), default(Color), 16);
    }

    [PunRPC]
    public void RPCKilledGonder(string colour, string name)
    {
        PushMessage(Paint(colour, name) + (Turkish() ? " öldü" : " died"), default(Color), 16);
    }

    [PunRPC]
    public void RPCJoinGonder(string colour, string name, string className)
    {
        if (Turkish())
            PushMessage(Paint(colour, name) + " " + className + " olarak katıldı", default(Color), 16);
        else
            PushMessage(Paint(colour, name) + " joined as " + className, default(Color), 16);
    }

    [PunRPC]
    public void RPCMessageGonder(string colour, string name, string item)
    {
        if (Turkish())
            PushMessage(Paint(colour, name) + " " + item + " yerleştirdi", default(Color), 16);
        else
            PushMessage(Paint(colour, name) + " deployed " + item, default(Color), 16);
    }

    /// <summary>
    /// A colour left at default keeps the text's own colours.
    /// </summary>
    public void PushMessage(string text, Color colour, int size)
    {
        // default(Color) has alpha 0 and skips this wrap. A colour of (1, 0.5, 0) becomes #FF8000,
        // because 127.5 rounds to 128.
        if (colour.a > 0)
        {
            text = "<color=#" + Hex(colour.r) + Hex(colour.g) + Hex(colour.b) + ">" + text + "</color>";
        }
        lines.Add("<size=" + size + ">" + text + "</size>");
        lineEnds.Add(Time.time + LineTime);
        // A sixth line pushes out the oldest, even if its time is not up.
        if (lines.Count > MaxLines)
        {
            lines.RemoveAt(0);
            lineEnds.RemoveAt(0);
        }
        Show();
    }

    static string Hex(float channel)
    {
        return Mathf.RoundToInt(Mathf.Clamp01(channel) * 255).ToString("X2");
    }

    void Update()
    {
        // At most one expired line is removed per frame; others left over go in the frames that
        // follow.
        if (lines.Count > 0 && Time.time >= lineEnds[0])
        {
            lines.RemoveAt(0);
            lineEnds.RemoveAt(0);
            Show();
        }
    }

    void Show()
    {
        MessageText.text = string.Join("\n", lines);
    }
}
