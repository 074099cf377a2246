/*
 * Pins each UI rect to the screen position of its world target every frame; in the scene named
 * Level_00 it also fades and hides the markers as the camera turns away from its starting yaw.
 */
using UnityEngine;

public class WorldTo2d : MonoBehaviour
{
	public Transform[] target;
	public Camera cam;
	public RectTransform[] uiRect;
	public float startRotationY;

	void Start()
	{
		startRotationY = cam.transform.rotation.eulerAngles.y;
		for (int i = 0; i < uiRect.Length; i++)
			uiRect[i].localScale = new Vector3(Screen.height / 1080f, Screen.height / 1080f, 1);
	}

	void Update()
	{
		for (int i = 0; i < target.Length; i++)
		{
			Vector3 ank3dpos = cam.WorldToScreenPoint(target[i].position);
			// The target and uiRect arrays are paired by index, and the screen point's z is
			// dropped when it is assigned to the 2D anchored position.
			uiRect[i].anchoredPosition = ank3dpos;
			UnityEngine.UI.Image renderUi = (UnityEngine.UI.Image)uiRect[i].GetComponent(typeof(UnityEngine.UI.Image));
			if (Application.loadedLevelName == "Level_00")
			{
				if (Mathf.Abs(Mathf.DeltaAngle(cam.transform.rotation.eulerAngles.y, startRotationY)) > 70 && Mathf.Abs(Mathf.DeltaAngle(cam.transform.rotation.eulerAngles.y, startRotationY)) <= 90)
				{
					// Alpha falls linearly from 1 at 70 degrees to 0 at 90 degrees, so a turn of
					// 80 degrees gives 0.5.
					float centringModel = (90 - Mathf.Abs(Mathf.DeltaAngle(cam.transform.rotation.eulerAngles.y, startRotationY))) / 20;
					Color col = renderUi.color;
					col.a = centringModel;
					renderUi.color = col;
					uiRect[i].gameObject.SetActive(true);
				}
				else if (Mathf.Abs(Mathf.DeltaAngle(cam.transform.rotation.eulerAngles.y, startRotationY)) > 90)
				{
					int a = 0;
					Color col2 = renderUi.color;
					col2.a = a;
					renderUi.color = col2;
					uiRect[i].gameObject.SetActive(false);
				}
				else
				{
					int a2 = 1;
					Color col3 = renderUi.color;
					col3.a = a2;
					renderUi.color = col3;
					uiRect[i].gameObject.SetActive(true);
				}
			}
		}
	}
}
