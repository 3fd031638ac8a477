/*
 * Stores the most recently awakened instance in the static instance field, giving global access to
 * its activityPanelController.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class VideoPlayerButtonController : MonoBehaviour
{
    public static VideoPlayerButtonController instance;

    public ActivityPanelController activityPanelController;

    private void Awake()
    {
        instance = this;
    }
}
