/*
 * Drives the home menu. Start plays the first music track, caches the animator and EaseUI and
 * initialises the game mode. Play slides the menu out, activates the level manager and later
 * deactivates this menu. On Android the back key opens an exit dialog, which can also reveal a
 * push-ads panel once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using EaseTools;

namespace PIPE_PACKAGE {
    
public class MenuMain : MonoBehaviour 
{
    public GameObject levelManager, menuSetting, animatorMenu,gameManager, ExitDialog, pushAds;
    
	// Animator
	private Animator menuAnimator;
    
    [HideInInspector]
	public EaseUI mainMenu;
    
    
    void Awake()
    {
        Utilsgame.ModeMenu=MenuMode.HOME_SCREEN;
    }
    
    void Start()
    {    
        MusicManager.instance.Play(MusicManager.instance.musicList[0]);

        menuAnimator = animatorMenu.GetComponent<Animator>();
        
        mainMenu = GetComponent<EaseUI>();

        Utilsgame.InitMode();
        
    }
    
	void Update()
	{
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			showExitDialog ();
			
		}
	}
    
    
    
    public void Play()
    {
        SoundManager.instance.Play(SoundManager.instance.buttonClick);
        
        mainMenu.MoveOut();
        
        levelManager.SetActive(true);
        Utilsgame.ModeMenu=MenuMode.SELECT_MODE_SCREEN;

        // The wait lasts mainMenu.DurationPos so the MoveOut slide can finish; deactivating the
        // object at once would also stop this coroutine.
        StartCoroutine(DeactiveAfterTime());
    }
    
    public void showExitDialog(){
        ExitDialog.SetActive(true);
		// The ads panel appears only if the push manager exists and its flags allow it; clearing
		// isShowPush makes later back presses open just the dialog.
		if (PushAdsManager.InstancePush != null)
		if(PushAdsManager.InstancePush.gamePush.isShowPush && !PushAdsManager.InstancePush.gamePush.isOpenGameOrExit)
		{
			pushAds.SetActive(true);
			PushAdsManager.InstancePush.gamePush.isShowPush = false;
		}
    }
    
    public void CloseExitDialog()
    {
        SoundManager.instance.Play(SoundManager.instance.buttonClick);
        menuAnimator.SetBool("appear", false);
        ExitDialog.SetActive(false);
    }
    
   
    IEnumerator DeactiveAfterTime()
    {
        yield return new WaitForSeconds(mainMenu.DurationPos);
        gameObject.SetActive(false);
    }
}
}
