/*
 * Shows the level-select panel that matches the current grid mode and refreshes its buttons.
 * SelectedLevel hides all three panels, then activates the one for Utilsgame.ModeGame and calls
 * init on the matching controller, so the panel reads saved progress fresh each time it is shown.
 */
using UnityEngine;
namespace PIPE_PACKAGE { 
public class MenuManager : MonoBehaviour {

    public GameObject mode5x5;
    public GameObject mode7x7;
    public GameObject mode9x9;

    public MenuController[] controllers;

        public void SelectedLevel() {
            mode5x5.SetActive(false);
            mode7x7.SetActive(false);
            mode9x9.SetActive(false);
        switch (Utilsgame.ModeGame) {
            case Utilsgame.GameMode.MODE_5X5:
                mode5x5.SetActive(true);
                mode7x7.SetActive(false);
                mode9x9.SetActive(false);
                // controllers must be ordered 5x5, 7x7, 9x9 and hold an entry at the index used;
                // only a null array is skipped.
                if (controllers != null)
                {
                    controllers[0].init();
                }
                break;
            case Utilsgame.GameMode.MODE_7X7:
                mode5x5.SetActive(false);
                mode7x7.SetActive(true);
                mode9x9.SetActive(false);
                    if (controllers != null)
                    {
                        controllers[1].init();
                    }
                break;
            case Utilsgame.GameMode.MODE_9X9:
                mode5x5.SetActive(false);
                mode7x7.SetActive(false);
                mode9x9.SetActive(true);
                    if (controllers != null)
                    {
                        controllers[2].init();
                    }
                break;
        }
    }
}
}
