/*
 * Holds the score, the highscore, the random color palette and the menu Animator state. Start
 * shows the saved highscore and the version, finds the player, rolls a palette and pushes it to
 * the GUI_Color elements, the camera and the player. Enemies call Death and AddScore. ClearScore
 * saves the highscore to PlayerPrefs before zeroing the score. Menu buttons flip the Animator
 * bools or fire ReturnTrigger.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	[Header("Settings")]
	public bool isMuted = false;
	[Header("Game Color")]
	[SerializeField]
	private float gameColorDarkener = 0.3f;

   	[Header("GUI_Menu")]
	[SerializeField]
    private TMPro.TMP_Text highscoreText;
    
	[SerializeField]
    private TMPro.TMP_Text infoText;
    
	
	[Header("GUI_Menu")]
	[SerializeField]
    private TMPro.TMP_Text scoreText;
	private Color gameColor;
    private int score;
	private bool isDead=false;
	private GameObject player;
	public Animator anim;  
    

	// Use this for initialization
	void Start()
	{
		UpdateHighscore();
		if(infoText!=null){
			infoText.text = "Gallalia Selvefen - V" + Application.version;
		}
		// Must come before UpdateColors, which reads player to tint it.
		player=GameObject.FindGameObjectWithTag("Player");
		CreatePalette();
		UpdateColors();
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	public void Death()
    {
		isDead=true;
        anim.SetBool("IsDead", isDead);	
    }
	public void AddScore(int _value){
		score+=_value;
		UpdateScore();
	}

	public void ClearScore(){
		SaveHighscore();
		score=0;		
	}
	private void UpdateScore(){
		 scoreText.text=score.ToString();
	}

	public void SaveHighscore(){
        // GetInt returns 0 for a missing key, so on a first run any positive score is stored.
        if(PlayerPrefs.GetInt("highscore")<score){
               PlayerPrefs.SetInt("highscore",score);
        }
		UpdateHighscore();
    }

	public void UpdateHighscore(){
		// With no saved key the label is blanked rather than showing zero.
		if(highscoreText!=null && PlayerPrefs.HasKey("highscore")){
			 highscoreText.text = "Highscore:" + PlayerPrefs.GetInt("highscore").ToString();
		}else if(highscoreText!=null){
			highscoreText.text = string.Empty;
		}

	}

	public void ToggleMute(){
		isMuted = !isMuted;	
	}

	#region Colors
	public void CreatePalette(){
		float r = Random.Range(0.7f, 1.1f);
		float g = Random.Range(0.6f, 1.1f);
		float b = Random.Range(0.5f, 1.1f);
		// The integer Range excludes 3, so one of the three channels gets a 0.1–0.5 boost; for
		// example, r = 0.9 + 0.3 = 1.2 is clamped to 1 below.
		switch (Random.Range(0, 3)) {
			case 0:
				r += Random.Range(0.1f, 0.5f);
				break;
			case 1:
				g += Random.Range(0.1f, 0.5f);
				break;
			case 2:
				b += Random.Range(0.1f, 0.5f);
				break;
		}
		r = Mathf.Clamp(r, 0.0f, 1.0f);
		g = Mathf.Clamp(g, 0.0f, 1.0f);
		b = Mathf.Clamp(b, 0.0f, 1.0f);

		gameColor = new Color(r, g, b, 100);
	}

	public void UpdateColors(){
		GameObject[] guiColorElements = GameObject.FindGameObjectsWithTag("GUI_Color");

		for (int i = 0; i < guiColorElements.Length; i++)
		{
			// An element may carry an Image, a TMP_Text or both, and each one present gets the
			// darkened color.
			if(guiColorElements[i].GetComponent<UnityEngine.UI.Image>()){
				guiColorElements[i].GetComponent<UnityEngine.UI.Image>().color=gameColor * gameColorDarkener;
			}
			if(guiColorElements[i].GetComponent<TMPro.TMP_Text>()){
				guiColorElements[i].GetComponent<TMPro.TMP_Text>().faceColor=gameColor * gameColorDarkener;
			}
			
		}
		float h,s,v;
		Color newCameraBackgroundColor;

		Color.RGBToHSV(gameColor, out h,  out s, out v);
		// Halving the saturation gives the camera a paler shade of the game color with the same
		// hue and value.
		s*=0.5f;

		 newCameraBackgroundColor=Color.HSVToRGB(h,s,v);
		 Camera.main.backgroundColor=newCameraBackgroundColor;
		player.GetComponent<Player>().SetColor(gameColor*gameColorDarkener);

	}

	public Color GetGameColor(){
		return gameColor;
	}
	#endregion
	#region Animations
	public void PlayGame(){
	
			// Flipping the current value lets one button both enter and leave play, and IsDead is
			// cleared either way.
			bool isPlaying = anim.GetBool("StartGame");
			anim.SetBool("StartGame", !isPlaying);
			isDead=false;
			anim.SetBool("IsDead",isDead);
	}

	public void ToggleAbout(){
		 
		bool isOpen = anim.GetBool("OpenAbout");
			anim.SetBool("OpenAbout", !isOpen);      
    }

	public void ReturnMenu(){
            anim.SetTrigger("ReturnTrigger");      
    }

	#endregion
}
