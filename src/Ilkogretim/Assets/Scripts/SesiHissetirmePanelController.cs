/*
 * Plays one of several per-letter videos from StreamingAssets, chosen by a stored preference, with
 * play, pause, replay and scene navigation buttons. Awake takes the current letter from
 * GameManager. Start applies the stored mute setting and builds the list of video paths, then
 * VideoPlayerController loads the entry at the stored "SesiHis" index and shows its first frame
 * paused. The song and rhyme buttons only rewrite that preference and load a scene after a short
 * delay, so the switch takes effect when SesiHissetirme runs again. The two choice buttons show
 * which video is current by disabling the one already selected.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class SesiHissetirmePanelController : MonoBehaviour
{
    public static SesiHissetirmePanelController instance;

    [Header("Video")]
    [SerializeField] private VideoPlayer videoPlayer; // Video oynatmak için kullanacağımız VideoPlayer bileşeni
    [SerializeField] private RawImage rawImage; // Videoyu göstermek için kullanacağımız RawImage bileşeni
    public Button pausePlayButton; // Video oynatmaya başlamak için kullanacağımız Button bileşeni
    public Button sarkiButton;
    public Button tekerlemeBUtton;
    [Space(5)]
    public Sprite playSprite;
    public Sprite pauseSprite;
    [Space(5)]
    [Space(5)]
    public Sprite sarkiEnabled;
    public Sprite sarkiDisabled;
    public Sprite tekerlemeEnabled;
    public Sprite tekerlemeDisabled;

    /// <summary>
    /// Filled from the current letter's sesiHissettirmeVideos, with one full path per entry and
    /// uzanti appended to each.
    /// </summary>
    public List<string> _videosPath;
    public string uzanti = ".webm";

    private int _currentLetterId;

    private void Awake()
    {
        instance = this;
        // Read in Awake, so GameManager.instance must already exist when this object wakes.
        _currentLetterId = GameManager.instance.GetLetter();
    }

    private void Start()
    {
        // Values other than 0 or 1 leave the first audio track's mute state as it was.
        if (PlayerPrefs.GetInt("Ses") == 0)
        {
            videoPlayer.SetDirectAudioMute(0, false);
        }
        else if (PlayerPrefs.GetInt("Ses") == 1)
        {
            videoPlayer.SetDirectAudioMute(0, true);
        }

        SesiHissetirme();
    }

    private void SesiHissetirme()
    {
        _videosPath = new List<string>();
        _videosPath.Clear();
        for (int i = 0; i < GameManager.instance.letterDataSo[_currentLetterId].sesiHissettirmeVideos.Length; i++)
        {
            _videosPath.Add(Path.Combine(Application.streamingAssetsPath, GameManager.instance.letterDataSo[_currentLetterId].sesiHissettirmeVideos[i] + uzanti)); // Video dosyasının yolunu alıyoruz
        }

        // The stored value is used directly as a list index, so it must be smaller than the number
        // of videos; an unset preference reads as 0.
        VideoPlayerController(PlayerPrefs.GetInt("SesiHis"));
        pausePlayButton.image.sprite = playSprite;

        // The button for the video already loaded is disabled, so only the other choice can be
        // pressed.
        if (PlayerPrefs.GetInt("SesiHis") == 0)
        {
            sarkiButton.interactable = false;
            sarkiButton.image.sprite = sarkiDisabled;
            tekerlemeBUtton.interactable = true;
            tekerlemeBUtton.image.sprite = tekerlemeEnabled;
        }
        else if (PlayerPrefs.GetInt("SesiHis") == 1)
        {
            sarkiButton.interactable = true;
            sarkiButton.image.sprite = sarkiEnabled;
            tekerlemeBUtton.interactable = false;
            tekerlemeBUtton.image.sprite = tekerlemeDisabled;
        }
    }

    public void ReplayButton()
    {
        // Rewinds before playing, so replay always starts from the first frame.
        videoPlayer.frame = 0;
        videoPlayer.Play(); // Videoyu oynatıyoruz
        CheckButtonImage();
    }

    public void PlayPauseButton()
    {
        if (!videoPlayer.isPlaying)
        {
            videoPlayer.Play();
            pausePlayButton.image.sprite = pauseSprite;
            // Removing before adding keeps VideoEnded registered only once, however many times
            // play is pressed.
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
        // At the end the video returns to frame 0 and pauses, so the next play starts over.
        videoPlayer.frame = 0;
        videoPlayer.Pause(); // Videoyu duraklatıyoruz
        pausePlayButton.image.sprite = playSprite;

    }

    public void SongButton()
    {
        PlayerPrefs.SetInt("SesiHis", 0);
        // The argument is a scene build index, passed to LoadScene after the 0.1 s wait.
        StartCoroutine(DelayMethod(3));
    }

    public void RhymeButton()
    {
        PlayerPrefs.SetInt("SesiHis", 1);
        StartCoroutine(DelayMethod(3));
    }

    private void VideoPlayerController(int id)
    {
        videoPlayer.url = _videosPath[id]; // Video dosyasının yolunu VideoPlayer'a atıyoruz
        videoPlayer.Prepare(); // Videoyu hazırlıyoruz
        // Once preparation completes, seeking to frame 0 and pausing shows the first frame without
        // starting playback.
        videoPlayer.prepareCompleted += (VideoPlayer source) =>
        {
            videoPlayer.frame = 0;
            videoPlayer.Pause(); // Videoyu duraklatıyoruz
        };

        rawImage.gameObject.SetActive(true);
        SetAlpha(1);
        // From() tweens the image from zero scale up to its current scale over 0.5 s, starting
        // after a 1 s delay.
        rawImage.transform.DOScale(Vector3.zero, 0.5f).From().SetDelay(1);
    }

    private void OnVideoPrepared(VideoPlayer vp)
    {
        SetAlpha(1);
        rawImage.transform.DOScale(Vector3.zero, 0.5f).From();
    }

    private void CheckButtonImage()
    {
        if (videoPlayer.isPlaying) // Eğer video oynatılıyorsa
            pausePlayButton.image.sprite = pauseSprite;
        else
            pausePlayButton.image.sprite = playSprite;
    }

    public void StopVideo()
    {
        videoPlayer.Pause();
        // The player is pointed at a separate "00" file in StreamingAssets and prepared, so the
        // letter video is no longer loaded.
        videoPlayer.url = Path.Combine(Application.streamingAssetsPath, "00" + uzanti);
        videoPlayer.Prepare();
        videoPlayer.Pause();
        videoPlayer.frame = 0;
        videoPlayer.Pause();
        pausePlayButton.image.sprite = playSprite;
        // After clearing, the path list stays empty until SesiHissetirme rebuilds it.
        _videosPath.Clear();
        SetAlpha(0);
        rawImage.gameObject.SetActive(false);

    }

    public void BackAndMainButton(int id)
    {
        StartCoroutine(DelayMethod(id));
    }

    IEnumerator DelayMethod(int i)
    {
        yield return new WaitForSeconds(0.1f);
        SceneManager.LoadScene(i);
    }

    private void SetAlpha(float alpha)
    {
        if(rawImage != null)
        {
            // Color is a struct, so the copy is changed and written back; the null check skips
            // this when no image is assigned.
            Color currentColor = rawImage.color;
            currentColor.a = alpha;
            rawImage.color = currentColor;
        }
    }
}
