/*
 * Attached to each slime object in the puzzle close-up. On a click, it plays a short vertical
 * tween with a sound. The callbacks it passes record its own GameObject name through
 * Detail5_Slime_Controller.SetAnswer and ask AnswerCheck to judge the sequence. Once
 * Room5_QuestCatDoll is set, clicks do nothing.
 */
using UnityEngine;
using System;

public class SlimeAnimation : L4_MonoBehaviour
{
    private Transform TF;
    void Awake()
    {
        TF = transform;
        Action();
    }
    void Action()
    {
        L4_ClickEvent.SetOnClickEvent(gameObject, () => {
            Animation();
        }, true);
    }
    void Animation()
    {
        if (UserData.flags["Room5_QuestCatDoll"])
        {
            return;
        }
        StopAllAnimation();
        L4_Sound.PlaySE("pyoko");
        SetAnimation("push", 0.0f, 0.5f, 0.0f, -30.0f, L4_Easing.QuinticJump
            , () => {
                // The GameObject name is what gets recorded, so it must match an entry in
                // correctAnswer, such as Blue, for the sequence to pass.
                Detail5_Slime_Controller.SetAnswer(gameObject.name);
            }
            , (float r, float g) => {
                TF.localPosition = new Vector3(TF.localPosition.x, r, TF.localPosition.z);
            }
            , () => {
                Detail5_Slime_Controller.AnswerCheck();
            }
        );
    }
}
