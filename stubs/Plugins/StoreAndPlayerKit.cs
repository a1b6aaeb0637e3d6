// Stand-ins for the weapon store and player kit (DBStoreController, WeaponInfo, PlayerSprint, target):
// the members the scripts call, holding the state the real kit would hold.
using UnityEngine;

public class DBStoreController : MonoBehaviour
{
	public static DBStoreController singleton;
	public static bool storeActive;
	public float balance;

	void Awake()
	{
		singleton = this;
	}
}

public class WeaponInfo : MonoBehaviour
{
	public string gunName;
	public bool owned;
}

public class PlayerSprint : MonoBehaviour
{
	bool sprinting;

	/// <summary>The kit's player runs while this is on.</summary>
	public bool SprintBool
	{
		get { return sprinting; }
		set
		{
			sprinting = value;
			Host.Print("[player kit] sprint " + (value ? "on" : "off"));
		}
	}
}

public class target : MonoBehaviour
{
	/// <summary>Set by the kit's weapons when the target is hit.</summary>
	public bool dead;
}
