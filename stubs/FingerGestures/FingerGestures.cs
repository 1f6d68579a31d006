// Stand-in for the FingerGestures touch plug-in: static finger events, fed from the mouse as
// finger 0 by this component's Update (it sits on each scene's "Mouse Gestures" object).
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public delegate bool FingerDownEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate bool FingerMoveEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate bool FingerUpEventHandler(int fingerIndex, Vector2 fingerPos, float timeHeldDown);
	public delegate void FingerStationaryEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate void FingerDragMoveEventHandler(int fingerIndex, Vector2 fingerPos);

	public static event FingerDownEventHandler OnFingerDown;
	public static event FingerMoveEventHandler OnFingerMove;
	public static event FingerUpEventHandler OnFingerUp;
	public static event FingerStationaryEventHandler OnFingerStationary;
	public static event FingerDragMoveEventHandler OnFingerDragMove;

	Vector2 last;
	float downAt;

	void Update()
	{
		Vector2 pos = Input.mousePosition;
		if (Input.GetMouseButtonDown(0)) {
			downAt = Time.time;
			if (OnFingerDown != null)
				OnFingerDown(0, pos);
		} else if (Input.GetMouseButton(0)) {
			if ((pos - last).magnitude > 0) {
				if (OnFingerMove != null)
					OnFingerMove(0, pos);
				if (OnFingerDragMove != null)
					OnFingerDragMove(0, pos);
			} else if (OnFingerStationary != null)
				OnFingerStationary(0, pos);
		}
		if (Input.GetMouseButtonUp(0) && OnFingerUp != null)
			OnFingerUp(0, pos, Time.time - downAt);
		last = pos;
	}
}
