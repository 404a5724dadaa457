/*
 * Sets up a mode button from saved progress: an unlocked mode gets an interactable button, a
 * progress slider and a "level/max" label, while a locked mode gets a disabled button and the text
 * "Locked". It needs a Button on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
namespace PIPE_PACKAGE
{
public class ModeManager : MonoBehaviour
{
    public Utilsgame.GameMode mode;
    public Slider Slider;
    public Text numberLevel;
    // Use this for initialization
    void Start()
    {
        init();
    }

    public void init() {
        //Check if Model is  unlock => then display
        bool isUnlock = Utilsgame.isModeUnlock(mode);
        if (isUnlock)
        {
            GetComponent<Button>().interactable = true;
            Slider.gameObject.SetActive(true);
            numberLevel.gameObject.SetActive(true);
            int level = Utilsgame.getLevelUnlocked(mode);
            // Percent of the mode completed, e.g. level 30 of 150 gives 20.
            float value = ((float)level / Utilsgame.getMaxMode(mode)) * 100;
            Slider.maxValue = 100;
            Slider.minValue = 1;
            Slider.value = value;

            numberLevel.text = level + "/" + Utilsgame.getMaxMode(mode);
        }
        else
        {
            Slider.gameObject.SetActive(false);
            numberLevel.text = "Locked";
            GetComponent<Button>().interactable = false;
        }

    }
}
}
