/*
 * A pause popup: enabling the panel freezes game time through timeScale and disabling restores it.
 * Open shows the panel and toggles the optional next and restart buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupPanel : MonoBehaviour
{

	public Button buttonResume;
	public Button buttonMenu;
	public Button buttonRestart;
	public Button buttonNext;
	public Button buttonFreeGames;
	public Button buttonRateUs;


	void Start ()
	{
	
	}

	public void Close ()
	{
		this.gameObject.SetActive (false);
	}
		
	void OnEnable()
	{
		Time.timeScale = 0;
	}
	void OnDisable()
	{
		Time.timeScale = 1;
	}

	public void Open (bool isNext = true, bool isRestart = true)
	{
		this.gameObject.SetActive (true);
		if (buttonNext != null)
			buttonNext.gameObject.SetActive (isNext);
		if (buttonRestart != null)
			buttonRestart.gameObject.SetActive (isRestart);
			
	}

	
	void Update ()
	{
	
	}
}
