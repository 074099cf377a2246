using UnityEngine;

public class Swype : MonoBehaviour {
	public static class SwipeMode {
		public const int None = 0, Back = 3, Forward = 4;
	}

	public int swype;
}
