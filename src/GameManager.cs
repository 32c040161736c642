/*
 * Drives a round of play through a fixed-step state machine held in the static gameState field, so
 * any script can move the round on by writing that field or calling setState. FixedUpdate sets up
 * the level for the selected mode, hands each step to LevelManager while playing, and on game over
 * or pause grows the matching panel step by step until it is full size. The game-over path reads
 * the mode's score counter from LevelManager's static fields, shows at most one cup by threshold,
 * stores earned cup flags and adds the round's coins to the saved total. Awake caches the panels
 * and images by tag and hides them, which Unity runs before any FixedUpdate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Each Initialize or Resume state does one setup step, or a multi-step animation, then hands
	/// over to a steady state; GamePause and GameOver do nothing until something writes a new
	/// state.
	/// </summary>
	public enum GameState
	{
		InitializeGameScreen,
		ResumeGameScreen,
		GameScreen,
		InitializeGameOver,
		GameOver,
		InitializeGamePause,
		GamePause
	}

	public LevelManager levelScript;
	public GameObject canvas;

	public GameObject TitleScreenCanvas;

	private float timer;
	private float fadeTimer;
	private float timerBlink;

	private bool fadeTitleScreen;

	private GameObject gameOverScreen;
	private GameObject pauseScreen;

	private GameObject bestScoreIndicator;

	public GameObject companyLogoPrefab;

	private GameObject ui_gameover_img_clock;
	private GameObject ui_gameover_img_person;
	private GameObject ui_gameover_img_chopper;
	private GameObject ui_gameover_img_tank;
	private GameObject ui_gameover_img_kid;

	private GameObject ui_gameover_img_coppercup;
	private GameObject ui_gameover_img_silvercup;
	private GameObject ui_gameover_img_goldencup;
	private GameObject companyLogo;

	public GameObject titlePrefab;
	private GameObject title;

	private bool cameFromGame;

	/// <summary>
	/// Static, so the state is shared by every GameManager instance and other scripts can read or
	/// write it without a reference.
	/// </summary>
	public static GameState gameState;


	void Awake() {

		// Replaces any inspector value with the LevelManager on this same GameObject, so both
		// components must sit on one object.
		levelScript = GetComponent<LevelManager>();
		Cursor.visible = true;
		PlayerPrefs.SetInt("",0);
		// FindGameObjectWithTag only returns active objects, so each tag looked up here must be on
		// an active object when Awake runs, and all lookups must come before the panels are hidden
		// below.
		gameOverScreen = GameObject.FindGameObjectWithTag("gameOverScreen");

		ui_gameover_img_clock = GameObject.FindGameObjectWithTag("ui_gameover_img_clock");
		ui_gameover_img_person = GameObject.FindGameObjectWithTag("ui_gameover_img_person");
		ui_gameover_img_chopper = GameObject.FindGameObjectWithTag("ui_gameover_img_chopper");
		ui_gameover_img_tank = GameObject.FindGameObjectWithTag("ui_gameover_img_tank");
		ui_gameover_img_kid = GameObject.FindGameObjectWithTag("ui_gameover_img_kid");

		ui_gameover_img_coppercup = GameObject.FindGameObjectWithTag("ui_gameover_img_coppercup");
		ui_gameover_img_silvercup = GameObject.FindGameObjectWithTag("ui_gameover_img_silvercup");
		ui_gameover_img_goldencup = GameObject.FindGameObjectWithTag("ui_gameover_img_goldencup");
		pauseScreen = GameObject.FindGameObjectWithTag("pauseScreen");

		bestScoreIndicator = GameObject.FindGameObjectWithTag("ui_gameover_img_bestscore");

		// Hidden only after every lookup above, because once inactive the panels could no longer
		// be found by tag.
		gameOverScreen.SetActive(false);
		pauseScreen.SetActive(false);

		// Starting in this state makes the first FixedUpdate build the level.
		gameState = GameState.InitializeGameScreen;
	}


	void FixedUpdate () {
		switch(gameState) {
		case GameState.InitializeGameScreen:
			// Each branch passes on the constant it matched; a mode value outside these five sets
			// up no level, but the state still moves on to GameScreen.
			switch(Constants.SELECTED_GAMEMODE) {
			case Constants.GAMEMODE_JUSTSURVIVE:
				levelScript.LevelSetup(Constants.GAMEMODE_JUSTSURVIVE);
				break;
			case Constants.GAMEMODE_TAKEALLYOUCAN:
				levelScript.LevelSetup(Constants.GAMEMODE_TAKEALLYOUCAN);
				break;
			case Constants.GAMEMODE_CHOPPERRAMPAGE:
				levelScript.LevelSetup(Constants.GAMEMODE_CHOPPERRAMPAGE);
				break;
			case Constants.GAMEMODE_LANDFURY:
				levelScript.LevelSetup(Constants.GAMEMODE_LANDFURY);
				break;
			case Constants.GAMEMODE_RUNKIDRUN:
				levelScript.LevelSetup(Constants.GAMEMODE_RUNKIDRUN);
				break;

			}

			gameOverScreen.SetActive(false);
			pauseScreen.SetActive(false);
			gameState = GameState.GameScreen;
			// Resets LevelManager's static countdown and level phase, so a new round starts from
			// threeSet and FirstPlayTime rather than from whatever the last round left.
			LevelManager.countDownState = LevelManager.CountDownState.threeSet;
			LevelManager.levelState = LevelManager.LevelState.FirstPlayTime;

			break;
		case GameState.ResumeGameScreen:
			pauseScreen.SetActive(false);
			// Unlike the fresh start above, this leaves countDownState as it is and sets the level
			// phase to Continue.
			LevelManager.levelState = LevelManager.LevelState.Continue;
			gameState = GameState.GameScreen;
			break;
		case GameState.GameScreen:
			// All gameplay per fixed step is left to LevelManager; leaving this state is up to
			// code that writes gameState.
			levelScript.levelUpdate();
			break;
		// This state repeats every step until the panel reaches full scale, so the cup checks
		// and score text run again on each step of the animation.
		case GameState.InitializeGameOver:

			gameOverScreen.SetActive(true);

			// Every mode icon and cup is hidden first, so only those chosen below are visible even
			// though this block reruns on each animation step.
			ui_gameover_img_clock.SetActive(false);
			ui_gameover_img_person.SetActive(false);
			ui_gameover_img_chopper.SetActive(false);
			ui_gameover_img_tank.SetActive(false);
			ui_gameover_img_kid.SetActive(false);

			ui_gameover_img_coppercup.SetActive(false);
			ui_gameover_img_silvercup.SetActive(false);
			ui_gameover_img_goldencup.SetActive(false);

			switch(LevelManager.gameType) {
				case Constants.GAMEMODE_JUSTSURVIVE:
					// The three bands do not overlap and the copper band excludes its lower bound,
					// so at most one cup shows: a timePoints of 100 earns none, 450 earns silver
					// and 800 earns gold.
					if(LevelManager.timePoints > 100 && LevelManager.timePoints < 400) {
						ui_gameover_img_coppercup.SetActive(true);
						// Flags are only ever set to 1 and never cleared here, so an earned cup
						// stays recorded after later, lower scores.
						PlayerPrefs.SetInt("gamemod1_cup1",1);
					}
					if(LevelManager.timePoints >= 400 && LevelManager.timePoints < 800) {
						ui_gameover_img_silvercup.SetActive(true);
						PlayerPrefs.SetInt("gamemod1_cup2",1);
					}
					if(LevelManager.timePoints >= 800) {
						ui_gameover_img_goldencup.SetActive(true);
						PlayerPrefs.SetInt("gamemod1_cup3",1);
					}

					// This lookup runs after the panel is made active above, since tag lookup only
					// finds active objects.
					GameObject.FindGameObjectWithTag("ui_gameover_val_youscore").GetComponent<Text>().text = LevelManager.timePoints.ToString();
					ui_gameover_img_clock.SetActive(true);
					break;
				case Constants.GAMEMODE_TAKEALLYOUCAN:
					// Same pattern with person counts: above 20 gives copper, 60 gives silver and
					// 100 or more gives gold.
					if(LevelManager.personPoints > 20 && LevelManager.personPoints < 60) {
						ui_gameover_img_coppercup.SetActive(true);
						PlayerPrefs.SetInt("gamemod2_cup1",1);
					}
					if(LevelManager.personPoints >= 60 && LevelManager.personPoints < 100) {
						ui_gameover_img_silvercup.SetActive(true);
						PlayerPrefs.SetInt("gamemod2_cup2",1);
					}
					if(LevelManager.personPoints >= 100) {
						ui_gameover_img_goldencup.SetActive(true);
						PlayerPrefs.SetInt("gamemod2_cup3",1);
					}

					GameObject.FindGameObjectWithTag("ui_gameover_val_youscore").GetComponent<Text>().text = LevelManager.personPoints.ToString();
					ui_gameover_img_person.SetActive(true);
					break;
				case Constants.GAMEMODE_CHOPPERRAMPAGE:
					// Chopper and tank modes share limits: above 15 copper, from 30 silver, from
					// 60 gold.
					if(LevelManager.chopperPoints > 15 && LevelManager.chopperPoints < 30) {
						ui_gameover_img_coppercup.SetActive(true);
						PlayerPrefs.SetInt("gamemod3_cup1",1);
					}
					if(LevelManager.chopperPoints >= 30 && LevelManager.chopperPoints < 60) {
						ui_gameover_img_silvercup.SetActive(true);
						PlayerPrefs.SetInt("gamemod3_cup2",1);
					}
					if(LevelManager.chopperPoints >= 60) {
						ui_gameover_img_goldencup.SetActive(true);
						PlayerPrefs.SetInt("gamemod3_cup3",1);
					}

					GameObject.FindGameObjectWithTag("ui_gameover_val_youscore").GetComponent<Text>().text = LevelManager.chopperPoints.ToString();
					ui_gameover_img_chopper.SetActive(true);
					break;
				case Constants.GAMEMODE_LANDFURY:
					if(LevelManager.tankPoints > 15 && LevelManager.tankPoints < 30) {
						ui_gameover_img_coppercup.SetActive(true);
						PlayerPrefs.SetInt("gamemod4_cup1",1);
					}
					if(LevelManager.tankPoints >= 30 && LevelManager.tankPoints < 60) {
						ui_gameover_img_silvercup.SetActive(true);
						PlayerPrefs.SetInt("gamemod4_cup2",1);
					}
					if(LevelManager.tankPoints >= 60) {
						ui_gameover_img_goldencup.SetActive(true);
						PlayerPrefs.SetInt("gamemod4_cup3",1);
					}

					GameObject.FindGameObjectWithTag("ui_gameover_val_youscore").GetComponent<Text>().text = LevelManager.tankPoints.ToString();
					ui_gameover_img_tank.SetActive(true);
					break;
				case Constants.GAMEMODE_RUNKIDRUN:
					// Kid counts: above 20 copper, from 40 silver, from 80 gold.
					if(LevelManager.kidPoints > 20 && LevelManager.kidPoints < 40) {
						ui_gameover_img_coppercup.SetActive(true);
						PlayerPrefs.SetInt("gamemod5_cup1",1);
					}
					if(LevelManager.kidPoints >= 40 && LevelManager.kidPoints < 80) {
						ui_gameover_img_silvercup.SetActive(true);
						PlayerPrefs.SetInt("gamemod5_cup2",1);
					}
					if(LevelManager.kidPoints >= 80) {
						ui_gameover_img_goldencup.SetActive(true);
						PlayerPrefs.SetInt("gamemod5_cup3",1);
					}
					GameObject.FindGameObjectWithTag("ui_gameover_val_youscore").GetComponent<Text>().text = LevelManager.kidPoints.ToString();
					ui_gameover_img_kid.SetActive(true);
					break;
			}

			// Coins earned this round are shown whatever the mode.
			GameObject.FindGameObjectWithTag("ui_gameover_val_youget").GetComponent<Text>().text = LevelManager.coinsPoints.ToString();

			// The panel grows by 0.08 per fixed step on both axes. From a scale of 0 it passes 1
			// on the 13th step, and the next step clamps it to 1 and leaves the state, about 14
			// steps in all. Nothing in this class shrinks it back.
			if(gameOverScreen.GetComponent<RectTransform>().localScale.x < 1) {
				gameOverScreen.GetComponent<RectTransform>().localScale = new Vector3(gameOverScreen.GetComponent<RectTransform>().localScale.x + 0.08f, gameOverScreen.GetComponent<RectTransform>().localScale.y + 0.08f, 1);
			} else {
					gameOverScreen.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
					// The saved total grows by coinsPoints once, on the step that ends the
					// animation.
					PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + LevelManager.coinsPoints);
					gameState = GameState.GameOver;
				}

			break;
		case GameState.InitializeGamePause:

			pauseScreen.SetActive(true);

			// Same growth as the game-over panel, but reaching full size only switches the state;
			// scores and coins are not touched.
			if(pauseScreen.GetComponent<RectTransform>().localScale.x < 1) {
				pauseScreen.GetComponent<RectTransform>().localScale = new Vector3(pauseScreen.GetComponent<RectTransform>().localScale.x + 0.08f, pauseScreen.GetComponent<RectTransform>().localScale.y + 0.08f, 1);
			} else {
				pauseScreen.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
				gameState = GameState.GamePause;
			}

			break;
		case GameState.GamePause:
			// Idle: nothing happens until setState or a direct write changes gameState, for
			// example to ResumeGameScreen after a pause.
			break;
		case GameState.GameOver:
			break;
		}
	}

	/// <summary>
	/// Writes the static field, so the change is acted on in the next FixedUpdate.
	/// </summary>
	public void setState(GameState state) {
		gameState = state;
	}
}
