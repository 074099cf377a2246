namespace AssemblyCSharp
{
	public class SliderMenu
	{
		public void NextButton() {
		}

		public void PreviousButton() {
		}
	}
}
