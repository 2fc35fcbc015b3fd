/*
 * Holds mana, wave, coins and health in one persistent instance behind static properties, which
 * need Start to have set that instance. Setting mana clamps it to 0..1 and redraws the UI bar only
 * when the value changes. Setting coins redraws the display and quits at zero or below.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static GameManager _instance;

    private float mana;
    public static float ManaAmountPerSecond = 0.05f;
	private float wave;

    [SerializeField]
    private PlayerController player;
	[SerializeField]
    private int coinCount = 100;
	[SerializeField]
    private int health = 10;
    public static float Mana
    {
        get { return _instance.mana; }
        set
        {
            float newMana = Mathf.Clamp(value, 0, 1);
            if (_instance.mana != newMana)
            {
                _instance.mana = newMana;

                UIManager.UpdateManaBar(_instance.mana);
            }
        }
    }
	public static float Wave
	{
		get { return _instance.wave; }
		set
		{
			_instance.wave = value;
		}
	}
	
	public static int CoinCount
    {
        get { return _instance.coinCount; }
        set
        {
			_instance.coinCount = value;
            UIManager.UpdateCoinDisplay(_instance.coinCount);
			//Quits game when coincount is depleted
			if(_instance.coinCount <= 0){
				Application.Quit();
				Debug.Log("Game Over.");
			}
        }
    }
	public static int Health
    {
        get { return _instance.health; }
        set
        {
			// Health never drops below zero; a negative value is stored as 0.
			if(value < 0){
				_instance.health = 0;
			}
			else{
				_instance.health = value;
			}
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
            Mana = 0;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public static PlayerController Player
    {
        get { return _instance.player; }
    }
    //Clears the enemies and speeds up spawns when the Mana is at its limit
    void Update()
    {
	    // The setter clamps mana, so any addition that would pass 1 lands on exactly 1 and this
	    // check catches it.
	    if(Mana == 1){
		    EntityManager.DestroyAll();
			Mana = 0;
			Wave++;
			// Each wave multiplies the spawn wait bounds by 0.98 and raises the spawn count bounds
			// by 0.5; after ten waves a 2 to 4 second wait becomes about 1.63 to 3.27 seconds.
			EntityManager._instance.TimeBetweenSpawn.Min *= 0.98f;
                EntityManager._instance.TimeBetweenSpawn.Max *= 0.98f;
                EntityManager._instance.NumberOfSpawns.Min += 0.5f;
                EntityManager._instance.NumberOfSpawns.Max += 0.5f;
	    }
    }
}
