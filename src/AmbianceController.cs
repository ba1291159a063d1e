using UnityEngine;

/// <summary>
/// Moves the scene's ambiance (the main camera's background colour) to the environment of the
/// current level; envId is Level.envId, one per campaign level, and negative ids are ignored.
/// </summary>
public class AmbianceController : MonoBehaviour {

	// Background colour per environment id; ids past the end get a colour derived from the id.
	public Color[] envColors;
	public float fadeTime = 2f;

	private int currentEnv = -1;
	private Color fromColor;
	private Color toColor;
	private float fadeDone = 1f;

	/// <summary>
	/// Fades to the environment over fadeTime seconds of unscaled time (level changes happen while paused).
	/// </summary>
	public void Change(int envId) {
		if (envId < 0 || envId == currentEnv) {
			return;
		}
		SetEnvironment(envId);
		fromColor = Camera.main.backgroundColor;
		fadeDone = 0f;
	}

	public void ChangeInstant(int envId) {
		if (envId < 0) {
			return;
		}
		if (envId != currentEnv) {
			SetEnvironment(envId);
		}
		fadeDone = 1f;
		Camera.main.backgroundColor = toColor;
	}

	void SetEnvironment(int envId) {
		currentEnv = envId;
		toColor = GetColor(envId);
		Debug.Log("Environment " + envId);
	}

	Color GetColor(int envId) {
		if (envColors != null && envId < envColors.Length) {
			return envColors[envId];
		}
		return new Color(0.1f + 0.5f * (envId * 0.37f % 1f), 0.1f + 0.5f * (envId * 0.61f % 1f), 0.2f + 0.5f * (envId * 0.23f % 1f));
	}

	void Update () {
		if (fadeDone >= 1f) {
			return;
		}
		fadeDone = Mathf.Min(1f, fadeDone + Time.unscaledDeltaTime / fadeTime);
		Camera.main.backgroundColor = Color.Lerp(fromColor, toColor, fadeDone);
	}
}
