//Libs:
using UnityEngine;

// CLASSIFICAÇÃO:
// BEST SCORE VS DEATH COUNT 
// (QUASE COMO NO GAME)

public class ScoreController : MonoBehaviour {

	//Controle:
	public static ScoreController Instance;

	//Pontuação global:
	public static int Score;
	/// <summary>
	/// This mirrors the saved "HighScore" key, and Update reloads it every frame.
	/// </summary>
	public static int highScore;

	//login:
	public static bool isloged;

	//leaderboard ids:
	public string leaderboardID;
	/// <summary>
	/// Leaderboard id used for the death count in SubmitLeaderboards.
	/// </summary>
	public string mostdeathsID;

	//new highscore!
	public static bool NewHighScorenotification;

	//gerenciar conquistas:
	public static int iscore;

	//confirmar game rodando:
	public bool PlayGamesActive;



	// Use this for initialization
	void Awake () {
		// The script's guard makes it do nothing unless the hosting page defines the named support
		// object.
		Application.ExternalEval(
						"if(typeof(kongregateUnitySupport) != 'undefined'){ kongregateUnitySupport.initAPI('MyUnityObject', 'OnKongregateAPILoaded');};"
						);

		//inicializa a pontuacao como 0 no inicio do jogo (para não bugar)
		isloged = false;
		ScoreController.Score = 0; 
		if (PlayerPrefs.HasKey ("HighScore") == false) { //reseta o highscore caso não tenha um
			PlayerPrefs.SetInt("HighScore", 0);
		}
		// "reset3" is a one-time marker: the first run without it zeroes HighScore, and later runs
		// skip this.
		if (PlayerPrefs.HasKey ("reset3") == false) { //reseta o highscore caso não tenha um
			PlayerPrefs.SetInt("HighScore", 0);
			PlayerPrefs.SetInt("reset3", 1);
		}
	}
	public void SignIn () {
		if( isloged == true) {
			SignOut();
		}else {
			// The callback sets isloged, so it stays false until authentication reports success.
			Social.localUser.Authenticate((bool success) => {
				if(success == false) 
				{
					Debug.Log("**LOGIN** Login failed!");
					isloged = false;
				}
				if(success == true)
				{
					Debug.Log ("**LOGIN** Login sucefull!");
					isloged = true;
				}
			});
		}
	}
	void SignOut () {
		isloged = false;
	}
	public void ShowLeaderboard () {
		if (isloged) {
			Social.ShowLeaderboardUI ();
		}else {
			// When the user is not signed in, this only raises leaderboardscript.tryedlog.
			leaderboardscript.tryedlog = true;
		}
	}
	public void ShowAchievements () {
		if (isloged) {
			Social.ShowAchievementsUI ();
		}else {
			leaderboardscript.tryedlog = true;
		}
	}


	void Start () {
		iscore = 0;
	}
	void Update () {

		highScore = PlayerPrefs.GetInt ("HighScore");
		
		// This runs every frame of a death. Example: Score 12 against a stored 9 saves 12 and
		// raises the notification once. On the next frame 12 > 12 is false.
		if (PlayerBehaviour.lifeLoss == true) {
			if (ScoreController.Score > ScoreController.highScore) {
				ScoreController.highScore = ScoreController.Score;
				PlayerPrefs.SetInt("HighScore", ScoreController.highScore);
				PlayerPrefs.Save ();
				NewHighScorenotification = true;
			}
			// conquistas sets iscore to 1, so achievements and submissions happen once per death
			// until PlayerBehaviour.Reset sets iscore back to 0.
			if (iscore == 0 && PlayGamesActive == true) {
				conquistas ();
				SubmitLeaderboards ();
			}
		}
		// Handshake with PlayerBehaviour.Reset: the flag is cleared here after Score and the bonus
		// points are zeroed.
		if (PlayerBehaviour.scoreReset == true) {
			ScoreController.Score = 0;
			PlayerBehaviour.pontosPlayer = 0;
			PlayerBehaviour.scoreReset = false;
			Debug.Log ("Score reseted");
		}
		//soma os pontos especiais caso haja algum
		Pontuacao ();
	}

	void Pontuacao () {
		// Zeroing after adding counts each bonus once, such as the 10 points from a life pickup.
		ScoreController.Score = ScoreController.Score + PlayerBehaviour.pontosPlayer;
		PlayerBehaviour.pontosPlayer = 0;
	}


	// Board and achievements

	public void SubmitLeaderboards () {
		// Submits the stored best, not the current Score.
		Application.ExternalCall ("kongregate.stats.submit", "1 - Score", highScore);
			Social.ReportScore (highScore, leaderboardID, (bool successScore) => {
				if (successScore) {
					Debug.Log ("**HIGH SCORE** Score posted!");
				} else {
					Debug.Log ("**HIGH SCORE** Score post failed!");
				}
			});

		Application.ExternalCall ("kongregate.stats.submit", "2 - Deaths", deathcount.deaths);
		Social.ReportScore (deathcount.deaths , mostdeathsID, (bool successDeaths) => {
				if (successDeaths) {
					Debug.Log ("**HIGH SCORE** Deaths posted!");
				} else {
					Debug.Log ("**HIGH SCORE** Deaths post failed!");
				}
			});
	}

	void conquistas () {
		iscore = 1;
		// The thresholds add up. Score 120 reports the 10, 50 and 100 achievements. Score 0
		// reports only the first.
		if (ScoreController.Score == 0) {
			Social.ReportProgress ("YOUR_RLY_ACHIEVEMENT_ID", 100.0, (bool successRLY) => {
				if (successRLY == false) {
					Debug.Log("**ACHIEVEMENT** rly unlock failed");
				}
				if (successRLY == true) {
					Debug.Log("**ACHIEVEMENT** rly unlock sucefull");
				}
			});
		}
		if (ScoreController.Score >= 10) {
			Social.ReportProgress ("YOUR_GETTING_STARTED_ACHIEVEMENT_ID", 100.0, (bool successStarted) => {
				if (successStarted == false) {
					Debug.Log("**ACHIEVEMENT** getting started unock failed");
				}
				if (successStarted == true) {
					Debug.Log("**ACHIEVEMENT** getting started unlock sucefull");
				}
			});
		}
		if (ScoreController.Score >= 50) {
			Social.ReportProgress ("YOUR_PRO_ACHIEVEMENT_ID", 100.0, (bool successPRO) => {
				if (successPRO == false) {
					Debug.Log("**ACHIEVEMENT** pro unock failed");
				}
				if (successPRO == true) {
					Debug.Log("**ACHIEVEMENT** pro unlock sucefull");
				}
			});
		}
		if (ScoreController.Score >= 100) {
			Social.ReportProgress ("YOUR_WOW_ACHIEVEMENT_ID", 100.0, (bool successWOW) => {
				if (successWOW == false) {
					Debug.Log("**ACHIEVEMENT** wow unock failed");
				}
				if (successWOW == true) {
					Debug.Log("**ACHIEVEMENT** wow unlock sucefull");
				}
			});
		}
		if (ScoreController.Score >= 500) {
			Social.ReportProgress ("YOUR_HILLS_ACHIEVEMENT_ID", 100.0, (bool successHills) => {
				if (successHills == false) {
					Debug.Log("**ACHIEVEMENT** hills unock failed");
				}
				if (successHills == true) {
					Debug.Log("**ACHIEVEMENT** hills unlock sucefull");
				}
			});
		}
	}
}
