/*
 * Holds the current moon phase; setting it broadcasts an EclipsePhaseChange through the
 * EntityManager on the same object.
 */
using UnityEngine;

namespace MorayGameJam;

public class MoonTimer : MonoBehaviour {
	private EclipsePhase crtPhase;

	public EclipsePhase CrtPhase {
		get {
			return crtPhase;
		}
		set {
			// The event is sent even when the new value equals the old one.
			crtPhase = value;
			GetComponent<EntityManager>().SendEvent(new EclipsePhaseChange(value));
		}
	}
}
