/*
 * An end cell that plays its "Close" clip on Start and subscribes to entity events; an EscapeOpen
 * event opens it, and HasOpened reports whether that has happened.
 */
using UnityEngine;
using MorayGameJam;

public class EndCell : MayanCell, EntityEventSubscriber {
	
	public bool isExit;
	
	private Animation animation;
	private EntityManager entityManager;
	
	private bool hasOpened;
	
	private MoonTimer moonTimer;
	
	void Start () {
		moonTimer = GameObject.FindGameObjectWithTag("GameController").GetComponent<MoonTimer>();
		entityManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<EntityManager>();
		entityManager.AddSubscriber(this);
		
		animation = GetComponent<Animation>();
		animation.Play("Close");
	}

	
	public void OnDestroy()
	{
		if (entityManager != null)
		{
			entityManager.RemoveSubscriber(this);
		}
	}
	
	public bool HasOpened {
		get {
			return this.hasOpened;
		}
	}
	
	public void EntityEvent(EntityEvent _event)
	{
		if (_event.GetType() == typeof(EscapeOpen))
		{
			// Cells without isExit ignore EscapeOpen, so HasOpened stays false for them.
			if(isExit){
				Debug.Log("The Exit is now OPEN");
				this.hasOpened = true;
				animation.Play("Open");
			}
		}
	}
	
	public int GetUniqueID()
	{
		return GetInstanceID();
	}
}
