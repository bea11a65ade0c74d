/*
 * Quits the application when Escape, the Android back key, is released and isBackPressExit is set.
 */
using UnityEngine;

public class backPress : MonoBehaviour {

    public bool isBackPressExit;
    void Start() {
    
    }

    void LateUpdate() {
        if (Input.GetKeyUp(KeyCode.Escape) && isBackPressExit)
        {
            Application.Quit();
        }
    
    }

}
