/*
 * Shows a text label for a while and then fades its alpha before deactivating itself, in either
 * scaled or unscaled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupInfo : MonoBehaviour
{
    public Text label;

    public float show_time;
    public float flash_time;

    public void Show(string text, Color color)
    {
        gameObject.SetActive(true);
        // Cancels any fade still running so a new message restarts the timing instead of being
        // hidden by the old one.
        StopAllCoroutines();
        label.text = text;
        StopCoroutine(cr_Show(color));
        StartCoroutine(cr_Show(color));
    }

    /// <summary>
    /// Uses unscaledDeltaTime, so the message still fades and closes while Time.timeScale is 0.
    /// </summary>
    public void ShowTimeIndependent(string text)
    {
        gameObject.SetActive(true);
        label.text = text;

        StopAllCoroutines();

        label.text = text;
        StartCoroutine("cr_ShowTimeIndependent");
    }

    IEnumerator cr_ShowTimeIndependent()
    {
        Color col = Color.white;
        float t = show_time;
        label.color = col;
        yield return null;

        while (t > 0)
        {
            yield return null;
            t -= Time.unscaledDeltaTime;

            // Alpha is t / flash_time, so with show_time 2 and flash_time 1 it starts at 2 and
            // only drops below 1 in the last second.
            col.a = t / flash_time;
            label.color = col;
        }
        gameObject.SetActive(false);
    }

    IEnumerator cr_Show(Color color)
    {
        Color col = color;
        float t = show_time;

        label.color = col;

        // Holds the label fully shown for show_time, then fades over another show_time, so the
        // popup lasts twice show_time in scaled seconds.
        yield return new WaitForSeconds(show_time);

        while (t > 0)
        {
            yield return null;
            t -= Time.deltaTime;

            col.a = t / flash_time;
            label.color = col;
        }
        gameObject.SetActive(false);
    }
}
