/*
 * Runs a play button with an avatar and an idle speech label. Each frame it reloads the avatar's
 * animator when the avatar selected in Envirement changes. While isSpeech is on and the button is
 * unclicked, it alternates between a hidden pause of 2 to 10 seconds and a 5 second display of one
 * of two localized prompts. Init places the button and restarts the cycle; IsSelect ends it and
 * starts a slowed animation if the player has hearts.
 */
using UnityEngine;

public class PlayButtonController : MonoBehaviour
{
	[SerializeField]
	private UILabel label_text;
	[SerializeField]
	private GameObject avatar;
	/// <summary>
	/// Avatar last applied to the animator, compared by reference with the current selection every
	/// frame.
	/// </summary>
	private Avatar _avatar;

	public bool isclick;

	public bool isSpeech = true;

	/// <summary>
	/// istext true means the display phase is running; timer_text counts seconds in the current
	/// phase, and text_turm is the pause length drawn for it.
	/// </summary>
	private bool istext;
	private float timer_text;
	private float text_turm;

	void Update()
	{
		if(_avatar != Envirement.Instance.GetSelectAvatar())
		{
			SetAvatar();
		}


		if(isSpeech && !isclick)
		{
			if(!istext)
			{
				// A zero timer marks the start of a pause: a new length is drawn and the label
				// hidden, and the increment at the end of the block moves the timer past zero for
				// the next frame.
				if(timer_text == 0f)
				{
					text_turm = Random.Range(2f, 10f);
					label_text.gameObject.SetActive(false);
				}
				else if(timer_text > text_turm)
				{
					istext = true;
					timer_text = 0f;

					// The integer Random.Range excludes its upper bound, so rand is 0 or 1,
					// picking either prompt with equal odds.
					int rand = Random.Range(0,2);


					if(rand == 0)
					{
						// Each language code selects both the text and a matching bitmap font; any
						// unlisted code falls back to English with Act_Font.
						if(Envirement.Instance.languege.Equals("kor")){
							label_text.bitmapFont = Resources.Load("Fonts/Kor_Font", typeof(UIFont)) as UIFont;
							label_text.text = "준비됐나요?";
						}
						else if(Envirement.Instance.languege.Equals("jap")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "準備はいいですか?";
						}
						else if(Envirement.Instance.languege.Equals("chitrad")){
							label_text.bitmapFont = Resources.Load("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont;
							label_text.text = "準備好了嗎？";
						}
						else if(Envirement.Instance.languege.Equals("chisimp")){
							label_text.bitmapFont = Resources.Load("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont;
							label_text.text = "准备好了吗？";
						}
						else if(Envirement.Instance.languege.Equals("frn")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "Êtes-vous prêt?";
						}
						else if(Envirement.Instance.languege.Equals("ger")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "Sind Sie bereit?";
						}
						else if(Envirement.Instance.languege.Equals("ital")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "Sei pronto?";
						}
						else if(Envirement.Instance.languege.Equals("por")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "Você está pronto?";
						}
						else if(Envirement.Instance.languege.Equals("span")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "Está listo?";
						}
						else if(Envirement.Instance.languege.Equals("rus")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "Вы готовы?";
						}
						else{
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "Are you ready?";
						}
					}
					else
					{
						if(Envirement.Instance.languege.Equals("kor")){
							label_text.bitmapFont = Resources.Load("Fonts/Kor_Font", typeof(UIFont)) as UIFont;
							label_text.text = "시작해 주세요..";
						}
						else if(Envirement.Instance.languege.Equals("jap")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "始めましょう...";
						}
						else if(Envirement.Instance.languege.Equals("chitrad")){
							label_text.bitmapFont = Resources.Load("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont;
							label_text.text = "開始吧...";
						}
						else if(Envirement.Instance.languege.Equals("chisimp")){
							label_text.bitmapFont = Resources.Load("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont;
							label_text.text = "开始吧...";
						}
						else if(Envirement.Instance.languege.Equals("frn")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "S'il vous plaît commencer";
						}
						else if(Envirement.Instance.languege.Equals("ger")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "Bitte starten";
						}
						else if(Envirement.Instance.languege.Equals("ital")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "Inizia, per favore";
						}
						else if(Envirement.Instance.languege.Equals("por")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "Por favor, comece";
						}
						else if(Envirement.Instance.languege.Equals("span")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "Por favor, comienza";
						}
						else if(Envirement.Instance.languege.Equals("rus")){
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "Пожалуйста, начните";
						}
						else{
							label_text.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
							label_text.text = "Please start...";
						}
					}

					label_text.gameObject.SetActive(true);
				}
			}
			else if(istext && timer_text > 5f)
			{
				// Returning before the increment leaves timer_text at exactly zero, so the next
				// frame enters the pause branch and draws a new length.
				istext = false;
				timer_text = 0f;
				return;
			}

			timer_text += Time.deltaTime;
		}
	}

	public void Init(Vector3 pos)
	{
		transform.localPosition = pos;
		isclick = false;
		// timer_text is not reset here, so this display phase ends once the timer passes 5 seconds
		// from its current value, and the label keeps its current state until then.
		istext = true;

		SetAvatar();
	}
	public void SetAvatar()
	{
		_avatar = Envirement.Instance.GetSelectAvatar();

		if(avatar != null)
		{
			// Reads the selected avatar's animatorPath as a Resources path to a
			// RuntimeAnimatorController.
			avatar.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(_avatar.animatorPath, typeof( RuntimeAnimatorController)) as RuntimeAnimatorController;
		}
	}

	public void IsSelect()
	{
		// isclick makes repeated selections do nothing until Init clears it; setting it also halts
		// the speech cycle in Update, leaving the label as it was.
		if(isclick)
			return;

		isclick = true;
		istext = false;
		timer_text = 0f;

		// The animation starts only while playerInfo.heart is positive, and speed 0.01 plays it at
		// one hundredth of normal rate.
		if(Envirement.Instance.playerInfo.heart > 0)
		{
			avatar.GetComponent<Animator>().Play("balloonWaterGet");
			avatar.GetComponent<Animator>().speed = 0.01f;
		}
	}
}
