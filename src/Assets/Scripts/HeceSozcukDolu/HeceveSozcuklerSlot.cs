/*
 * Drives one two-syllable word slot. Calling SetAudioClips starts a step sequence indexed by
 * _animationId: left syllable, right syllable, filling the two ok images, the word, then the
 * optional picture and a completion event. Each step's tween completion advances the index and
 * calls PrefabAnimationController again. Static events link slots: a tap on any syllable locks
 * every subscribed slot until that tap's scale animation ends, and the next-button event jumps a
 * playing slot straight to its final state.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HeceveSozcuklerSlot : MonoBehaviour
{
    public TextArea leftTextArea;
    public TextArea rightTextArea;
    public TextArea wordTextArea;
    [Space(5)]
    public GameObject leftObject;
    public GameObject rightObject;
    public GameObject wordObject;
    [Space(5)]
    public GameObject okparent;
    public Image leftOk;
    public Image rightOk;
    public Image resim;

    [Space(10)]
    public AudioClip leftClip;
    public AudioClip rightClip;
    public AudioClip wordClip;

    /// <summary>
    /// Sequence step: 0 left, 1 right, 2 ok fills, 3 word, 4 picture and finish. It is reset to 0
    /// when the sequence completes or is skipped.
    /// </summary>
    int _animationId;

    /// <summary>
    /// Static, so any listener hears completions from every slot instance.
    /// </summary>
    public static System.Action onIkiHeceliSlotCompleted;
    public bool isPlaying;
    /// <summary>
    /// Set by OpenAllTexts so that a pending controller call does nothing. Only OnEnable clears it.
    /// </summary>
    bool _isStop;

    Tweener _tweenFirst;
    Tweener _tweenSecond;
    Tweener _tweenLeftFill;
    Tweener _tweenRightFill;

    /// <summary>
    /// Static: invoking it from one slot runs PressedOtherSlot on every enabled slot, the caller
    /// included.
    /// </summary>
    public static System.Action onPressedOtherSlot;
    public static System.Action onFinishedAudioClip;
    bool _isImage;
    bool _isPressed;

    private void Awake()
    {
        // Everything starts hidden and both fills start at 0, so the sequence can reveal the parts
        // step by step and the fills grow from empty.
        leftObject.SetActive(false);
        rightObject.SetActive(false);
        wordObject.SetActive(false);
        okparent.SetActive(false);
        resim.gameObject.SetActive(false);
        leftOk.fillAmount = 0f;
        rightOk.fillAmount = 0f;
    }

    private void OnEnable()
    {

        HeceveSozcuklerVideoPlay.onNextButtonPressed += OpenAllTexts;
        onPressedOtherSlot += PressedOtherSlot;
        onFinishedAudioClip += FinishPressedSlotAnimation;

        // Also listening to UcHeceliSlot's events means taps in either slot type lock and unlock
        // both kinds.
        UcHeceliSlot.onPressedOtherSlot += PressedOtherSlot;
        UcHeceliSlot.onFinishedAudioClip += FinishPressedSlotAnimation;
        _isStop = false;
    }

    /// <summary>
    /// Unsubscribing matters because static delegates would otherwise keep calling disabled or
    /// destroyed slots.
    /// </summary>
    private void OnDisable()
    {
        HeceveSozcuklerVideoPlay.onNextButtonPressed -= OpenAllTexts;
        onPressedOtherSlot -= PressedOtherSlot;
        onFinishedAudioClip -= FinishPressedSlotAnimation;

        UcHeceliSlot.onPressedOtherSlot -= PressedOtherSlot;
        UcHeceliSlot.onFinishedAudioClip -= FinishPressedSlotAnimation;


    }

    public void SetHeceler(string hece1, string hece2, string kelime, bool isOzelIsim)
    {
        // Appends to the list, so calling this twice on one slot leaves four syllables in it.
        wordTextArea.kelimeHeceleri.Add(hece1);
        wordTextArea.kelimeHeceleri.Add(hece2);
        // With renkliHeceler off, all text is black. With it on, the first syllable is red and the
        // word is written in coloured mode.
        if (!GameManager.instance.renkliHeceler)
        {
            leftTextArea.TextWrite(hece1, Color.black);
            rightTextArea.TextWrite(hece2, Color.black);
            wordTextArea.WordTextWrite(kelime, false, isOzelIsim);
        }
        else
        {
            leftTextArea.TextWrite(hece1, Color.red);
            rightTextArea.TextWrite(hece2, Color.black);
            wordTextArea.WordTextWrite(kelime, true, isOzelIsim);
        }
    }

    public void SetAudioClips(AudioClip left, AudioClip right, AudioClip word)
    {
        leftClip = left;
        rightClip = right;
        wordClip = word;

        // The sequence starts here. SetImage only has to be called before step 4 is reached for
        // the picture to appear.
        PrefabAnimationController();
    }

    public void SetImage(Sprite resimGoster)
    {
        _isImage = true;
        resim.sprite = resimGoster;
    }
    void PrefabAnimationController()
    {
        // After a skip, late tween callbacks return here without restarting anything.
        if (_isStop)
            return;

        isPlaying = true;
        if (_animationId == 0)
        {
            TextsAnimations(leftObject, leftClip);
        }
        else if (_animationId == 1)
        {
            TextsAnimations(rightObject, rightClip);
        }
        else if (_animationId == 2)
        {
            OkPrefabAnimation();
        }
        else if (_animationId == 3)
        {
            TextsAnimations(wordObject, wordClip);
        }
        else if (_animationId == 4)
        {
            // With a picture, it is shown and completion waits 0.5 s. Without one, the zero-second
            // wait still yields once before completing.
            if (_isImage)
            {
                resim.gameObject.SetActive(true);
                StartCoroutine(SlotCompleted(0.5f));
            }
            else
            {
                StartCoroutine(SlotCompleted(0));
            }

        }
    }

    IEnumerator SlotCompleted(float i)
    {
        yield return new WaitForSeconds(i);
        // Resetting to 0 means a later start begins again at the left syllable.
        _animationId = 0;
        onIkiHeceliSlotCompleted?.Invoke();
        isPlaying = false;
    }

    void TextsAnimations(GameObject heceObject, AudioClip heceClip)
    {
        heceObject.SetActive(true);
        // The clip plays on the shared audio source of the HeceveSozcuklerVideoPlay singleton.
        HeceveSozcuklerVideoPlay.instance.audioSource.PlayOneShot(heceClip);
        // The object grows to 2x over 1.5 times the clip length, then shrinks back over one clip
        // length. A 0.4 s clip gives 0.6 s up and 0.4 s down, and the next step begins after 1.0
        // s.
        _tweenFirst = heceObject.transform.DOScale(Vector3.one * 2, heceClip.length * 1.5f).OnComplete(() =>
        {

            _tweenSecond = heceObject.transform.DOScale(Vector3.one, heceClip.length).OnComplete(() =>
            {

                _animationId++;
                PrefabAnimationController();
            });

        });


    }

    void OkPrefabAnimation()
    {
        okparent.SetActive(true);

        SetOkPositions();
        // Both fills run 0.5 s in parallel. Only the right fill's completion advances the
        // sequence, which works because both have the same duration.
        _tweenLeftFill = DOTween.To(() => leftOk.fillAmount, x => leftOk.fillAmount = x, 1, 0.5f);
        _tweenRightFill = DOTween.To(() => rightOk.fillAmount, x => rightOk.fillAmount = x, 1, 0.5f).OnComplete(() =>
        {
            _animationId++;
            PrefabAnimationController();
        });


    }

    void SetOkPositions()
    {
        // Each ok image is placed 25 units outside its syllable's x position and keeps its own y.
        leftOk.rectTransform.anchoredPosition = new Vector2(leftObject.GetComponent<RectTransform>().anchoredPosition.x - 25, leftOk.rectTransform.anchoredPosition.y);
        rightOk.rectTransform.anchoredPosition = new Vector2(rightObject.GetComponent<RectTransform>().anchoredPosition.x + 25, rightOk.rectTransform.anchoredPosition.y);
    }

    void OpenAllTexts()
    {
        // Only a slot in the middle of its sequence is affected. Finished or unstarted slots
        // ignore the next button.
        if (!isPlaying)
            return;

        // Because _isStop stays true until OnEnable, calling SetAudioClips again will not replay
        // this slot.
        _isStop = true;
        StopAllCoroutines();
        _tweenFirst.Kill();
        _tweenSecond.Kill();
        _tweenLeftFill.Kill();
        _tweenRightFill.Kill();


        leftObject.SetActive(true);
        rightObject.SetActive(true);
        wordObject.SetActive(true);
        okparent.SetActive(true);
        leftObject.transform.localScale = Vector3.one;
        rightObject.transform.localScale = Vector3.one;
        wordObject.transform.localScale = Vector3.one;
        SetOkPositions();
        if (_isImage)
        {
            resim.gameObject.SetActive(true);
        }
        leftOk.fillAmount = 1;
        rightOk.fillAmount = 1;
        _animationId = 0;
        // Raises the same completion event as a normal finish, so listeners treat a skip as
        // completion.
        onIkiHeceliSlotCompleted?.Invoke();
        isPlaying = false;
    }

    /// <summary>
    /// Gives the same final visuals as a skip, but it does not reposition the ok images, stop
    /// tweens or coroutines, raise the event or change isPlaying.
    /// </summary>
    public void OpenlastThree()
    {
        leftObject.SetActive(true);
        rightObject.SetActive(true);
        wordObject.SetActive(true);
        okparent.SetActive(true);
        leftObject.transform.localScale = Vector3.one;
        rightObject.transform.localScale = Vector3.one;
        wordObject.transform.localScale = Vector3.one;
        if (_isImage)
        {
            resim.gameObject.SetActive(true);
        }
        leftOk.fillAmount = 1;
        rightOk.fillAmount = 1;
    }

    /// <summary>
    /// Runs on every subscribed slot when any syllable is tapped. A slot still playing reports
    /// itself to the video player, and all slots become locked.
    /// </summary>
    void PressedOtherSlot()
    {
        if (isPlaying)
        {
            HeceveSozcuklerVideoPlay.instance.PressedAnySlot(this.gameObject);
        }
        _isPressed = true;


    }

    /// <summary>
    /// Unlocks this slot when any slot's tap animation ends.
    /// </summary>
    void FinishPressedSlotAnimation()
    {
        _isPressed = false;
    }

    

    public void LeftTextButton()
    {
        PlayAudioClip(leftClip, leftObject);
    }

    public void RightTextButton()
    {
        PlayAudioClip(rightClip, rightObject);
    }

    public void WordTextButton()
    {
        PlayAudioClip(wordClip, wordObject);
    }

    void PlayAudioClip(AudioClip audioClip, GameObject heceObject)
    {
        // Taps are ignored while this slot's sequence plays or while any slot's tap animation
        // runs.
        if (isPlaying)
            return;

        if (_isPressed)
            return;


        // The event locks every slot, this one included. The next line sets the lock directly as
        // well.
        onPressedOtherSlot?.Invoke();
        _isPressed = true;
        var parent = heceObject.transform.parent;
        if (parent != null)
        {
            // Moving to the last sibling draws the object above its neighbours while it is scaled
            // to 2x.
            heceObject.transform.SetSiblingIndex(parent.childCount - 1);
        }

        // A null clip gives zero-length tweens, so the unlock event fires almost at once and
        // nothing is played.
        float clipLength = audioClip != null ? audioClip.length : 0f;

        heceObject.transform.DOScale(Vector3.one * 2, clipLength * 1.5f).OnComplete(() =>
        {
            heceObject.transform.DOScale(Vector3.one, clipLength).OnComplete(() =>
            {
                onFinishedAudioClip?.Invoke();
            });
        });

        if (audioClip != null)
        {
            // The shared source is paused before the syllable clip is played on it.
            HeceveSozcuklerVideoPlay.instance.audioSource.Pause();
            HeceveSozcuklerVideoPlay.instance.audioSource.PlayOneShot(audioClip);
        }
    }
}
