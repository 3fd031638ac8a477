/*
 * Shows the single sound-recognition video of the current letter from StreamingAssets, paused on
 * its first frame until play is pressed. Start reads the letter from GameManager and the mute
 * preference. SesiTanimaButton then builds the path, prepares the player and scales the image in.
 * Play, pause, replay and stop all act on that one VideoPlayer, and the navigation button loads a
 * scene after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class SesiTanimaPanelController : MonoBehaviour
{
    public static SesiTanimaPanelController instance;

    [SerializeField] private VideoPlayer videoPlayer; // Video oynatmak için kullanacağımız VideoPlayer bileşeni
    [SerializeField] private RawImage rawImage; // Videoyu göstermek için kullanacağımız RawImage bileşeni
    public Button pausePlayButton; // Video oynatmaya başlamak için kullanacağımız Button bileşeni
    [Space(5)]
    public Sprite playSprite;
    public Sprite pauseSprite;

    public string uzanti = ".webm";

    private string _videoPath;

    private int _currentLetterId;

    private void Awake()
    {
        instance = this;

    }

    void Start()
    {
        // Read in Start rather than Awake, so GameManager.instance only has to exist by the time
        // Start runs.
        _currentLetterId = GameManager.instance.GetLetter();

        if (PlayerPrefs.GetInt("Ses") == 0)
        {
            videoPlayer.SetDirectAudioMute(0, false);
        }
        else if (PlayerPrefs.GetInt("Ses") == 1)
        {
            videoPlayer.SetDirectAudioMute(0, true);
        }

        SesiTanimaButton();
    }

    private void OnDestroy()
    {
    }

    private void SesiTanimaButton()
    {
        // The path is StreamingAssets, then the letter's sesiTanimaVideo name, then uzanti.
        _videoPath = Path.Combine(Application.streamingAssetsPath, GameManager.instance.letterDataSo[_currentLetterId].sesiTanimaVideo + uzanti); // Video dosyasının yolunu alıyoruz

        videoPlayer.url = _videoPath; // Video dosyasının yolunu VideoPlayer'a atıyoruz
        videoPlayer.Prepare(); // Videoyu hazırlıyoruz
        // Seeking to frame 0 and pausing after preparation leaves the first frame visible without
        // playback.
        videoPlayer.prepareCompleted += (VideoPlayer source) =>
        {
            videoPlayer.frame = 0;
            videoPlayer.Pause(); // Videoyu duraklatıyoruz
        };

        pausePlayButton.image.sprite = playSprite;
        rawImage.gameObject.SetActive(true);
        SetAlpha(1);
        rawImage.transform.DOScale(Vector3.zero, 0.5f).From().SetDelay(1);
    }

    public void ReplayButton()
    {
        // Rewinds before playing, so replay starts from the first frame.
        videoPlayer.frame = 0;
        videoPlayer.Play(); // Videoyu oynatıyoruz
    }

    public void PlayPauseButton()
    {
        if (!videoPlayer.isPlaying)
        {
            videoPlayer.Play();
            pausePlayButton.image.sprite = pauseSprite;
            // Unsubscribing first keeps VideoEnded attached only once across repeated presses.
            videoPlayer.loopPointReached -= VideoEnded;
            videoPlayer.loopPointReached += VideoEnded;
        }
        else
        {
            videoPlayer.Pause(); // Videoyu duraklatıyoruz
            pausePlayButton.image.sprite = playSprite;
        }
    }

    void VideoEnded(VideoPlayer vp)
    {
        Debug.Log("Video tamamlandi.");
        videoPlayer.frame = 0;
        videoPlayer.Pause(); // Videoyu duraklatıyoruz
        pausePlayButton.image.sprite = playSprite;
    }

    public void StopVideo()
    {
        videoPlayer.Pause();
        // Loading the separate "00" file unloads the letter video; the Pause calls and frame reset
        // leave the player at its start.
        videoPlayer.url = Path.Combine(Application.streamingAssetsPath, "00" + uzanti);
        videoPlayer.Prepare();
        videoPlayer.Pause();
        videoPlayer.frame = 0;
        videoPlayer.Pause();
        pausePlayButton.image.sprite = playSprite;
        // Cleared here; SesiTanimaButton sets it again when it runs.
        _videoPath = null;
        SetAlpha(0);
        rawImage.gameObject.SetActive(false);

    }

    public void BackAndMainButton(int id)
    {
        StartCoroutine(DelayMethod(id));
    }

    IEnumerator DelayMethod(int i)
    {
        // Waits 0.15 s, then loads the scene with build index i.
        yield return new WaitForSeconds(0.15f);
        SceneManager.LoadScene(i);
    }

    private void SetAlpha(float alpha)
    {
        if (rawImage != null)
        {
            Color currentColor = rawImage.color;
            currentColor.a = alpha;
            rawImage.color = currentColor;
        }
    }
}
