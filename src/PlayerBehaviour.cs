using UnityEngine;

public class PlayerBehaviour : MonoBehaviour {

	//variáveis do player
	public Transform mesh;
	public bool onFly = false;
	public static bool lifeLoss;
	public int jumpForce;
	
	//pra inicilaizar o jogador
	public static bool inGame = false; //variavel de inicialização do player
	private Animator animationPlayer; // animation controller
	private bool AdActive = false;
	private bool click = false;
	public bool lifeLOSS;
	public bool pause;
	public bool kill;

	//funções referentes a velocidade do jogo
	public static float SpeedRate;
	public float SpeedRateEditor;

	//itens para o reset
	public static bool trapReset;
	public static bool scoreReset;
	public static bool animChooser;
	public float timetoreset;
	
	//lógica do spawn (posição inicial do player)
	private Vector2 aspect;
	public static float spawnX;
	public static float spawnY;
	public static double positionX;
	public static double positionY;
	
	//rockêts
	public static int rockAlive;
	public int ROCKALIVE;
	public static bool killrocks;
	
	//itens para o pause e unpause
	public bool resetHighScore;
	
	//configuração do som
	public bool MudarCenario;
	public int cenario;
	private Animator muteanim;
	public static int pontosPlayer;

	//configuracao do dificultlevel
	public bool isLifeEnabled;
	public bool isDifEnabled;
	public int diflevel;
	public static int dificultlevel;
	public int maxdiflevel;
	public float diftime;
	public float difrate;
	private float startspeedrate;
	private bool firstplay = false;

	public GameObject playagain;
	public GameObject leaderboard;
	public GameObject muteButton;
	public GameObject rockSpawner;
	public GameObject lifespawner;
	private Vector3 btJointPos1;
	private Vector3 btJointPos2;
	public float numeroJointPos2;

	// Use this for initialization
	void Start () {

		muteanim = muteButton.GetComponent<Animator> ();

		animationPlayer = mesh.GetComponent<Animator> ();

		_MainCamera.camera.aspect = 1.7f;

		//faz um ajuste da letra para qualquer resolução da tela
		double sizeRate = skin.button.fontSize;
		double fontSize = ((Screen.width * sizeRate) / 1280);
		skin.button.fontSize = (int) fontSize;
		skin.label.fontSize = (int)fontSize;

		btJointPos1 = muteButton.transform.position;
		muteButton.transform.position = new Vector3 (btJointPos1.x, numeroJointPos2, btJointPos1.z);
		btJointPos2 = muteButton.transform.position;

		SpeedRate = SpeedRateEditor;
		startspeedrate = SpeedRateEditor;

		if (!PlayerPrefs.HasKey ("muted")) {
			PlayerPrefs.SetInt ("muted", 1);
			PlayerPrefs.Save();
		}
		if (PlayerPrefs.GetInt ("muted") == 0) {
			AudioListener.pause = true;
			muteanim.SetBool("mutebool", true);
		}
		if(PlayerPrefs.GetInt("muted") == 1){
			AudioListener.pause = false;
			muteanim.SetBool("mutebool", false);
		}

		rockSpawner.SetActive (false);
		if (isLifeEnabled) {
			lifespawner.SetActive (false);
		}

		//seta o jogo como não pausado
		pause = false;

		//seta inGame e killrocks para falso, nescessário dependendo da cena
		PlayerBehaviour.inGame = false;
		PlayerBehaviour.killrocks = false;

		//seta a velocidade para 0 para segurar a capivara
		GetComponent<Rigidbody2D>().velocity = new Vector2 (0, 0);

		//pega uma refencia da posição que o player aparece e salva
		PlayerBehaviour.spawnX = transform.position.x;
		PlayerBehaviour.spawnY = transform.position.y;
		Debug.Log ("spawnX = " + spawnX + " spawnY = " + spawnY);

		//seta pontos para 0 até que hajá alguma pontuação
		PlayerBehaviour.pontosPlayer = 0;

		//android
		startCount = 0;
		overCount = 0;
		diflevel = 1;
		
	}

	// Update is called once per frame
	void Update () {
		PlayerBehaviour.dificultlevel = diflevel;

		//funções fisicas
		if (inGame) {

			// define se o player esta pulando para chamar a animação
			animationPlayer.SetBool("callJump", onFly);

			//coleta a posição para verificar a morte na função seguinte
			Vector3 pos = transform.position;
			PlayerBehaviour.positionX = transform.position.x;
			PlayerBehaviour.positionY = transform.position.y;

			//verificação da morte
			if (pos.x < -9.5f) {
				PlayerBehaviour.lifeLoss = true;
			} else {
				PlayerBehaviour.lifeLoss = false;
			}

			//força o player a pular
			if (!lifeLoss) {
				if (Input.GetMouseButtonDown(0)){
					//inicia o pulo do jogador
					click = true;
				}

				if(startCount == 0) {
					//inicializa o rock spawner
					if(isDifEnabled == true && diflevel < maxdiflevel) {
						InvokeRepeating ("DifficultyIncrease", diftime, diftime);
					}
					muteButton.transform.position = btJointPos1;
					rockSpawner.SetActive(true);
					if(isLifeEnabled == true) {
						lifespawner.SetActive(true);
					}
					leaderboard.SetActive(false);
					startCount ++;
				}
			}
			//quando o player morre essa função aumenta o if um e impede ele de bugar
			if (PlayerBehaviour.lifeLoss && overCount == 0) {
					//para a função da dificuldade
					CancelInvoke();
					rockSpawner.SetActive(false);
					leaderboard.SetActive(true);
				if (isLifeEnabled == true) {
					lifespawner.SetActive(false);
				}
					SpeedRate = startspeedrate; //reseta a velocidade para seu estado natural
					overCount ++;
					Over ();
			}
		}else {
			leaderboard.SetActive(false);
		}

		SpeedRateEditor = SpeedRate; //essa função apenas mostrar a velocidade no editor

		//configuracao do som
		if (PlayerPrefs.GetInt ("muted") == 0) {
			AudioListener.pause = true;
			muteanim.SetBool("mutebool", true);
		}
		if(PlayerPrefs.GetInt("muted") == 1){
			AudioListener.pause = false;
			muteanim.SetBool("mutebool", false);
		}

		//mostra o número de rockets no editor
		ROCKALIVE = PlayerBehaviour.rockAlive;

		//serve para mostrar se o player morreu no editor
		lifeLOSS = PlayerBehaviour.lifeLoss;

		//funções que funcionam apenas no editor
		if (Application.isEditor) {
			//da kill no player
			if (kill) {
				transform.position = new Vector2 (-10, 0);
				kill = false;
			}
			//pausa o jogo
			if (pause) {
				pause = false;
				Pause ();
			}
			//reseta o highscore
			if (resetHighScore) {
				PlayerPrefs.SetInt ("HighScore", 0);
				resetHighScore = false;
				Debug.Log ("Higs Score set to 0");
		    }
		}
		//abre a pergunta de sair do jogo (botao voltar no android)
		if (Input.GetKeyDown (KeyCode.Escape)) {
			exitDialog = 1;
			Time.timeScale = 0;
		}
		Advertisement ();
	}

	public GUISkin skin;

	int exitDialog;

	void OnGUI() {
		if (exitDialog == 1) {
			GUI.skin = skin;
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height),"");
			GUI.Label(new Rect((Screen.width*1/4), (Screen.height*1/6), (Screen.width*2/4), (Screen.height*1/6)), "Are you sure you want to exit the game?");
			if(GUI.Button(new Rect((Screen.width/4), (Screen.height*3/8), (Screen.width/2), (Screen.height/8)), "Yes")) {
				Application.Quit();
			}
			if(GUI.Button(new Rect((Screen.width/4), (Screen.height*4/8), (Screen.width/2), (Screen.height/8)), "No")) {
				exitDialog = 0;
				Time.timeScale = 1;
			}
		}
	}


	void DifficultyIncrease () {
		if(diflevel < maxdiflevel && isDifEnabled == true) {
			SpeedRate += difrate;
			diflevel ++;
		}
	}


	void FixedUpdate () {
		// verifica se o player está no chao
		if (GetComponent<Rigidbody2D>().velocity.y != 0 && onFly) {
			onFly = true;
		} else {
			onFly = false;
		}

		//pulo
		if (click) {
			click = false;
			if (!onFly && !lifeLoss && inGame) {
				GetComponent<Rigidbody2D>().velocity = new Vector2 (0, 0);
				GetComponent<Rigidbody2D>().velocity = new Vector2 (0, jumpForce);
				onFly = true;
			}
		}
	}
	public void StartGame () {
		PlayerBehaviour.inGame = true;
		onFly = true;
		GetComponent<Rigidbody2D>().velocity = new Vector2 (0, 0);

		Debug.Log ("Game Start");
	}

	void Advertisement () {
	}
	void Over () {


		muteButton.transform.position = btJointPos2;

		//retorna o player para o lado esquerdo
		Vector3 pos = transform.position;
		pos.x = -13;
		pos.y = -2;
		transform.position = pos;

		PlayerBehaviour.animChooser = true;
		SoundController.playSound (soundsGame.over);
		Debug.Log("Game Over!");
	
		deathcount.deaths ++;
		PlayerPrefs.SetInt ("deathcount", deathcount.deaths);
		PlayerPrefs.Save ();
	}

	public void OpenPlaySotre () {
		Application.ExternalEval(
						"window.open('http://play.google.com/store/apps/details?id=com.garnevik.capivara','_top')"
						);
	}

	//////////////////////////////////////////////////////
	///                   F U N C O E S
	//////////////////////////////////////////////////////
	public void Reset () {
		if (PlayerBehaviour.lifeLoss) {
			Debug.Log ("game reseting...");
			if (MudarCenario) {
				Cenario();
			}

			//força todas as rockets a sumirem
			PlayerBehaviour.killrocks = true;

			//reseta o player
			onFly = true;

			//chama o reseta da armadilha que se autodestroi
			PlayerBehaviour.trapReset = true;
			//resetar o score
			PlayerBehaviour.scoreReset = true;

			//reseta o leaderboard log tryer
			leaderboardscript.tryedlog = false;
			ScoreController.NewHighScorenotification = false;

			//corrige o erro de pulo após a morte
			click = false;
			
			//reseta a dificuldade das rockets
			diflevel = 1;

			//reseta a variável que conta a quantidade de rockets ativas
			PlayerBehaviour.rockAlive = 0;

			//reseta pontos adicionais
			PlayerBehaviour.pontosPlayer = 0;

			//android
			startCount = 0;
			overCount = 0;

			//android
			ScoreController.iscore = 0;

			//respawna o player em seu lugar original
			//para saber a posição original consulte a função start
			Vector3 pos = transform.position;
			pos.x = PlayerBehaviour.spawnX;
			pos.y = PlayerBehaviour.spawnY;
			transform.position = pos;
			Debug.Log ("spawned");

			//seta lifeloss para falso, nescessário dependendo da cena
			PlayerBehaviour.lifeLoss = false;

		}
	}
	public GameObject _MainCamera;
	public GameObject _SunLight;
	public GameObject _Sky;
	public GameObject _LensFlare;
	public Vector3 _SkyPositionDay;
	public Vector3 _SkyPositionNoon;
	public Color cameranoite;
	public Color cameradia;
	public Color camerapordosol;
	public Color lightNoon;
	void Cenario () {
		cenario = Random.Range(1, 7);
		if (cenario == 1 | cenario == 4) {
			CenarioNoite();
		}
		if (cenario == 2 | cenario == 5) {
			CenarioDia();
		}
		if (cenario == 3 | cenario == 6) {
			CenarioPorDoSol();
		}
		if (cenario == 7) {
			Cenario ();
		}
	}
	void CenarioDia() {
		Debug.Log ("**CENARIO** mudando para dia");
		//muda o cenário
		_Sky.transform.position = _SkyPositionDay;
		_MainCamera.camera.backgroundColor = cameradia;
		_SunLight.light.intensity = 0.16f;
		_SunLight.light.color = Color.white;
		SpriteRenderer skyrender = _Sky.GetComponent<SpriteRenderer> ();
		skyrender.enabled = true;
		_LensFlare.SetActive (true);
	}
	void CenarioNoite () {
		Debug.Log ("**CENARIO** mudando para noite");
		_Sky.transform.position = _SkyPositionDay;
		_MainCamera.camera.backgroundColor = cameranoite;
		_SunLight.light.intensity = 0.13f;
		_SunLight.light.color = Color.white;
		SpriteRenderer skyrender = _Sky.GetComponent<SpriteRenderer> ();
		skyrender.enabled = false;
		_LensFlare.SetActive (false);
	}
	void CenarioPorDoSol() {
		Debug.Log ("**CENARIO** mudando para por do sol");
		_Sky.transform.position = _SkyPositionNoon;
		_MainCamera.camera.backgroundColor = camerapordosol;
		_SunLight.light.intensity = 0.15f;
		_SunLight.light.color = lightNoon;
		SpriteRenderer skyrender = _Sky.GetComponent<SpriteRenderer> ();
		skyrender.enabled = true;
		_LensFlare.SetActive (true);
	}

	void Pause () {
		Debug.Log ("starting pause/unpause");
		Time.timeScale = (Time.timeScale > 0 ? 0 : 1);
		Debug.Log ("paused/unpaused");
	}

	public void Mute () {
		//função para mutar o jogo

		if (AudioListener.pause == false) {
			AudioListener.pause = true;
			PlayerPrefs.SetInt ("muted", 0);
			muteanim.SetBool("mutebool", true);
			PlayerPrefs.Save();
		}else {
			AudioListener.pause = false;
			PlayerPrefs.SetInt ("muted", 1);
			muteanim.SetBool("mutebool", false);
			PlayerPrefs.Save();
		}
	}

	void OnCollisionEnter2D (Collision2D col) {
		if(col.collider.tag == "life" && isLifeEnabled) {
						Vector3 pos = transform.position;
			pos.x = spawnX;
			pos.y = spawnY + 3;
			transform.position = pos;
			SpeedRate += difrate;
			diflevel ++;
			col.gameObject.SetActive(false);
			pontosPlayer += 10;
		}
	}
	//android
	private int startCount = 0;
	private int overCount  = 0;
}
