/*
 * MenuController re-initialises every LevelItem held by its child controllers whenever it is
 * enabled or its init is called, so the buttons reflect current saved progress;
 * MenuChildController only groups those items.
 */
using PIPE_PACKAGE;

using UnityEngine;

public class MenuChildController : MonoBehaviour
{
    public LevelItem[] levelItems;
}

public class MenuController : MonoBehaviour
{
    public MenuChildController[] childControllers;
    // Use this for initialization
    void Start()
    {

    }
    void OnEnable()
    {
        init();
    }

    public void init() {
        if (childControllers != null) {
            foreach (MenuChildController childController in childControllers) {
                if (childController.levelItems != null) {
                    foreach (LevelItem item in childController.levelItems) {
                        item.OnInit();
                    }
                }
            }
        }
    }

}
