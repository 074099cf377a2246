using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Slides content one page of width pageWidth to the left or right, easing there each frame.
	/// </summary>
	public class SliderMenu : MonoBehaviour
	{
		public RectTransform content;
		public float pageWidth = 800;
		int page;

		public void NextButton() {
			page++;
		}

		public void PreviousButton() {
			page--;
		}

		void Update() {
			Vector2 pos = content.anchoredPosition;
			pos.x = Mathf.Lerp(pos.x, -page * pageWidth, 3 * Time.deltaTime);
			content.anchoredPosition = pos;
		}
	}
}
