/*
 * Plays one-shot effects through Main.Sound_Source, loading each clip from Resources by a fixed
 * path per sound type. Jump sounds are rate-limited by a static cooldown. Sound_Cooldowns must be
 * called every frame to count that cooldown down, and Reset_Sound clears it. All of this state is
 * static, so instances of the component hold none of it.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
	public enum Type_of_sound
	{
		Player_death,
		Player_jump,
		Player_fall,
		Grave_fall,
		Click,
		Hardmode_On,
	}

    private const float JUMP_SOUND_COOLDOWN_MAX = 0.3f;

    private static float Jump_sound_cooldown = 0;

    public static void Reset_Sound()
    {
        Jump_sound_cooldown = 0;
    }

	public static void Sound_Cooldowns()
    {
        // The cooldown counts down by frame time and clamps at 0, because Play_Sound allows a jump
        // only when the value is exactly 0.
        if (Jump_sound_cooldown > 0)
        {
            Jump_sound_cooldown -= Time.deltaTime;
            if (Jump_sound_cooldown < 0)
            {
                Jump_sound_cooldown = 0;
            }
        }
	}

    public static void Play_Sound(Type_of_sound type_of_sound, float volume)
    {
        AudioClip sound = new AudioClip();

        // Types without a case play nothing.
        switch(type_of_sound)
        {
            case Type_of_sound.Player_death:
                // The clip is loaded again on every call; if the asset is missing, the as-cast
                // yields null.
                sound = Resources.Load("Sound/Player/Death") as AudioClip;
                Main.Sound_Source.PlayOneShot(sound, volume);
                break;

            case Type_of_sound.Player_jump:
                // A jump sound plays at most once per 0.3 s, and calls made during the cooldown
                // are dropped, not queued.
                if (Jump_sound_cooldown == 0)
                {
                    Jump_sound_cooldown = JUMP_SOUND_COOLDOWN_MAX;
                    sound = Resources.Load("Sound/Player/Jump") as AudioClip;
                    Main.Sound_Source.PlayOneShot(sound, volume);
                }
                break;

            case Type_of_sound.Player_fall:
                sound = Resources.Load("Sound/Player/Fall") as AudioClip;
                Main.Sound_Source.PlayOneShot(sound, volume);
                break;

            case Type_of_sound.Grave_fall:
                sound = Resources.Load("Sound/Grave/Fall") as AudioClip;
                Main.Sound_Source.PlayOneShot(sound, volume);
                break;

            case Type_of_sound.Click:
                sound = Resources.Load("Sound/Effects/Click") as AudioClip;
                Main.Sound_Source.PlayOneShot(sound, volume);
                break;

	        case Type_of_sound.Hardmode_On:
            	sound = Resources.Load("Sound/Effects/Hardmode_On") as AudioClip;
			    Main.Sound_Source.PlayOneShot(sound, volume);
            	break;
        }
    }
}
