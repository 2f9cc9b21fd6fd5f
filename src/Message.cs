/*
 * Describes an on-screen message: its text, an optional sound clip, an animator state and fill and
 * outline colours. The constructors fill any omitted part with the class defaults. The
 * string-colour constructor also falls back to the defaults when a colour string fails to parse.
 * The nested Prefabs class builds ready-made messages and loads each clip from Resources by a
 * SoundEffects member name.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class Message {

    /// <summary>
    /// The Animations here present correspond to the various animation states on the Predefined Messages Animator Controller.
    /// Those animations states correspond to a Message type, and every type has a display animation (Fade In), idle animation (Boing, Blink, Shake) 
    /// and a hide animation (Fade Out)
    /// </summary>
    public enum Animations
    {
        FadeInBoingFadeOut = 0,
        FadeInShakeFadeOut = 1,
        FadeInBlinkFadeOut = 2
    }
    /// <summary>
    /// Member names double as resource names, because Prefabs loads each clip with ToString().
    /// Renaming a member therefore changes which asset Resources.Load looks for.
    /// </summary>
    public enum SoundEffects
    {
        SfxNice,
        SfxAirHorns,
        SfxClaps
    }

    private const Animations DEFAULT_ANIMATION = Animations.FadeInBoingFadeOut;
    /// <summary>
    /// Both defaults are HTML colour strings that ColorUtility.TryParseHtmlString reads. They are
    /// used when no colour is given or when a given string does not parse.
    /// </summary>
    private const string DEFAULT_COLOR = "#FFFFFF00";
    private const string DEFAULT_OUTLINE_COLOR = "#0000007F";

    private string text;
    private AudioClip soundEffect;
    private Animations animation;
    private Color color;
    private Color outlineColor;


    /// <summary>
    /// Stores the given colours as they are, with no parsing or fallback.
    /// </summary>
    public Message(string text, AudioClip soundEffect, Animations animation, Color color, Color outlineColor)
    {
        this.text = text;
        this.soundEffect = soundEffect;
        this.animation = animation;
        this.color = color;
        this.outlineColor = outlineColor;
    }

    /// <summary>
    /// Parses the two colour strings separately. If one fails, for example null or "#12", only that
    /// colour falls back to its default, so a valid fill paired with an invalid outline keeps the
    /// fill.
    /// </summary>
    public Message(string text, AudioClip soundEffect, Animations animation, string color, string outlineColor)
    {
        this.text = text;
        this.soundEffect = soundEffect;
        this.animation = animation;

        if (!ColorUtility.TryParseHtmlString(color, out this.color))
        {
            ColorUtility.TryParseHtmlString(DEFAULT_COLOR, out this.color);
        }
        if (!ColorUtility.TryParseHtmlString(outlineColor, out this.outlineColor))
        {
            ColorUtility.TryParseHtmlString(DEFAULT_OUTLINE_COLOR, out this.outlineColor);
        }
    }

    /// <summary>
    /// Uses the default animation and both default colours while keeping the given clip.
    /// </summary>
    public Message(string text, AudioClip soundEffect)
    {
        this.text = text;
        this.soundEffect = soundEffect;
        animation = DEFAULT_ANIMATION;

        ColorUtility.TryParseHtmlString(DEFAULT_COLOR, out this.color);
        ColorUtility.TryParseHtmlString(DEFAULT_OUTLINE_COLOR, out this.outlineColor);
    }

    /// <summary>
    /// Applies the same defaults as the two-argument constructor and leaves the sound effect null.
    /// </summary>
    public Message(string text)
    {
        this.text = text;
        soundEffect = null;
        animation = DEFAULT_ANIMATION;

        ColorUtility.TryParseHtmlString(DEFAULT_COLOR, out this.color);
        ColorUtility.TryParseHtmlString(DEFAULT_OUTLINE_COLOR, out this.outlineColor);
    }

    public string Text
    {
        get
        {
            return text;
        }

        set
        {
            text = value;
        }
    }

    public AudioClip SoundEffect
    {
        get
        {
            return soundEffect;
        }

        set
        {
            soundEffect = value;
        }
    }

    public Animations Animation
    {
        get
        {
            return animation;
        }

        set
        {
            animation = value;
        }
    }
    public Color Color
    {
        get
        {
            return color;
        }

        set
        {
            color = value;
        }
    }

    public Color OutlineColor
    {
        get
        {
            return outlineColor;
        }

        set
        {
            outlineColor = value;
        }
    }

    /// <summary>
    /// Each factory builds a new Message and loads its clip from Resources on that call. A caller
    /// can therefore change the returned instance without affecting later presets. If no clip
    /// matches the name, the sound effect is null.
    /// </summary>
    public static class Prefabs
    {
        public static Message Nice()
        {
            return new Message("Nice!", Resources.Load<AudioClip>(SoundEffects.SfxNice.ToString()), Animations.FadeInBoingFadeOut, "#27FF6800", DEFAULT_OUTLINE_COLOR);
        }
        public static Message Cool()
        {
            return new Message("Cool!!", Resources.Load<AudioClip>(SoundEffects.SfxAirHorns.ToString()), Animations.FadeInShakeFadeOut, "#27FFED00", DEFAULT_OUTLINE_COLOR);
        }

        public static Message NewRecord()
        {
            return new Message("New Record!", Resources.Load<AudioClip>(SoundEffects.SfxClaps.ToString()), Animations.FadeInBlinkFadeOut, "#FF34A800", DEFAULT_OUTLINE_COLOR);
        }
    }

}
