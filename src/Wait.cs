/*
 * Shared WaitForSeconds instances from 0.1 to 5 seconds, each reused wherever it is yielded
 * instead of allocating a new wait. Like PV's fields they are static and writable, and several
 * repeat PV's durations.
 */
using UnityEngine;

public class Wait : MonoBehaviour {

	/// <summary>
	/// Lasts 0.1 seconds, the same as PV.p1, but it is a separate object.
	/// </summary>
	public static WaitForSeconds WAIT_FOR_POINT_ONE_SECOND = new WaitForSeconds(0.1f);

	public static WaitForSeconds WAIT_FOR_POINT_TWO_SECOND = new WaitForSeconds(0.2f);

	public static WaitForSeconds WAIT_FOR_POINT_THREE_SECOND = new WaitForSeconds(0.3f);

	public static WaitForSeconds WAIT_FOR_POINT_FOUR_SECOND = new WaitForSeconds(0.4f);

	public static WaitForSeconds WAIT_FOR_POINT_FIVE_SECOND = new WaitForSeconds(0.5f);

	public static WaitForSeconds WAIT_FOR_POINT_SIX_SECOND = new WaitForSeconds(0.6f);

	public static WaitForSeconds WAIT_FOR_POINT_SEVEN_SECOND = new WaitForSeconds(0.7f);

	public static WaitForSeconds WAIT_FOR_POINT_EIGHT_SECOND = new WaitForSeconds(0.8f);

	public static WaitForSeconds WAIT_FOR_POINT_NINE_SECOND = new WaitForSeconds(0.9f);

	/// <summary>
	/// From one second on, the steps are whole seconds up to five.
	/// </summary>
	public static WaitForSeconds WAIT_FOR_ONE_SECOND = new WaitForSeconds(1.0f);

	public static WaitForSeconds WAIT_FOR_TWO_SECOND = new WaitForSeconds(2.0f);

	public static WaitForSeconds WAIT_FOR_THREE_SECOND = new WaitForSeconds(3.0f);

	public static WaitForSeconds WAIT_FOR_FOUR_SECOND = new WaitForSeconds(4.0f);

	public static WaitForSeconds WAIT_FOR_FIVE_SECOND = new WaitForSeconds(5.0f);

}
