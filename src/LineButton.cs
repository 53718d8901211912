using UnityEngine;


/// <summary>
/// Holds an id, an image, open and closed sprites and a free-ride flag for inspector setup.
/// </summary>
public class LineButton : MonoBehaviour 
{
    public int id;
    public UnityEngine.UI.Image img;
    public Sprite close;
    public Sprite open;
    public bool isFreeRide;

    private void OnEnable()
    {
    }

    void Open()
    {
    }
}
