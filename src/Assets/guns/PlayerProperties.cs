/*
 * Keeps the player's ammo, armor, grenade and health values and restores the chosen weapon from
 * PlayerPrefs, storing a default when the saved choice is not valid.
 */
using UnityEngine;
[System.Serializable]
public class PlayerProperties : MonoBehaviour
{
	public PlayerRotation SPlayerRotation;
	public GameObject GunTT;
	public GameObject GunMachine;
	public GameObject RL;
	public int playerAmmos;
	public int playerArmorPower;
	public int playerGernadesHave;
	public float playerHealth;
	public virtual void Start ()
	{
		playerAmmos = 30;
		playerArmorPower = 0;
		playerGernadesHave = 0;
		playerHealth = 1000;
	}
	public virtual void savePlayerProperties ()
	{
		print ("savePlayerProperties");
	}
	public virtual void loadPlayerProperties ()
	{
		// A stored 1 selects the TT and a stored 2 selects the machine gun, activating only that
		// gun's object.
		if (PlayerPrefs.GetInt ("SelectedGun") == 1) {
			SPlayerRotation.SelWeapon = SPlayerRotation.WEAPON_TT;
			GunTT.SetActive (true);
			GunMachine.SetActive (false);
		} else {
			if (PlayerPrefs.GetInt ("SelectedGun") == 2) {
				SPlayerRotation.SelWeapon = SPlayerRotation.WEAPON_GUN;
				GunMachine.SetActive (true);
				GunTT.SetActive (false);
			} else {
				// Any other value, including 0 from a missing key, selects the TT and saves 1, but
				// leaves both gun objects' active states unchanged.
				SPlayerRotation.SelWeapon = SPlayerRotation.WEAPON_TT;
				PlayerPrefs.SetInt ("SelectedGun", 1);
				PlayerPrefs.Save ();
			}
		}
	}
}
