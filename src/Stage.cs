/*
 * Pairs a background sprite with a music track by their resource names. Each asset is loaded from
 * Resources only when requested, and a name with no matching asset yields null.
 */
using UnityEngine;

public class Stage {

    string spriteResName;
    string musicResName;

    public Stage(string spriteResName, string musicResName)
    {
        this.spriteResName = spriteResName;
        this.musicResName = musicResName;
    }

    public string SpriteResName
    {
        get
        {
            return spriteResName;
        }

        set
        {
            spriteResName = value;
        }
    }

    public string MusicResName
    {
        get
        {
            return musicResName;
        }

        set
        {
            musicResName = value;
        }
    }

    /// <summary>
    /// Looks the sprite up again on every call rather than caching it, so a changed SpriteResName
    /// takes effect on the next call.
    /// </summary>
    public Sprite getSprite()
    {
        return Resources.Load<Sprite>(spriteResName);
    }

    public AudioClip getMusic()
    {
        return Resources.Load<AudioClip>(musicResName);
    }

}
