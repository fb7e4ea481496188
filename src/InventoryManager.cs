/*
 * Keeps the player's coin balance in PlayerPrefs under player_balance through one scene-persistent
 * instance. It raises onBalanceUpdateEvent with the new balance after each change, on Start and
 * after each scene load. Challenge fees, rewards and the kung fu unlock all go through it.
 */
using UnityEngine;

public class InventoryManager : MonoBehaviour
{
	public delegate void onBalanceUpdate(int balance);
	public static event onBalanceUpdate onBalanceUpdateEvent;
	public static InventoryManager Instance
	{
		get { return instance; }
	}

	private static InventoryManager instance = null;

	void Awake()
	{
		// The first instance becomes the shared one and survives scene loads; a later copy
		// destroys its own object.
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			Destroy (gameObject);
		}
		if (!PlayerPrefs.HasKey ("first_game"))
		{
			// grant starting coins for the first challenge
			AddPlayerBalance (Constants.TURKEY_WAR_FEE);
			PlayerPrefsX.SetBool ("first_game", true);
		}
		DontDestroyOnLoad (gameObject);
	}

	// Use this for initialization
	void Start ()
	{
		if (onBalanceUpdateEvent != null)
		{
			onBalanceUpdateEvent (GetPlayerBalance ());
		}
	}

	void OnLevelWasLoaded(int level)
	{
		if (onBalanceUpdateEvent != null)
		{
			onBalanceUpdateEvent (GetPlayerBalance ());
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void AddPlayerBalance(int amount)
	{
		int balance = GetPlayerBalance () + amount;
		PlayerPrefs.SetInt ("player_balance", balance);
		if (onBalanceUpdateEvent != null)
		{
			onBalanceUpdateEvent (balance);
		}
	}

	public void RemovePlayerBalance(int amount)
	{
		int balance = GetPlayerBalance () - amount;
		// Balance is clamped at zero: removing 50 from 30 stores 0.
		if (balance < 0)
		{
			balance = 0;
		}
		PlayerPrefs.SetInt ("player_balance", balance);
		if (onBalanceUpdateEvent != null)
		{
			onBalanceUpdateEvent (balance);
		}
	}

	public int GetPlayerBalance()
	{
		if (PlayerPrefs.HasKey ("player_balance"))
		{
			return PlayerPrefs.GetInt ("player_balance");
		}
		return 0;
	}

	public bool UnlockKungfuTeam(bool isReward)
	{
		// An unlocked team returns true without charging, and a reward unlocks it for free.
		// Otherwise the fee is charged only when the balance covers it; if it does not, the method
		// returns false.
		if (IsKungFuUnlocked ())
		{
			return true;
		}
		if (isReward)
		{
			PlayerPrefsX.SetBool ("player_unlock_kungfu", true);
			return true;
		}
		if (GetPlayerBalance () >= Constants.PLAYER_UNLOCK_KUNGFU_FEE)
		{
			PlayerPrefsX.SetBool ("player_unlock_kungfu", true);
			RemovePlayerBalance (Constants.PLAYER_UNLOCK_KUNGFU_FEE);
			return true;
		}
		Debug.LogError ("Error: Unable to unlock kung fu team. Insufficient balance!");
		return false;
	}

	public bool IsKungFuUnlocked()
	{
		return PlayerPrefsX.GetBool ("player_unlock_kungfu");
	}
}
