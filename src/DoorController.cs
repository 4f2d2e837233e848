/*
 * Drives a door whose open state follows the moon phase. Start finds its managers on the
 * GameController-tagged object, subscribes to events and replays the current phase so the door
 * starts correct. Each EclipsePhaseChange opens the door when the phase equals EclipseType by
 * playing the "Open" clip forward, and otherwise closes it by playing that clip in reverse.
 */
using UnityEngine;
using System.Collections.Generic;
using MorayGameJam;

public class DoorController : MonoBehaviour,EntityEventSubscriber {
	
	private EntityManager entityManager;
	
	private MoonTimer moonTimer;
	private SoundManager soundManager;
	private EclipsePhase eclipseType;
	//define a bool for open door
	private bool doorOpen;
	private Animation animation;
	
	// Use this for initialization
	void Start () {
		moonTimer = GameObject.FindGameObjectWithTag("GameController").GetComponent<MoonTimer>();
		entityManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<EntityManager>();
		soundManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SoundManager>();
		entityManager.AddSubscriber(this);
		animation = GetComponent<Animation>();
		//Check current phase of the moon and change the door accordingly
		EntityEvent(new EclipsePhaseChange(moonTimer.CrtPhase));
	}

	/// <summary>
	/// Sets mat on the mesh and skinned renderers of direct children only; deeper descendants and
	/// the door's own renderer keep theirs.
	/// </summary>
	public void InitWithMat(Material mat) {
		List<MeshRenderer> rayList = new List<MeshRenderer>();
		
		foreach (Transform child in transform)
		{
			MeshRenderer rend = child.gameObject.GetComponent<MeshRenderer>();
			SkinnedMeshRenderer skinRend = child.gameObject.GetComponent<SkinnedMeshRenderer>();
			if (rend != null) {
				rend.material = mat;
			}
			if (skinRend != null) {
				skinRend.material = mat;
			}
		}
	}
	public EclipsePhase EclipseType {
		get {
			return eclipseType;
		}
		set {
			eclipseType = value;
		}
	}
	
	public void OnDestroy()
	{
		if (entityManager != null)
		{
			entityManager.RemoveSubscriber(this);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public bool CheckCollision() {
		return this.doorOpen;
	}
	
	public void EntityEvent(EntityEvent _event)
	{
		//Event for the Eclipse Phase Change
		if (_event.GetType() == typeof(EclipsePhaseChange))
		{
			// When the door is open and the clip has stopped, jump to its end so a reverse play
			// starts from the open pose.
			if (doorOpen && !animation.IsPlaying("Open")) {
				animation["Open"].time = animation["Open"].length;
			}
			// With EclipseType set to phase P, the door opens only when CrtPhase is P and closes
			// on any other phase.
			this.doorOpen = moonTimer.CrtPhase == EclipseType;
			if(doorOpen)
			{
				animation["Open"].speed = 1.0f;
				animation.Play("Open");
			}else{
				animation["Open"].speed = -1.0f;
				animation.Play("Open");
			}
		}
	}
	
	public int GetUniqueID()
	{
		return GetInstanceID();
	}
}
