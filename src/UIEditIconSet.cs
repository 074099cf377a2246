/*
 * Places an icon after a text label and recomputes only when the label's preferred width changes.
 */
using UnityEngine;

public class UIEditIconSet : MonoBehaviour
{
	public RectTransform icon;
	public UnityEngine.UI.Text login;
	public float loginWidth;

	void Start()
	{
		icon = (RectTransform)GetComponent(typeof(RectTransform));
	}

	void FixedUpdate()
	{
		if (loginWidth != login.preferredWidth)
		{
			int length = login.text.Length;
			if (length != 0)
			{
				// This works out to 0.55 times the preferred width, so a width of 200 gives x 110;
				// empty text is skipped to avoid dividing by zero.
				float posX = (length / 2f) * (login.preferredWidth / length) * 1.1f;
				Vector3 pos = icon.localPosition;
				pos.x = posX;
				icon.localPosition = pos;
				loginWidth = login.preferredWidth;
			}
		}
	}
}
