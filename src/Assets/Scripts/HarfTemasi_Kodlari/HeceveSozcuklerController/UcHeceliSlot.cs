/*
 * Plays the reveal sequence for one three-syllable word: each syllable appears and pulses while
 * its clip plays, then three fill images run, then the word pulses and an optional picture
 * appears, and finally onUcHeceliSlotCompleted is raised. The steps form a chain in which each
 * tween's OnComplete increments _animationId and calls PrefabAnimationController again. SetHeceler
 * and SetImage should run before SetAudioClips, which starts the chain. OpenAllTexts cuts the
 * chain short and shows the end state at once. Afterwards the buttons replay single clips, and the
 * static events lock every enabled slot while one replay runs.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UcHeceliSlot : MonoBehaviour
{
    public TextArea leftTextArea;
    public TextArea centerTextArea;
    public TextArea rightTextArea;
    public TextArea wordTextArea;

    [Space(5)] public GameObject leftObject;
    public GameObject centerObject;
    public GameObject rightObject;
    public GameObject wordObject;

    [Space(5)] public GameObject okparent;
    public Image leftOk;
    public Image centerOk;
    public Image rightOk;

    public Image resim;

    [Space(10)] public AudioClip leftClip;
    public AudioClip centerClip;
    public AudioClip rightClip;
    public AudioClip wordClip;

    /// <summary>
    /// Step index for PrefabAnimationController: 0 left, 1 center, 2 right, 3 fills, 4 word, 5
    /// finish; it goes back to 0 when the slot completes.
    /// </summary>
    int _animationId = 0;

    /// <summary>
    /// Raised once per run, either after step 5 or from OpenAllTexts.
    /// </summary>
    public static Action onUcHeceliSlotCompleted;

    /// <summary>
    /// True from the first step until completion; while it is set, the replay buttons do nothing
    /// and OpenAllTexts acts.
    /// </summary>
    public bool isPlaying = false;
    /// <summary>
    /// Once OpenAllTexts sets this, PrefabAnimationController returns at once, so a pending
    /// callback cannot restart the chain; only OnEnable clears it.
    /// </summary>
    private bool _isStop;

    private Tweener _tweenFirst;
    private Tweener _tweenSecond;
    private Tweener _tweenLeftFill;
    private Tweener _tweenCenterFill;
    private Tweener _tweenRightFill;

    /// <summary>
    /// Every enabled instance subscribes in OnEnable, so invoking these from one slot reaches all
    /// slots, including the sender.
    /// </summary>
    public static Action onPressedOtherSlot;
    public static Action onFinishedAudioClip;

    /// <summary>
    /// Everything starts hidden with empty fills, so the sequence can reveal the parts one step at
    /// a time.
    /// </summary>
    void Awake()
    {
        leftObject.SetActive(false);
        centerObject.SetActive(false);
        rightObject.SetActive(false);
        wordObject.SetActive(false);
        okparent.SetActive(false);
        resim.gameObject.SetActive(false);
        leftOk.fillAmount = 0;
        centerOk.fillAmount = 0;
        rightOk.fillAmount = 0;
    }

    /// <summary>
    /// Listens to HeceveSozcuklerSlot's events as well, so a press on either kind of slot locks
    /// this one too; clearing _isStop lets a re-enabled slot animate again.
    /// </summary>
    private void OnEnable()
    {
        HeceveSozcuklerVideoPlay.onNextButtonPressed += OpenAllTexts;
        HeceveSozcuklerSlot.onPressedOtherSlot += PressedOtherSlot;
        HeceveSozcuklerSlot.onFinishedAudioClip += FinishPressedSlotAnimation;

        onPressedOtherSlot += PressedOtherSlot;
        onFinishedAudioClip += FinishPressedSlotAnimation;
        _isStop = false;
    }

    private void OnDisable()
    {
        HeceveSozcuklerVideoPlay.onNextButtonPressed -= OpenAllTexts;
        HeceveSozcuklerSlot.onPressedOtherSlot -= PressedOtherSlot;
        HeceveSozcuklerSlot.onFinishedAudioClip -= FinishPressedSlotAnimation;

        onPressedOtherSlot -= PressedOtherSlot;
        onFinishedAudioClip -= FinishPressedSlotAnimation;
    }

    /// <summary>
    /// The syllables are appended to kelimeHeceleri, so a second call adds three more entries. In
    /// colored mode the outer syllables are red and the middle one black.
    /// </summary>
    public void SetHeceler(string hece1, string hece2, string hece3, string kelime, bool isOzelIsim)
    {
        wordTextArea.kelimeHeceleri.Add(hece1);
        wordTextArea.kelimeHeceleri.Add(hece2);
        wordTextArea.kelimeHeceleri.Add(hece3);

        if (!GameManager.instance.renkliHeceler)
        {
            leftTextArea.TextWrite(hece1, Color.black);
            centerTextArea.TextWrite(hece2, Color.black);
            rightTextArea.TextWrite(hece3, Color.black);
            wordTextArea.WordTextWrite(kelime, false, isOzelIsim);
        }
        else
        {
            leftTextArea.TextWrite(hece1, Color.red);
            centerTextArea.TextWrite(hece2, Color.black);
            rightTextArea.TextWrite(hece3, Color.red);
            wordTextArea.WordTextWrite(kelime, true, isOzelIsim);
        }
    }

    /// <summary>
    /// Storing the clips also starts the chain at step 0, so the text and the image must already be
    /// set.
    /// </summary>
    public void SetAudioClips(AudioClip left, AudioClip center, AudioClip right, AudioClip word)
    {
        leftClip = left;
        centerClip = center;
        rightClip = right;
        wordClip = word;
        PrefabAnimationController();
    }

    /// <summary>
    /// Set only by SetImage; step 5 and OpenAllTexts show resim only when it is true.
    /// </summary>
    bool _isImage;

    public void SetImage(Sprite resimGoster)
    {
        _isImage = true;
        resim.sprite = resimGoster;
    }

    private void PrefabAnimationController()
    {
        if (_isStop)
        {
            return;
        }

        isPlaying = true;
        switch (_animationId)
        {
            case 0:
                TextsAnimations(leftObject, leftClip);
                break;
            case 1:
                TextsAnimations(centerObject, centerClip);
                break;
            case 2:
                TextsAnimations(rightObject, rightClip);
                break;
            case 3:
                OkPrefabAnimation();
                break;
            case 4:
                TextsAnimations(wordObject, wordClip);
                break;
            case 5:
                // With a picture, completion waits 0.5 s so the picture is visible before the
                // event fires.
                if (_isImage)
                {
                    resim.gameObject.SetActive(true);
                    StartCoroutine(SlotCompleted(0.5f));
                }
                else
                {
                    StartCoroutine(SlotCompleted(0));
                }

                break;
        }
    }

    IEnumerator SlotCompleted(float i)
    {
        yield return new WaitForSeconds(i);
        _animationId = 0;
        onUcHeceliSlotCompleted?.Invoke();
        isPlaying = false;
    }

    /// <summary>
    /// Grows to double size over 1.5 times the clip length, then shrinks back over the clip length.
    /// For example, a 0.8 s clip gives 1.2 s up and 0.8 s down, 2.0 s per step. The clip must be
    /// set, because its length is read.
    /// </summary>
    void TextsAnimations(GameObject heceObject, AudioClip heceClip)
    {
        heceObject.SetActive(true);
        HeceveSozcuklerVideoPlay.instance.audioSource.PlayOneShot(heceClip);

        _tweenFirst = heceObject.transform.DOScale(Vector3.one * 2, heceClip.length * 1.5f).OnComplete(() =>
        {
            _tweenSecond = heceObject.transform.DOScale(Vector3.one, heceClip.length).OnComplete(() =>
            {
                _animationId++;
                PrefabAnimationController();
            });
        });
    }

    /// <summary>
    /// All three fills take 0.5 s and start together, so only the right fill's completion advances
    /// the chain.
    /// </summary>
    void OkPrefabAnimation()
    {
        okparent.SetActive(true);
        SetOkPositions();

        _tweenLeftFill = DOTween.To(() => leftOk.fillAmount, x => leftOk.fillAmount = x, 1, 0.5f);
        _tweenCenterFill = DOTween.To(() => centerOk.fillAmount, x => centerOk.fillAmount = x, 1, 0.5f);
        _tweenRightFill = DOTween.To(() => rightOk.fillAmount, x => rightOk.fillAmount = x, 1, 0.5f)
            .OnComplete(() =>
            {
                _animationId++;
                PrefabAnimationController();
            });
    }

    /// <summary>
    /// Each fill image takes its syllable's x, with the outer two pushed out by 25, and keeps its
    /// own y. For example, a left syllable at x = -200 puts leftOk at x = -225.
    /// </summary>
    void SetOkPositions()
    {
        leftOk.rectTransform.anchoredPosition = new Vector2(
            leftObject.GetComponent<RectTransform>().anchoredPosition.x - 25,
            leftOk.rectTransform.anchoredPosition.y);
        centerOk.rectTransform.anchoredPosition = new Vector2(
            centerObject.GetComponent<RectTransform>().anchoredPosition.x,
            centerOk.rectTransform.anchoredPosition.y);
        rightOk.rectTransform.anchoredPosition = new Vector2(
            rightObject.GetComponent<RectTransform>().anchoredPosition.x + 25,
            rightOk.rectTransform.anchoredPosition.y);
    }

    /// <summary>
    /// Reacts only while the sequence runs. _isStop is set before the tweens are killed so that no
    /// leftover callback can advance the chain. The slot then jumps to the final state and raises
    /// completion, as SlotCompleted does.
    /// </summary>
    void OpenAllTexts()
    {
        if (!isPlaying)
        {
            return;
        }

        _isStop = true;
        StopAllCoroutines();

        _tweenFirst.Kill();
        _tweenSecond.Kill();
        _tweenLeftFill.Kill();
        _tweenCenterFill.Kill();
        _tweenRightFill.Kill();
        leftObject.SetActive(true);
        centerObject.SetActive(true);
        rightObject.SetActive(true);
        wordObject.SetActive(true);
        okparent.SetActive(true);

        leftObject.transform.localScale = Vector3.one;
        centerObject.transform.localScale = Vector3.one;
        rightObject.transform.localScale = Vector3.one;
        wordObject.transform.localScale = Vector3.one;

        SetOkPositions();
        if (_isImage)
        {
            resim.gameObject.SetActive(true);
        }

        leftOk.fillAmount = 1;
        centerOk.fillAmount = 1;
        rightOk.fillAmount = 1;
        _animationId = 0;

        onUcHeceliSlotCompleted?.Invoke();
        isPlaying = false;
    }

    /// <summary>
    /// Shows the same final state without touching the tweens, flags or events, and without
    /// repositioning the fill images.
    /// </summary>
    public void OpenlastThree()
    {
        leftObject.SetActive(true);
        centerObject.SetActive(true);
        rightObject.SetActive(true);
        wordObject.SetActive(true);
        okparent.SetActive(true);

        leftObject.transform.localScale = Vector3.one;
        centerObject.transform.localScale = Vector3.one;
        rightObject.transform.localScale = Vector3.one;
        wordObject.transform.localScale = Vector3.one;

        if (_isImage)
        {
            resim.gameObject.SetActive(true);
        }

        leftOk.fillAmount = 1;
        centerOk.fillAmount = 1;
        rightOk.fillAmount = 1;
    }

    /// <summary>
    /// Runs in every enabled slot whenever any slot's button is pressed. A slot still in its
    /// sequence hands itself to HeceveSozcuklerVideoPlay, and _isPressed blocks replays until
    /// onFinishedAudioClip.
    /// </summary>
    void PressedOtherSlot()
    {
        if (isPlaying)
        {
            HeceveSozcuklerVideoPlay.instance.PressedAnySlot(gameObject);
        }

        _isPressed = true;
    }

    private void FinishPressedSlotAnimation()
    {
        _isPressed = false;
    }

    public void LeftTextButton()
    {
        PlayAudioClip(leftClip, leftObject);
    }

    public void CenterTextButton()
    {
        PlayAudioClip(centerClip, centerObject);
    }

    public void RightTextButton()
    {
        PlayAudioClip(rightClip, rightObject);
    }

    public void WordTextButton()
    {
        PlayAudioClip(wordClip, wordObject);
    }

    private bool _isPressed;

    /// <summary>
    /// Ignored during the sequence and while any slot's replay is running. The invoke already sets
    /// _isPressed here through PressedOtherSlot.
    /// </summary>
    void PlayAudioClip(AudioClip audioClip, GameObject heceObject)
    {
        if (isPlaying)
        {
            return;
        }

        if (_isPressed)
        {
            return;
        }

        onPressedOtherSlot?.Invoke();
        _isPressed = true;

        // Making the object the last sibling draws its enlarged copy above its neighbours.
        Transform parent = heceObject.transform.parent;
        if (parent != null)
        {
            heceObject.transform.SetSiblingIndex(parent.childCount - 1);
        }

        // A null clip gives zero-length tweens: nothing plays, and the finish event fires right
        // away.
        float clipLength = audioClip != null ? audioClip.length : 0f;

        _tweenFirst = heceObject.transform.DOScale(Vector3.one * 2, clipLength * 1.5f).OnComplete(() =>
        {
            _tweenSecond = heceObject.transform.DOScale(Vector3.one, clipLength).OnComplete(() =>
            {
                // Clears _isPressed in all enabled slots, unlocking their buttons.
                onFinishedAudioClip?.Invoke();
            });
        });

        if (audioClip != null)
        {
            HeceveSozcuklerVideoPlay.instance.audioSource.PlayOneShot(audioClip);
        }
    }
}
