/*
 * Stores the volume in PlayerPrefs as a 0–100 integer and caches it as a 0–1 float; a Slider on
 * this object shows it and saves it when destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour
{
    Slider slider;
    void Start()
    {
        slider = GetComponent<Slider>();
        if (slider != null)
        {
            slider.value = (int)(GetVolume() * 100);
        }
    }

    void OnDestroy()
    {
        int value = (int)slider.value;
        PlayerPrefs.SetInt(Keys.SOUNDVALUE, value);
        // Refreshes the cache so later GetVolume calls return the saved value.
        volume = (PlayerPrefs.GetInt(Keys.SOUNDVALUE, 100) / 100f);
    }
    
    /// <summary>
    /// -1 marks the cache as not loaded; GetVolume reads PlayerPrefs once, default 100 giving 1.0,
    /// stored 75 giving 0.75.
    /// </summary>
    static private float volume = -1;
    static public float GetVolume()
    {
        if(volume >= 0)
        {
            return volume;
        }
        volume = (PlayerPrefs.GetInt(Keys.SOUNDVALUE, 100) / 100f);
        return volume;
    }
}
