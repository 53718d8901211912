/*
 * Opens the shop popup and refreshes its gold display when the player's ship enters this trigger;
 * leaving the trigger only writes a log line.
 */
using UnityEngine;

public class PiratePort : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider coll)
    {
        Debug.Log("!!!!!!!!");
        // GetComponentInParent also searches the collider's ancestors, so colliders on child parts
        // of the ship count; the null test first keeps an unrelated collider from matching a null
        // player ship.
        if ((coll.transform.gameObject.GetComponentInParent<GameShip>() != null) && (coll.transform.gameObject.GetComponentInParent<GameShip>() == GameManager.Instance.playerShip))
        {
            GuiManager.instance.shopPopup.SetActive(true);
            GuiManager.instance.UpdateShopGold();
            Debug.Log("22222222222");
        }
    }

    private void OnTriggerExit(Collider coll)
    {
        if ((coll.transform.gameObject.GetComponentInParent<GameShip>() != null) && (coll.transform.gameObject.GetComponentInParent<GameShip>() == GameManager.Instance.playerShip))
        {
            Debug.Log("333333");
        }
    }
}
