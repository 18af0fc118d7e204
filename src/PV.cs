/*
 * Shared static vectors and WaitForSeconds objects. Coroutines such as BlipBlip in
 * BorderColorManager yield the same p1 instance on every loop, since one WaitForSeconds can be
 * yielded repeatedly. The fields are not readonly, so assigning one changes it for every user.
 */
using UnityEngine;
using UnityEngine.UI;

public class PV : MonoBehaviour
{
    //PERMANENT VAR'S//
    public static Vector3 V_0_M90_0 = new Vector3(0, -90, 0);
    public static Vector3 V_P5 = new Vector3(0, 0.5f, 0f);
    public static Vector3 V_M1 = new Vector3(-1, 0, 0);
    public static Vector3 V_0_0_M1 = new Vector3(0, 0, -1);
    /// <summary>
    /// V_1 is (1, 0, 0), not (1, 1, 1).
    /// </summary>
    public static Vector3 V_1 = new Vector3(1, 0, 0);
    public static Vector3 V_0_0_1 = new Vector3(0, 0, 1);
    public static Vector3 V_0_1_1 = new Vector3(0, 1, 1);
    public static Vector3 V_1_1_1 = new Vector3(1, 1, 1);
    public static Vector3 V_2_2_2 = new Vector3(2, 2, 2);
    public static Vector3 V_3_3_3 = new Vector3(3, 3, 3);
    public static Vector3 V_0_0_P5 = new Vector3(0, 0, 0.5f);
    public static Vector3 V_0_0_NP5 = new Vector3(0, 0, -0.5f);
	public static Vector3 V_M7P12_P576_M6P42 = new Vector3(-7.12f, 0.576f, -6.42f);
		public static Vector3 V_M7P5_1P1_M6P09 = new Vector3(-7.5f, 1.1f, -6.09f);

	public static Vector3 VECTOR_1_P3 = new Vector3(1.3f, 1.3f, 1.3f);

    public static Vector2 v2_P2_1 = new Vector2(0.2f, 1f);

    /// <summary>
    /// WaitForSeconds counts scaled time, so these waits stretch when Time.timeScale is lowered and
    /// never finish at a time scale of zero.
    /// </summary>
    public static WaitForSeconds P2 = new WaitForSeconds(0.2f);
    public static WaitForSeconds P5 = new WaitForSeconds(0.5f);
    public static WaitForSeconds S1 = new WaitForSeconds(1);
    /// <summary>
    /// Case matters here: p1 is 0.1 seconds, while P2 is 0.2 and P5 is 0.5.
    /// </summary>
    public static WaitForSeconds p1 = new WaitForSeconds(0.1f);
    public static WaitForSeconds p02 = new WaitForSeconds(0.02f);
    public static WaitForSeconds p03 = new WaitForSeconds(0.03f);
    public static WaitForSeconds p001 = new WaitForSeconds(0.001f);
    public static WaitForSeconds S2 = new WaitForSeconds(2f);

}
