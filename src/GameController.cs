/*
 * Subscribes to the EntityManager on its own object and reacts to game outcomes: WorldDoom shows
 * the retry panel, PlayerEscape advances to the next level after a delay, and Escape returns to
 * the main menu.
 */
using UnityEngine;
using MorayGameJam;

public class GameController : MonoBehaviour, EntityEventSubscriber {

	private EntityManager entityManager;
	
	public GameObject retryPanel;
	public GameObject playerWin;
	public int gems_collected;
	public bool exit_open;

	public GameObject playerPrefab;
	private Canvas canvas;

	
	// Use this for initialization
	void Start () {
		entityManager = GetComponent<EntityManager>();
		entityManager.AddSubscriber(this);
		canvas = GameObject.FindGameObjectWithTag("GameCanvas").GetComponent<Canvas>();
		gems_collected = 0;
		exit_open = false;
	}
	
	public void OnDestroy()
	{
		if (entityManager != null)
		{
			entityManager.RemoveSubscriber(this);
		}
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("MainMenu");
		}
	}
	
	public void EntityEvent(EntityEvent _event)
	{
		if (_event.GetType() == typeof(WorldDoom))
		{
			retryPanel.SetActive(true);
		}
		if (_event.GetType() == typeof(PlayerEscape))
		{
			Invoke("LoadNextLevel", 1.64f);
		}
	}

	public void LoadNextLevel()
	{
		// With no stored CrtLevel the default 1 is used, so the first call stores 2 and sets
		// LevelName to "level_r_2.xml" before loading WaitScene.
		int crtLevel = PlayerPrefs.GetInt("CrtLevel", 1) ;
		crtLevel++;
		PlayerPrefs.SetInt("CrtLevel", crtLevel);

		string fileName = "level_r_" + crtLevel + ".xml";
		PlayerPrefs.SetString("LevelName", fileName);
		Application.LoadLevel("WaitScene");
	}
	
	public int GetUniqueID()
	{
		return GetInstanceID();
	}
}
