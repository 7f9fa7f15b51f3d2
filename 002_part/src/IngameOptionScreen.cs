/*
 * Builds the in-game options panel. Its two navigation buttons only raise EventGoBack and
 * EventLaunchCalibrateControls, so listeners decide what going back or calibrating does. Two
 * flippers edit the music and sound mute flags directly. SetEnabled switches every SimpleButton
 * under the panel on or off.
 */
using UnityEngine;

public class IngameOptionScreen : MonoBehaviour
{
    public GameObject BtnCalibrateControls;
    public GameObject BtnGoBack;
    public GameObject FlipperMusic;
    public GameObject FlipperSound;
    public GameObject Title;
    /// <summary>
    /// This flag is written by SetEnabled; nothing reads it.
    /// </summary>
    private bool _isEnabled = true;

    public delegate void HandlerDelegate();

    public event HandlerDelegate EventGoBack;
    public event HandlerDelegate EventLaunchCalibrateControls;

    protected virtual void Start()
    {
        this.Title.GetComponent<SimpleText>().SetStringID("GAME OPTIONS");

        this.BtnGoBack.GetComponentInChildren<SimpleText>().SetStringID("GO BACK");
        // The event is checked for null at press time, so a press with no subscriber does nothing.
        this.BtnGoBack.GetComponent<SimpleButton>().ButtonUpEvent += delegate (SimpleButton a)
        {
            if (this.EventGoBack != null) this.EventGoBack();
        };

        this.BtnCalibrateControls.GetComponentInChildren<SimpleText>().SetStringID("CALIBRATE CONTROLS");
        this.BtnCalibrateControls.GetComponent<SimpleButton>()
            .ButtonUpEvent +=
            delegate (SimpleButton a)
            {
                if (this.EventLaunchCalibrateControls != null) this.EventLaunchCalibrateControls();
            };


        // Flippers show true for enabled, the opposite of the mute flag. OnMusicValueChanged
        // negates the value again, so flipping to true sets IsMusicMuted to false.
        this.FlipperMusic.GetComponent<FlipperButton>().Init(FLD.Audio.IsMusicMuted == false, "ENABLED", "DISABLED", "MUSIC");
        this.FlipperMusic.GetComponent<FlipperButton>().EventValueChanged += this.OnMusicValueChanged;

        
        this.FlipperSound.GetComponent<FlipperButton>().Init(FLD.Audio.IsSoundEffectsMuted == false, "ENABLED", "DISABLED", "SOUND EFFECTS");
        this.FlipperSound.GetComponent<FlipperButton>().EventValueChanged += this.OnSoundValueChanged;
    }

    public void SetEnabled(bool on)
    {
        this._isEnabled = on;

        // By default GetComponentsInChildren includes this object itself and only active children.
        foreach (SimpleButton simpleButton in this.GetComponentsInChildren<SimpleButton>())
        {
            simpleButton.enabled = on;
        }
    }

	public virtual void Update () 
    {
	
	}

    private void OnMusicValueChanged(bool value)
    {
        FLD.Audio.IsMusicMuted = !value;
    }

    private void OnSoundValueChanged(bool value)
    {
        FLD.Audio.IsSoundEffectsMuted = !value;
    }

    private void OnPostResultValueChanged(bool value)
    {
        UserSettings.I.SetPostResults(value);
    }
}
