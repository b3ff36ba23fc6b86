using UnityEngine;

public class GlobalData_v2 : MonoBehaviour {

	public static int hit= 0;
	public static int hitRequired = 40;
	public static int gapIncreaseAfterScore = 5;
	
}
