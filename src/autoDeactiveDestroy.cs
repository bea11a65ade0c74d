/*
 * On every enable, schedules one delayed action after time seconds: deactivate the object, destroy
 * it, or make btn interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class autoDeactiveDestroy : MonoBehaviour {
    public bool isDeactive;
    public bool isEnable;
    public bool autoDestroy;
    public float time;
    public Button btn;

    void OnEnable() {
        Invoke("doTheThing",time);
    }

    public void doTheThing() {
        // Checked in order; only the first true flag acts.
        if (isDeactive)
        {
            gameObject.SetActive(false);
        }
        else if (autoDestroy) {
            Destroy(gameObject);
        }
        else if (isEnable)
        {
            btn.interactable = true;
        }

    }

}
