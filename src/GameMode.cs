using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour. Level scripts use the Utilsgame.GameMode enum instead.
/// </summary>
public class GameMode : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
