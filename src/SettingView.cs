/*
 * Settings panel for turning music on or off and setting the volume. Both values are read once
 * from PlayerPrefsTools in InitView, with music on and volume 1 as defaults. After that the fields
 * hold the live state. Each handler updates its field, saves it and passes it to PlaySoundManager.
 * OnOpen redraws the label and slider from the fields, and both the close button and the shadow
 * mask close the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using MIVITO.GameCenter.Scripts.Util;
using MIVITO.GameCenter.Scripts.Video;

public class SettingView : ViewBase
{
    Button btnClose;
    Button btnMusic;
    Slider sldVolume;
    Text lblMusic;

    float volume;
    Button btnMask;
    bool isMusic;

    public SettingView ()
    {
    }

    protected override void InitView ()
    {
        base.InitView ();
        btnClose = GameTools.FindComponent<Button> (this.transform, "GameObject/btnClose");
        btnMusic = GameTools.FindComponent<Button> (this.transform, "GameObject/btnMusic");
        sldVolume = GameTools.FindComponent<Slider> (this.transform, "GameObject/Slider");
        lblMusic = GameTools.FindComponent<Text> (this.transform, "GameObject/btnMusic/Text");
        btnMask = GameTools.FindComponent<Button> (this.transform, "picShadow (1)");

        // Read only here, so a reopened panel shows the values kept in the fields rather than
        // reading storage again.
        isMusic = PlayerPrefsTools.GetBool ("Option_Music_", true);
        volume = PlayerPrefsTools.GetFloat ("Option_Volume", 1);
    }

    public override void OnRegisterEvent ()
    {
        base.OnRegisterEvent ();

        btnClose.onClick.AddListener (OnBtnClose);
        btnMask.onClick.AddListener (OnBtnClose);
        btnMusic.onClick.AddListener (OnBtnMusicClick);
        sldVolume.onValueChanged.AddListener (OnSldValueChange);
    }

    void OnBtnMusicClick ()
    {
        PlaySoundManager.PlayButtonSound ();
        isMusic = !isMusic;
        if (isMusic) {
            // The same ON/OFF strings appear in OnOpen, so the two places must match.
            lblMusic.text = "MUSIC:ON";
        } else {
            lblMusic.text = "MUSIC:OFF";
        }
        PlayerPrefsTools.SetData ("Option_Music_", isMusic);

        PlaySoundManager.Instance.SetMusic (isMusic);
    }

    void OnBtnClose ()
    {
        PlaySoundManager.PlayButtonSound ();
        OnClose ();
    }

    /// <summary>
    /// Each slider movement saves at once, with no batching.
    /// </summary>
    void OnSldValueChange (float value)
    {
        volume = value;
        PlayerPrefsTools.SetData ("Option_Volume", volume);
        PlaySoundManager.Instance.SetVolume (value);
    }

    public override void OnCancelEvent ()
    {
        base.OnCancelEvent ();
    }

    public override void OnOpen (params object[] value)
    {
        base.OnOpen (value);
        if (Singleton<PlayerController>.Instance != null) {
            Singleton<PlayerController>.Instance.Play ();
        }
        if (isMusic) {
            lblMusic.text = "MUSIC:ON";
        } else {
            lblMusic.text = "MUSIC:OFF";
        }
        // A Unity Slider raises onValueChanged when its value is set from code and differs from
        // the current value. So this line can run OnSldValueChange, which saves the same volume
        // again.
        sldVolume.value = volume;
    }
}
