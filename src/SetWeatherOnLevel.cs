/*
 * Alternates calm and storm: _timer counts calm time up to stormPeriod, then storm time up to
 * stormDuration, resetting at each switch. With stormPeriod 60 and stormDuration 20 the cycle
 * repeats every 80 seconds.
 */
using UnityEngine;
using DigitalRuby.RainMaker;
public class SetWeatherOnLevel : MonoBehaviour
{
    [SerializeField]
    RainScript rain;

    GameShip player;

    bool storm = false;

    public float stormDuration;
    public float stormPeriod;

    /// <summary>
    /// Public, so setting it in the Inspector shortens the wait before the first storm.
    /// </summary>
    public float _timer;
    
    void Start()
    {
        
    }

    void Update ()
    {
        if(!storm)
        {
            _timer += Time.deltaTime;
            if (_timer > stormPeriod)
            {
                // Make storm
                storm = true;
                _timer = 0;
                ChangeWeather(true);
            }
        }
        else
        {
            _timer += Time.deltaTime;
            if( _timer > stormDuration)
            {
                ChangeWeather(false);
                storm = false;
                _timer = 0;

            }
        }
    }


    /// <summary>
    /// The context menu entry calls ChangeWeather directly without touching storm or _timer, so the
    /// automatic cycle keeps its own schedule.
    /// </summary>
    [ContextMenu("ENABLE RAIN")]
    public void ChangeWeather(bool enableStorm)
    {
        if(enableStorm)
        {
            AudioManager.Instance.storm.Play();
            
            rain.RainIntensity = 1;
            rain.EnableWind = true;
        }
        else
        {
            AudioManager.Instance.storm.Stop();
            
            rain.RainIntensity = 0;
            rain.EnableWind = false;
        }
    }

}
