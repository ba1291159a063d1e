using UnityEngine;

/// <summary>
/// A window that GameController can hold as its focused window and close with a tap.
/// </summary>
public interface IUIBasic {

	void Hide();
}
