/*
 * Shows and controls video position through a filled Image on the same GameObject. Update sets the
 * fill to the current frame's share of all frames. Pressing or dragging on the image turns the
 * pointer's horizontal position into a fraction and seeks the VideoPlayer to that frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;

public class VideoProgressBar : MonoBehaviour, IPointerDownHandler, IDragHandler
{
    [SerializeField] private VideoPlayer videoPlayer;
    private Image progress;

    void Awake()
    {
        progress = GetComponent<Image>();
    }

    void Update()
    {
        // frameCount is 0 until the clip is known, so this skips a division by zero.
        if (videoPlayer.frameCount > 0)
            progress.fillAmount = (float)videoPlayer.frame / videoPlayer.frameCount;
    }

    public void OnDrag(PointerEventData eventData)
    {
        TrySkip(eventData);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        TrySkip(eventData);
    }

    private void TrySkip(PointerEventData eventData)
    {
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
            progress.rectTransform, 
            eventData.position, 
            null, 
            out Vector2 localPoint))
        {
            // InverseLerp clamps to 0..1, so dragging past either edge seeks to the start or end.
            float pct = Mathf.InverseLerp(progress.rectTransform.rect.xMin, progress.rectTransform.rect.xMax, localPoint.x);
            SkipToPercent(pct);
        }
    }

    private void SkipToPercent(float pct)
    {
        // For 600 frames at 0.5 this gives frame 300; the cast drops any fraction.
        var frame = videoPlayer.frameCount * pct;
        videoPlayer.frame = (long)frame;
    }
}
