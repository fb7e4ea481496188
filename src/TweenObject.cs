/*
 * Slides this UI element's anchored Y position to 0 over one second.
 */
using UnityEngine;
using DG.Tweening;

public class TweenObject : MonoBehaviour {
    public Ease ease;

    public void InOutGoalText() {
        GetComponent<RectTransform>().DOAnchorPosY(0, 1f);
    }
}
