/*
 * Holds a weapon's editable stats and price; it has no behavior of its own.
 */
using UnityEngine;

public class weaponDetails : MonoBehaviour
{
    public float Damage;
    public float Range;
    public float ClipSize;
    public float ReloadTime;
    public int price = 10000;
    // Use this for initialization
    void Start()
    {

    }
}
