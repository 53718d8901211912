/*
 * Pauses the game by setting Time.timeScale to 0 while this popup is active and sets it to 1 when
 * it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorPopup : MonoBehaviour
{
    public Text tutorText;
    public Button closeButton;
    void Awake ()
    {

    }

    private void OnEnable()
    {
        Time.timeScale = 0;
    }

    private void OnDisable()
    {
        // Sets 1 rather than restoring a previous value, so any other time scale in effect is
        // lost.
        Time.timeScale = 1;
    }

    public void ShowText(string s)
    {
        gameObject.SetActive(true);
        tutorText.text = s;
    }
    void Update ()
    {
		
	}
}
