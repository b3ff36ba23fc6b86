/*
 * Holds cached WaitForSeconds objects that coroutines reuse instead of allocating one per yield.
 * S_ names hold whole seconds and SP_ names tenths, so SP_4 waits 0.4 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wait {
	public static WaitForSeconds S_5 = new WaitForSeconds(5);
	public static WaitForSeconds SP_4 = new WaitForSeconds(0.4f);
	public static WaitForSeconds SP_5 = new WaitForSeconds(0.5f);
	public static WaitForSeconds SP_1 = new WaitForSeconds(0.1f);
	public static WaitForSeconds SP_2 = new WaitForSeconds(0.2f);
	public static WaitForSeconds SP_3 = new WaitForSeconds(0.3f);
	public static WaitForSeconds S_1 = new WaitForSeconds(1);
	public static WaitForSeconds S_2 = new WaitForSeconds(2);
	public static WaitForSeconds S_4 = new WaitForSeconds(4);
}	
