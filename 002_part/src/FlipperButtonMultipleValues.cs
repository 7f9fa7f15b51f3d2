using UnityEngine;

/// <summary>
/// A title and a value in child SimpleTexts; a click on the child SimpleButton steps to the next value,
/// wrapping, and raises EventValueChanged.
/// </summary>
public class FlipperButtonMultipleValues : MonoBehaviour {
	public delegate void ValueChangedHandler(int index);
	public event ValueChangedHandler EventValueChanged;

	private int _index;
	private string[] _values;
	private SimpleText _value;

	public void Init(int index, string[] values, string title) {
		SimpleText[] texts = GetComponentsInChildren<SimpleText>();
		texts[0].SetStringID(title);
		if (_value == null) {
			GetComponentInChildren<SimpleButton>().ButtonUpEvent += OnClick;
		}
		_value = texts[1];
		_values = values;
		Show(index);
	}

	private void Show(int index) {
		_index = index;
		_value.SetStringID(_values[index]);
	}

	private void OnClick(SimpleButton source) {
		Show((_index + 1) % _values.Length);
		ValueChanged(_index);
	}

	protected virtual void ValueChanged(int index) {
		if (EventValueChanged != null) EventValueChanged(index);
	}
}
