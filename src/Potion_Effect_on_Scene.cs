/*
 * Draws one effect's progress bar. Awake caches the filled bar, the needed-range bar and a check
 * mark from the child hierarchy. Update_GUI then clips the bars to fractions and shows the check
 * when the current value is inside the needed range.
 */
using UnityEngine;

public class Potion_Effect_on_Scene : MonoBehaviour
{
    private tk2dClippedSprite Sprite_filled;
    private tk2dClippedSprite Sprite_needed;
    private GameObject Sprite_check;

	private void Awake()
    {
        // The child names must match exactly, or the FindChild chain hits null and throws.
        Sprite_filled = transform.FindChild("Known").FindChild("GUI_Bar").FindChild("GUI_Bar_Filled").GetComponent<tk2dClippedSprite>();
        Sprite_needed = transform.FindChild("Known").FindChild("GUI_Bar").FindChild("GUI_Bar_Needed").GetComponent<tk2dClippedSprite>();

        Sprite_check = transform.FindChild("Known").FindChild("Check").gameObject;
	}

    public void Update_GUI(float current, bool change_needed, float min, float max)
    {
        // ClipRect works in normalized sprite space, so a current of 0.4 shows the left 40% of the
        // bar.
        Sprite_filled.ClipRect = new Rect(0, 0, current, 1);
        if (change_needed)
        {
            // For example, min 0.3 and max 0.6 give a clip starting at x 0.3 with width 0.3.
            Sprite_needed.ClipRect = new Rect(min, 0, max - min, 1);
        }
            
        // Both ends of the range count as inside.
        if (current >= min && current <= max)
        {
            Sprite_check.SetActive(true);
        }
        else
        {
            Sprite_check.SetActive(false);
        }
    }
}
