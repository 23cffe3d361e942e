/*
 * Runs a six-step ordering puzzle in a close-up. Once item 8 has been placed on Stand
 * (ItemCatDollUse), each click on a slime object (see SlimeAnimation) appends that object's name
 * to answer through SetAnswer. AnswerCheck then compares a complete list of six against
 * correctAnswer. A wrong sequence plays a failure line and starts a new list; the right one sets
 * Room5_QuestCatDoll, which opens the panel and reveals ItemPlate, holding item 9. Reset runs on
 * every activation, so a partly entered sequence is discarded when the view is reopened.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Detail5_Slime_Controller : L4_LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    /// <summary>
    /// Names clicked so far, in order. It is null until Reset first creates it, so SetAnswer and
    /// AnswerCheck depend on OnActiveLayout having called Reset.
    /// </summary>
    public static List<string> answer;
    /// <summary>
    /// Expected order of slime names; index i of answer is compared with index i here.
    /// </summary>
    private static List<string> correctAnswer = new List<string>()
    {
        "Blue",
        "Red",
        "Green",
        "Red",
        "Blue",
        "Green"
    };
    /// <summary>
    /// AnswerCheck sets this to false on the first mismatch; only Reset sets it back to true.
    /// </summary>
    private static bool isEqual = true;
    public override IEnumerator OnActiveLayout()
    {
        UserData.IsDetail = true;
        Layout_Game.roomGO = new Dictionary<string, GameObject>();
        Layout_Game.GetAllGameObject(this.gameObject);
        roomGO = Layout_Game.roomGO;
        ChangeImagesByFlag();
        Layout_Game.SetArrow("B");
        L4_ClickEvent.SetOnClickEvent(roomGO["Batsu"], () =>
        {
            Layout_Game.ChangeRoom(UserData.nowRoom, "normal");

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["Stand"], () =>
        {
            ItemCatDollUse();

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["ItemPlate"], () =>
        {
            ItemMetalPartsGet();

        });
        // Throws away any partial sequence each time the view opens, unless the puzzle is already
        // solved.
        Reset();
        ChangeImagesByFlag();
        yield return null;
    }
    static void ChangeImagesByFlag()
    {
        if (UserData.flags["ItemCatDollUse"])
        {
            roomGO["Blue"].SetActive(true);
        }
        // Once the puzzle is solved, PanelClose hides and ItemPlate shows; the next block hides
        // the plate again after item 9 is taken.
        if (UserData.flags["Room5_QuestCatDoll"])
        {
            roomGO["PanelClose"].SetActive(false);
            roomGO["ItemPlate"].SetActive(true);
        }
        if (UserData.flags["ItemMetalPartsGet"])
        {
            roomGO["ItemPlate"].SetActive(false);
        }
    }
    void ItemCatDollUse()
    {
        if (UserData.selectedItem != 8)
        {
            // Without item 8 selected, a click after the doll was placed is silent, while a click
            // before that plays a hint line.
            if (UserData.flags["ItemCatDollUse"])
            {
                return;
            }
            Layout_Game.StartEvent(new EventData[] {
                new EventData { data = "真ん中には何があったんだろ？,,Airi,Normal", clickWaitFlag = true }
            });
            return;
        }
        Layout_Game.UseItem(8);
        UserData.flags["ItemCatDollUse"] = true;
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "これで揃ったわ,mono_in,Airi,Warai",
                clickWaitFlag = true
            }
        });
        ChangeImagesByFlag();
    }
    void ItemMetalPartsGet()
    {
        if (UserData.flags["itemMax"])
        {
            Layout_Game.IsItemMax();
            return;
        }
        Layout_Game.GetItem(9);
        UserData.flags["ItemMetalPartsGet"] = true;
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "何かの部品かなあ？,item_get,Airi,Normal",
                clickWaitFlag = true
            }
        });
        ChangeImagesByFlag();
    }
    public static void Reset()
    {
        if (UserData.flags["Room5_QuestCatDoll"])
        {
            return;
        }
        answer = new List<string>();
        isEqual = true;
    }
    public static void SetAnswer(string name)
    {
        // Clicks before the doll is placed are ignored, so a sequence can only begin after Stand
        // has received item 8.
        if (!UserData.flags["ItemCatDollUse"])
        {
            return;
        }
        answer.Add(name);
    }
    public static void AnswerCheck()
    {
        // Only a list of exactly six is judged; a shorter list waits for more clicks. For example,
        // Blue, Red, Green, Red, Blue, Green matches at every index and succeeds, while Blue,
        // Blue, … fails at index 1.
        if (answer.Count == 6)
        {
            for (int i = 0; i <= answer.Count - 1; i++)
            {
                if (!correctAnswer[i].Equals(answer[i]))
                {
                    isEqual = false;
                    break;
                }
            }
            if (!isEqual)
            {
                Layout_Game.StartEvent(new EventData[] {
                    new EventData {
                        data = "間違えちゃったみたい,hazure,Airi,Kanashimi",
                        clickWaitFlag = true
                    }
                });
                // Reset makes a new empty list and restores isEqual, so the next six clicks are
                // judged from scratch.
                Reset();
            }
            else
            {
                Layout_Game.StartEvent(new EventData[] {
                    new EventData {
                        data = "いえ～い大正解！,answer,Airi,Warai",
                        clickWaitFlag = true
                    }
                });
                // Once this is set, Reset keeps the list, SlimeAnimation ignores clicks, and the
                // panel stays open on later visits.
                UserData.flags["Room5_QuestCatDoll"] = true;
                ChangeImagesByFlag();
            }
        }
    }
}
