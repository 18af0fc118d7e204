/*
 * Holds a shared, writable static color, opaque white by default.
 */
using UnityEngine;

public class MyPV : MonoBehaviour {

    public static Color myColor = new Color(1f, 1f, 1f, 1f);
    
}
