/// <summary>
/// A flipper of two values: true shows trueText and false shows falseText.
/// </summary>
public class FlipperButton : FlipperButtonMultipleValues {
	public delegate void BoolValueChangedHandler(bool value);
	public new event BoolValueChangedHandler EventValueChanged;

	public void Init(bool value, string trueText, string falseText, string title) {
		Init(value ? 0 : 1, new string[] { trueText, falseText }, title);
	}

	protected override void ValueChanged(int index) {
		if (EventValueChanged != null) EventValueChanged(index == 0);
	}
}
