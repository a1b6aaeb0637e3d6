/*
 * At start, loads each weapon's owned flag from player preferences. When savegame is called, it
 * writes those flags back along with the key counters.
 */
using UnityEngine;

public class SaveGame : MonoBehaviour {

	private WeaponInfo[] AllWeaponsInfo;
	public KeysForSpecialBox keys;
	
	
	// Use this for initialization
	void Start () 
	{
		AllWeaponsInfo = (WeaponInfo[])FindObjectsOfType(typeof(WeaponInfo));
		
		foreach (WeaponInfo _weaponInfo in AllWeaponsInfo)
		{
			if (PlayerPrefs.GetInt(_weaponInfo.gunName, 0) == 1)
			{
				_weaponInfo.owned = true;
			}
			else
			{
				_weaponInfo.owned = false;
			}
		}
	}
	
	/// <summary>
	/// Start must run first so that AllWeaponsInfo is filled. Each gun name becomes a preference
	/// key holding 1 for owned and 0 otherwise.
	/// </summary>
	public void savegame()
	{
		foreach (WeaponInfo _weaponInfo in AllWeaponsInfo)
		{
			if (_weaponInfo.owned == true)
			{
				PlayerPrefs.SetInt(_weaponInfo.gunName, 1);
			}
			else
			{
				PlayerPrefs.SetInt(_weaponInfo.gunName, 0);
			}
		}
		
		PlayerPrefs.SetInt("KeysCollected", keys.NumberOfKeys);
		PlayerPrefs.SetInt("KeysRequired", keys.KeysRequired);
		PlayerPrefs.SetInt("KeysUsed", keys.KeysUsed);
		
		PlayerPrefs.Save();
	}
}
