/*
 * Holds inspector-assigned prefab references and has no behaviour of its own: figures,
 * backgrounds, vehicles, the player, pickups and effects are all public fields for other scripts
 * to read. Any field left unassigned in the inspector stays null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelComponent : MonoBehaviour {
	/// <summary>
	/// Four figure variants per setting; the Forest, Egipt and Artic groups repeat the same four
	/// roles in the same order, so code that picks by role can switch settings by group.
	/// </summary>
	public GameObject human_DowntownBoy;
	public GameObject human_DowntownMan;
	public GameObject human_DowntownOldman;
	public GameObject human_DowntownWoman;

	public GameObject human_ForestBoy;
	public GameObject human_ForestMan;
	public GameObject human_ForestOldman;
	public GameObject human_ForestWoman;

	public GameObject human_EgiptBoy;
	public GameObject human_EgiptMan;
	public GameObject human_EgiptOldman;
	public GameObject human_EgiptWoman;

	public GameObject human_ArticBoy;
	public GameObject human_ArticMan;
	public GameObject human_ArticOldman;
	public GameObject human_ArticWoman;

	/// <summary>
	/// One background prefab per setting, matching the four figure groups above.
	/// </summary>
	public GameObject bkgDowntownPrefab;
	public GameObject bkgEgiptPrefab;
	public GameObject bkgForestPrefab;
	public GameObject bkgArticPrefab;

	/// <summary>
	/// Choppers, and the trucks further down, come as Left and Right prefab pairs for each colour,
	/// so both members of a pair need assigning.
	/// </summary>
	public GameObject chopperLeftPrefab;
	public GameObject chopperRightPrefab;

	public GameObject whiteChopperLeftPrefab;
	public GameObject whiteChopperRightPrefab;

	public GameObject brownChopperLeftPrefab;
	public GameObject brownChopperRightPrefab;

	public GameObject blackChopperLeftPrefab;
	public GameObject blackChopperRightPrefab;

	public GameObject player;
	public GameObject playerDisappear;
	public GameObject explosionPrefab;
	public GameObject explosionMinimalPrefab;
	public GameObject enemyBullet;
	public GameObject enemyCannonSmoke;
	public GameObject itemLife;
	public GameObject itemShield;

	public GameObject greenTruckLeftPrefab;
	public GameObject greenTruckRightPrefab;

	public GameObject whiteTruckLeftPrefab;
	public GameObject whiteTruckRightPrefab;

	public GameObject brownTruckLeftPrefab;
	public GameObject brownTruckRightPrefab;

	public GameObject blackTruckLeftPrefab;
	public GameObject blackTruckRightPrefab;

	/// <summary>
	/// Background effect prefabs, kept apart from the bkg scenery prefabs above.
	/// </summary>
	public GameObject bkgUfoEffect;
	public GameObject bkgUfoEffectBullet;
	public GameObject bkgChopperEffectRight;
	public GameObject bkgChopperEffectLeft;
	public GameObject bkgUfosEffect;
	public GameObject bkgFireworkEffect;
}
