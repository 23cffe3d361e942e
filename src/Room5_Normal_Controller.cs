/*
 * Drives the main view of room 5, whose flags tie into the slime close-up. Activation marks
 * Stage2Visit, maps child objects and wires clicks. Mat and Slime open close-ups, and DoorClose
 * leads to room 8 only after ItemTicketUse is set. CounterCat1 runs the first ticket exchange
 * (item 14) and switches to the second (item 29) once that flag is set, while Cat1 trades item 30.
 * ChangeImagesByFlag moves the ShelfQuest display through four stages as the slime puzzle
 * advances, and shows Cat after the pair-ticket exchange.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Room5_Normal_Controller : L4_LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private SpriteManager roomSpriteManager;
    public override IEnumerator OnActiveLayout()
    {
        UserData.IsDetail = false;
        Layout_Game.roomGO = new Dictionary<string, GameObject>();
        Layout_Game.GetAllGameObject(this.gameObject);
        roomGO = Layout_Game.roomGO;
        roomSpriteManager = L4_Asset.LoadPrefab("Room5_1Sprite_SpriteManager").GetComponent<SpriteManager>();
        Layout_Game.SetArrow("LR");
        // This is set on every activation, so it becomes true on the first visit and stays true.
        UserData.flags["Stage2Visit"] = true;
        L4_ClickEvent.SetOnClickEvent(roomGO["DoorClose"], () =>
        {
            // Until the first ticket is used, the door only plays a refusal line; afterwards it
            // sets nowRoom to 8 before changing rooms.
            if (!UserData.flags["ItemTicketUse"])
            {
                Layout_Game.StartEvent(new EventData[] {
                    new EventData {
                        data = "そちらは立ち入り禁止ですにゃ～,,Cat,Mike",
                        clickWaitFlag = true
                    }
                });
                return;
            }
            UserData.nowRoom = 8;
            Layout_Game.ChangeRoom(UserData.nowRoom, "normal");

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["Mat"], () =>
        {
            Layout_Game.ChangeRoom(UserData.nowRoom, "Mat");

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["Slime"], () =>
        {
            Layout_Game.ChangeRoom(UserData.nowRoom, "Slime");

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["CounterCat1"], () =>
        {
            // ItemTicketUse decides which exchange runs, so item 29 is only accepted after item 14
            // has been used.
            if (!UserData.flags["ItemTicketUse"])
            {
                ItemTicketUse();
            }
            else
            {
                ItemPairTicketGet();
            }

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["Cat1"], () =>
        {
            ItemToyGet();

        });
        L4_ClickEvent.SetOnClickEvent(roomGO["CounterPoster"], () =>
        {
            OnClickPoster();

        });
        ChangeImagesByFlag();
        yield return null;
    }
    void ChangeImagesByFlag()
    {
        // The stages follow the puzzle in order: doll placed (stage 2), puzzle solved (stage 3),
        // plate taken (stage 4). Each block hides the previous stage, so the latest flag wins when
        // several are set.
        if (UserData.flags["ItemCatDollUse"])
        {
            roomGO["ShelfQuest1"].SetActive(false);
            roomGO["ShelfQuest2"].SetActive(true);
        }
        if (UserData.flags["Room5_QuestCatDoll"])
        {
            roomGO["ShelfQuest2"].SetActive(false);
            roomGO["ShelfQuest3"].SetActive(true);
        }
        if (UserData.flags["ItemMetalPartsGet"])
        {
            roomGO["ShelfQuest3"].SetActive(false);
            roomGO["ShelfQuest4"].SetActive(true);
        }
        if (UserData.flags["ItemPairTicketGet"])
        {
            roomGO["Cat"].SetActive(true);
        }
        if (UserData.flags["ItemToyGet"])
        {
            roomGO["Cat1"].SetActive(false);
            roomGO["Cat2"].SetActive(true);
        }
    }
    void ItemTicketUse()
    {
        // With any other item selected, the clerk asks for a ticket and nothing changes.
        if (UserData.selectedItem != 14)
        {
            Layout_Game.StartEvent(new EventData[] {
                new EventData { data = "福引券をお持ちくださいにゃ～,,Cat,Mike", clickWaitFlag = true }
            });
            return;
        }
        Layout_Game.UseItem(14);
        // This flag unlocks DoorClose and sends later CounterCat1 clicks to ItemPairTicketGet.
        UserData.flags["ItemTicketUse"] = true;
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "お願いしますにゃ！,garagara,Airi,Normal",
                clickWaitFlag = true
            },
            new EventData {
                data = "惜しい、三等にゃ～,results,Cat,Mike",
                clickWaitFlag = true
            },
            new EventData {
                data = "後ろの秘密の部屋の見学ができるにゃ～,,Cat,Mike",
                clickWaitFlag = true
            }
        });
        ChangeImagesByFlag();
    }
    void ItemPairTicketGet()
    {
        // When item 29 is not selected, the same request line plays as in the first exchange.
        if (UserData.selectedItem != 29)
        {
            Layout_Game.StartEvent(new EventData[] {
                new EventData { data = "福引券をお持ちくださいにゃ～,,Cat,Mike", clickWaitFlag = true }
            });
            return;
        }
        // The full-inventory check comes before item 29 is consumed, because the second event step
        // carries itemGet with getItemNumber 30, the item ItemToyGet then expects.
        if (UserData.flags["itemMax"])
        {
            Layout_Game.IsItemMax();
            return;
        }
        Layout_Game.UseItem(29);
        UserData.flags["ItemPairTicketGet"] = true;
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "もう一回お願いしますにゃ！,garagara,Airi,Warai",
                clickWaitFlag = true
            },
            new EventData {
                data = "おめでとう！大当たりにゃ～,fanfare,Cat,Mike",
                clickWaitFlag = true,
                itemGet = true,
                getItemNumber = 30
            },
            new EventData {
                data = "こっこんなところで強運を使っちゃった…,,Airi,Komari",
                clickWaitFlag = true
            }
        });
        ChangeImagesByFlag();
    }
    void ItemToyGet()
    {
        // Without item 30 selected, the customer says one of two lines depending on whether the
        // trade has already happened.
        if (UserData.selectedItem != 30)
        {
            if (!UserData.flags["ItemToyGet"])
            {
                Layout_Game.StartEvent(new EventData[] {
                    new EventData {
                        data = "お魚島か…お母さん連れてってあげたいな…,,Cat,KyakuC1",
                        clickWaitFlag = true
                    }
                });
            }
            else
            {
                Layout_Game.StartEvent(new EventData[] {
                    new EventData {
                        data = "ありがとにゃ～,,Cat,KyakuC1",
                        clickWaitFlag = true
                    }
                });
            }
            return;
        }
        // A full inventory stops the trade before item 30 is consumed, because the event's second
        // step carries getItemNumber 31.
        if (UserData.flags["itemMax"])
        {
            Layout_Game.IsItemMax();
            return;
        }
        Layout_Game.UseItem(30);
        UserData.flags["ItemToyGet"] = true;
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "これあげるにゃ♪,,Airi,Warai",
                clickWaitFlag = true
            },
            new EventData {
                data = "いいの？？代わりにこれあげるにゃ！,item_get,Cat,KyakuC1",
                clickWaitFlag = true,
                itemGet = true,
                getItemNumber = 31
                        }
        });
        ChangeImagesByFlag();
    }
    /// <summary>
    /// There is no condition and no state change, so the same poster line plays on every click.
    /// </summary>
    void OnClickPoster()
    {
        Layout_Game.StartEvent(new EventData[] {
            new EventData {
                data = "1位はお魚島ペアチケットかあ。すっご～い,,Airi,Odoroki",
                clickWaitFlag = true
            }
        });
    }
}
