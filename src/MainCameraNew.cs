/*
 * Moves the camera each LateUpdate toward a framing of the object found as "CircleSun", and does
 * nothing while timeScale is 0. AdjustZoom drives the chain: CheckIsStable tests whether the sun's
 * average position is within 2 units of its current one and, if so, freezes the target there.
 * GetTargetPosition turns the target into an x, a depth and a height above lowerLimits, and
 * GetTrackSpeed picks what fraction of the remaining gap to close this frame. Awake finds the sun
 * that every later step reads, and already places the camera once.
 */
using UnityEngine;
using System.Linq;

public class MainCameraNew : MonoBehaviour {
	public float startZ = -10;
	public Vector3 speedPerAxes = new Vector3(1,0.03f,0.03f);
	[Tooltip("distance entre la position cible et la position de la cam. inferieur a ca, la cam bouge pas. Pour regler la cam qui shake a cause des bounces rapides")]
	public float stopDistance = 5;
	[Tooltip("la distance sur laquelle la vitesse de la cam change. De 0 à stopDistance. rendu a stopDistance la vitesse de la cam est 1 (donc suit la cam en temps reel)")]
	public float smoothDistance = 4;
	[Tooltip("Vitesse maximale de tracking")]
	public float maxTrackSpeed = 0.15f;
	public float zoomOutFactor = 1.5f;
	public float stableTime = 1.5f;
	[Tooltip("Vitesse de track 1=instantané, 0=suit pas.")]
	public float trackSpeed = 0.1f;
	public float minZoomStable = -25;

	public Vector3 lowerLimits = new Vector3(0, -5.4f, -10);
	GameObject sun;
	Sun sunLogic;
	float diff;

	public bool StartGame;
	float stableTimeCurrent;
	bool isStable;
	Vector3 stablePos;
	Vector3 finalPosition;
	Vector3 avgPos;
	Vector3 trackTarget;
	float timeSinceStable = 0;

	void Start() {
		transform.position = new Vector3(transform.position.x, transform.position.y, startZ) ;
		StartGame = true;
		trackTarget = sun.transform.position;
		stablePos = sun.transform.position;
	}

	void Awake() {
		sun = GameObject.Find("CircleSun");
		sunLogic = sun.GetComponent<Sun>();
		AdjustZoom();
	}

	void LateUpdate() {
		if (Time.timeScale == 0) return;
		AdjustZoom();
	}

	public void InstantTrack() {
		trackTarget = sun.transform.position;
		transform.position = GetTargetPosition();
	}

	void CheckIsStable_old() {
		avgPos = sunLogic.GetAvgPos();
		Vector3 distToTrackTarget = avgPos - sun.transform.position;


		// if its stable, its isStable = true;
		if (Mathf.Abs(distToTrackTarget.y) < 6.6f && 
		    Mathf.Abs(distToTrackTarget.x) < 0.5f && transform.position.z < minZoomStable) {
			if (!isStable) {
				stableTimeCurrent += Time.deltaTime;
				if (stableTimeCurrent > stableTime) {
					isStable = true;
				}
			}
		} else {
			stableTimeCurrent = 0;
			isStable = false;
		}
	}

	bool CheckIsStable() {
		// Once stable, the frozen stablePos is compared instead of a fresh average, so the camera
		// stays still until the sun moves 2 units or more away from that point.
		if (isStable) avgPos = stablePos;
		else avgPos = sunLogic.GetAvgPos();

		if ((avgPos - sun.transform.position).magnitude < 2f) {
			stablePos = avgPos;
			isStable = true;
			timeSinceStable = 0;
			return true;
		}

		timeSinceStable += Time.deltaTime;
		isStable = false;
		return false;
	}

	Vector3 GetTargetPosition() {
		Vector3 trackPoint = new Vector3(trackTarget.x, transform.position.y, transform.position.z);
		// calc z by y needed to frame the track target
		float newZ = (lowerLimits.y-trackTarget.y) * 0.5f * zoomOutFactor / Mathf.Tan(Camera.main.fieldOfView * 0.5f * Mathf.Deg2Rad);
		if (newZ>startZ) newZ = startZ;
		// With the initializer values, startZ and lowerLimits.z are both -10, so these two clamps
		// hold z at -10.
		trackPoint.z = Mathf.Max(newZ, lowerLimits.z);

		//calc y by z to settle the cam down, and keep trackTarget.y in the middle
		float camHeight = Mathf.Abs(2.0f * newZ * Mathf.Tan(Camera.main.fieldOfView * 0.5f * Mathf.Deg2Rad));
		float newMinY = lowerLimits.y + camHeight/2;

		Vector3 midPos = Vector3.Lerp(lowerLimits, trackTarget, 0.7f);
		trackPoint.y = Mathf.Max(midPos.y, newMinY);

		return trackPoint;
	}

	float GetTrackSpeed(Vector3 diff) {
		if (isStable) return 0;

		float rampTime = 0.3f;
		// Speed ramps linearly over 0.3 s after stability is lost: 0.15 s gives 0.15*0.15/0.3 =
		// 0.075 with the default maxTrackSpeed.
		float rampElapsed = Mathf.Min(timeSinceStable, rampTime);

		return rampElapsed * maxTrackSpeed / rampTime;
	}

	public void AdjustZoom() {
		trackTarget = sun.transform.position;
		if (CheckIsStable()) trackTarget = stablePos;

		finalPosition = GetTargetPosition();

		Vector3 diff = finalPosition - transform.position;

		trackSpeed = GetTrackSpeed(diff);
		transform.position = transform.position + diff * trackSpeed;
	}
}
