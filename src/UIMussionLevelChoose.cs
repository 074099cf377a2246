/*
 * Colours the chosen level label and eases a selection marker toward its slot each frame.
 */
using UnityEngine;

public class UIMussionLevelChoose : MonoBehaviour
{
	public RectTransform select;
	private bool isSelect = false;
	public float speed;
	private float posX;
	private float width;
	public UnityEngine.UI.Text[] levels;
	public Color32 selectColor;
	public Color32 defaultColor;

	void Start()
	{
	}

	public void switchSelect(int num)
	{
		// The marker x is width times (num - 1); with width 100, num 0 gives -100 and num 2 gives
		// 100.
		posX = select.rect.width * num - select.rect.width;
		for (int i = 0; i < levels.Length; i++)
			levels[i].color = defaultColor;

		levels[num].color = selectColor;

		isSelect = true;
	}

	void Update()
	{
		if (isSelect)
		{
			// Lerp by speed times deltaTime covers a fraction of the remaining distance each
			// frame, so the marker approaches its slot without landing exactly on it.
			float curPos = Mathf.Lerp(select.localPosition.x, posX, speed * Time.deltaTime);
			Vector3 pos = select.localPosition;
			pos.x = curPos;
			select.localPosition = pos;
		}
	}
}
