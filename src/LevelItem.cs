/*
 * Drives one level button on the level-select screen. The button's level number comes from its
 * GameObject's name, and its look and behaviour depend on the saved unlocked level for the current
 * mode. OnInit runs on each enable, and also from the menu controller, to redraw the background,
 * number and stars. Click starts the level only if it is unlocked, and only after the screen
 * transition has had time to play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using PIPE_PACKAGE;
public class LevelItem : MonoBehaviour
{
    public Image bg_select;
    public Image[] star1;
    public Text txt_number;

    public Sprite[] bg_level;

    public Sprite[] star;

    /// <summary>
    /// Level shown by this button; it stays 1 until a name containing an underscore has been
    /// parsed.
    /// </summary>
    int numberLevel = 1;

    // Use this for initialization
    void OnEnable()
    {
        OnInit();
    }

    public void OnInit()
    {
        // The part after the first underscore is the level number, e.g. a name "Level_12" gives
        // "12" and level 12. A name with no underscore leaves the button untouched, and a
        // non-numeric part makes int.Parse throw.
        string[] nameParts = gameObject.name.Split('_');
        if (nameParts.Length > 1)
        {
            txt_number.fontSize = 42;
            txt_number.text = nameParts[1];
            numberLevel = int.Parse(nameParts[1].Trim());
            int unlockedLevel = Utilsgame.getLevelUnlocked(Utilsgame.ModeGame);
            if (unlockedLevel >= numberLevel)
            {
                bg_select.sprite = bg_level[0];
                int starCount = Utilsgame.getLevelStar(numberLevel);
                for (int i = 0; i < star1.Length; i++)
                {
                    star1[i].gameObject.SetActive(true);
                    // Earned stars use star[0] and the rest use star[1]; e.g. 2 stars over 3 slots
                    // fill slots 0 and 1 with star[0].
                    if (i < starCount)
                    {
                        star1[i].sprite = star[0];
                    }
                    else
                    {
                        star1[i].sprite = star[1];
                    }
                }
            }
            else
            {
                bg_select.sprite = bg_level[1];
                txt_number.text = numberLevel.ToString();
                for (int i = 0; i < star1.Length; i++)
                {
                    star1[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public void Click()
    {
        int unlockedLevel = Utilsgame.getLevelUnlocked(Utilsgame.ModeGame);
        SoundManager.instance.Play(SoundManager.instance.buttonClick);
        GameObject LevelManager = GameObject.FindGameObjectWithTag("LevelManager");
        UIController uiController = GameObject.FindObjectOfType<UIController>();
         GameManager gameManager = GameObject.FindObjectOfType<GameManager>();
        // Clicks on locked levels still play the click sound but do nothing else.
        if (numberLevel <= unlockedLevel)
        {
            uiController.GameSelect();
            float durationRot = uiController.GameScreen.DurationRot;
            float durationPos = uiController.UIScreen.DurationPos;
            // Waiting the sum of both durations lets the rotation and move animations finish
            // before the game screen replaces the menu.
            StartCoroutine(PlayGame(gameManager,uiController,durationRot + durationPos));
        }
    }

    IEnumerator PlayGame(GameManager gameManager, UIController controller,float duration) {
        yield return new WaitForSeconds(duration);
        gameManager.gameObject.SetActive(true);
        controller.UIScreen.gameObject.SetActive(false);
        Utilsgame.LevelGame = numberLevel;
        GameManager.instance.InitLevel(Utilsgame.LevelGame, Utilsgame.ModeGame);

        Utilsgame.ModeMenu = MenuMode.INGAME_SCREEN;
    }
}
