/*
 * Plays single room puzzles through the Play harness and checks the game's static state after each
 * stretch of taps. Each test sets its starting bag, and sometimes preset flags, with
 * Play.Continue, and may jump ahead with Play.Room. It then feeds space-separated tap scripts to
 * Play.Steps. Most tests first try a wrong item or code and assert that nothing unlocked, then
 * play the right input and check UserData.flags, UserData.itemBag and the text dump in
 * Play.Screen. Bag arrays are compared slot by slot, with slot 0 expected to hold 0.
 */
using UnityEngine;
using Xunit;

public class RoomTests
{
    /// <summary>
    /// The line the game shows after a wrong answer; several tests assert Play.Screen contains it
    /// right after a failed try.
    /// </summary>
    const string Wrong = "間違えちゃったみたい";

    [Fact]
    public void Room1FloorOpensWithCoinThenBarAndStaysOpen()
    {
        Play.Continue(new[] { 1, 2 });
        // Item 2 on the door before the screw has been dealt with must not count as used, so the
        // flag check below stays false.
        Play.Steps("LeftHole1 sel:2 DoorClose");
        Assert.False(UserData.flags["ItemBarUse_Floor"]);
        Play.Steps("sel:1 Screw lines sel:2 DoorClose lines");
        Assert.True(Play.Shows("DoorOpen"));
        // After the door opens, the expected bag still holds items 1 and 2 in slots 1 and 2.
        Assert.Equal(new[] { 0, 1, 2, 0, 0, 0, 0 }, UserData.itemBag);
        Play.Steps("Batsu");
        // Closing the detail swaps the floor hole to its third state, and the first two states
        // must be gone.
        Assert.True(Play.Shows("LeftHole3") && !Play.Shows("LeftHole1") && !Play.Shows("LeftHole2"));
        // Using item 1 on the window only gives a line of text; the window detail view must not
        // open.
        Play.Steps("Window sel:1 DetailBase");
        Assert.Contains("立派なお城♪", Play.Screen);
        Assert.DoesNotContain("Detail1_WindowDetail", Play.Screen);
        Play.Steps("LeftHole3");
        // Tapping the open hole moves to the next room, which the screen dump shows as a new
        // RoomName label.
        Assert.Contains("RoomName \"物置\"", Play.Screen);
    }

    [Fact]
    public void TreasureBoxOpensOnlyTo0916()
    {
        Play.Continue(new[] { 23, 25 });
        // Item 23 on the cat hand is refused, so the code panels must not appear yet.
        Play.Steps("Tansu TreasureBox1 sel:23 CatHand1");
        Assert.False(Play.Shows("Panel_1"));
        // This entry differs from the accepted one only by one tap less on Panel_3, so it must be
        // rejected.
        Play.Steps("lines sel:25 CatHand1 lines Panel_1*9 Panel_2 Panel_3*5 ButtonOK");
        Assert.Contains(Wrong, Play.Screen);
        // After the wrong code, the expected screen shows Panel_1 back on Number_0.
        Assert.Contains("Panel_1 [Number_0]", Play.Screen);
        Assert.False(UserData.flags["Room1_QuestTreasureBox"]);
        Play.Steps("lines Panel_1*9 Panel_2 Panel_3*6 ButtonOK lines");
        Assert.True(UserData.flags["Room1_QuestTreasureBox"]);
        // Only item 25 is expected to remain in the bag after the box opens.
        Assert.Equal(new[] { 0, 0, 25, 0, 0, 0, 0 }, UserData.itemBag);
        Play.Steps("ItemPierc pop Batsu Tansu TreasureBox2");
        Assert.True(Play.Shows("TreasureBoxOpen") && !Play.Shows("ItemPierc") && !Play.Shows("Base"));
    }

    [Fact]
    public void PodiumWantsBlueOrangeYellowAndThenShowsTheKey()
    {
        // Starts with an empty bag and the two cat-board flags already set, so the podium is
        // usable at once.
        Play.Continue(new int[0], "ItemCatBoardLeftUse", "ItemCatBoardRightUse");
        Play.Steps("Chair Box Stand Orange Allow_1 Blue Allow_2 Yellow Allow_3");
        Assert.Contains(Wrong, Play.Screen);
        Assert.False(Play.Shows("ItemKey"));
        // On the accepted try Orange is tapped twice before Allow_2; the failed try placed Orange
        // first.
        Play.Steps("lines Blue Allow_1 Orange Orange Allow_2 Yellow Allow_3 lines");
        Assert.True(UserData.flags["Room1_QuestRank"]);
        Assert.Contains("DetailBase [Box2_Background2]", Play.Screen);
        Play.Steps("ItemKey pop Batsu");
        // The key, item 34, is expected to land in bag slot 1.
        Assert.Equal(34, UserData.itemBag[1]);
        Assert.True(Play.Shows("BoxCat3") && Play.Shows("Box2"));
    }

    [Fact]
    public void Room2CatTradeAndKeyDoor()
    {
        // Presetting Room2Start begins the save in the second room.
        Play.Continue(new[] { 3, 34 }, "Room2Start");
        // The first Cat1 tap plays a story, and the second Cat1 tap follows it once the story is
        // done.
        Play.Steps("Cat1 story Cat1");
        Assert.True(UserData.flags["ShowStory4"]);
        Assert.Contains("TapTextArea", Play.Screen);
        // Item 3 does not fit the door, so the key flag must stay false.
        Play.Steps("lines sel:3 DoorClose");
        Assert.False(UserData.flags["ItemKeyUse"]);
        Play.Steps("lines Box ItemCanOpener pop Batsu sel:34 DoorClose lines");
        Assert.True(UserData.flags["ItemKeyUse"] && UserData.flags["ItemCanOpenerGet"]);
        // Expected bag after the key is used and the can opener picked up: item 3 in slots 1 and
        // 3.
        Assert.Equal(new[] { 0, 3, 0, 3, 0, 0, 0 }, UserData.itemBag);
        Play.Steps("Back DoorClose");
        Assert.True(Play.Shows("DoorOpen") && !Play.Shows("DoorClose") && !Play.Shows("ItemCanOpener"));
    }

    [Fact]
    public void MusicBoxTakesTheMetalPartThenTheSpring()
    {
        Play.Continue(new[] { 9, 27 });
        Play.Room(3);
        // Item 27 is tried before item 9, and it must not yet yield the metal-part flag.
        Play.Steps("Shelf MusicBox sel:27 Hole");
        Assert.False(UserData.flags["ItemMetalParts2Get"]);
        Play.Steps("sel:9 Hole lines");
        // Item 9 is replaced by item 10 in the bag, and item 27 is kept for the second step.
        Assert.Equal(new[] { 0, 10, 27, 0, 0, 0, 0 }, UserData.itemBag);
        // Only after item 9 has been used does item 27 work in the same hole and yield the
        // whistle.
        Play.Steps("pop sel:27 Hole lines ItemWhistle pop");
        Assert.True(UserData.flags["ItemScrewUse"] && UserData.flags["ItemWhistleGet"]);
        Assert.True(Play.Shows("Open") && Play.Shows("Screw1"));
        // Item 10 on the shelf door is the wrong item, so the fork flag stays unset.
        Play.Steps("Back Shelf Door sel:10 Hole");
        Assert.False(UserData.flags["ItemForkUse"]);
    }

    [Fact]
    public void Room4CounterTradesTheCoinAndTheDoorOpensWithTheBentPart()
    {
        Play.Continue(new[] { 1, 10 });
        Play.Room(4);
        Play.Steps("sel:1 CounterCat lines pop");
        // Trading item 1 at the counter gives item 5, which lands in slot 1 beside the kept item
        // 10.
        Assert.Equal(new[] { 0, 5, 10, 0, 0, 0, 0 }, UserData.itemBag);
        // Item 5 is refused by the key hole; only item 10, used next, opens it.
        Play.Steps("DoorClose sel:5 KeyHole");
        Assert.False(UserData.flags["ItemMetalParts2Use"]);
        Play.Steps("lines sel:10 KeyHole lines Batsu");
        Assert.True(Play.Shows("DoorKnob2") == false);
        Play.Steps("DoorClose");
        Assert.Contains("RoomName \"調理場\"", Play.Screen);
    }

    [Fact]
    public void SlimesMustHopBlueRedGreenRedBlueGreen()
    {
        Play.Continue(new[] { 8 });
        Play.Room(5);
        // Before item 8 is placed on the stand, tapping the slime colours must not show the blue
        // one.
        Play.Steps("Slime Red Green Stand");
        Assert.False(Play.Shows("Blue"));
        Play.Steps("lines sel:8 Stand lines Blue Red Green Red Blue Blue");
        Assert.Contains(Wrong, Play.Screen);
        // A wrong sequence must clear the recorded answer list, so the next try starts from an
        // empty sequence.
        Assert.Empty(Detail5_Slime_Controller.answer);
        // Same hops as the failed try except that the last one is Green instead of Blue.
        Play.Steps("lines Blue Red Green Red Blue Green lines ItemPlate pop");
        Assert.True(UserData.flags["Room5_QuestCatDoll"] && UserData.flags["ItemMetalPartsGet"]);
        Play.Steps("Batsu");
        Assert.True(Play.Shows("ShelfQuest4") && !Play.Shows("ShelfQuest1"));
        Play.Steps("Mat Batsu DoorClose");
        Assert.Contains("RoomName \"福引所\"", Play.Screen);
    }

    [Fact]
    public void Room6SlotNeedsPowerThenGivesTheDoll()
    {
        Play.Continue(new[] { 7 });
        Play.Room(6);
        // Pulling the lever without first using item 7 on the floor cat must not start the slot.
        Play.Steps("Slot Lever1 lines");
        Assert.False(UserData.flags["RoolSlot"]);
        Play.Steps("Batsu sel:7 FloorCat1 story Slot Lever1 lines Leel lines");
        Assert.True(UserData.flags["StopSlot"]);
        // After the reel is stopped, the screen dump is expected to show Leel1 with its third
        // sprite.
        Assert.Contains("Leel1 [Slot_Leel3]", Play.Screen);
        Play.Steps("ItemSlime pop Batsu Menu Batsu Basket ItemNailClippers pop Batsu");
        // The slime and the nail clippers come out as items 8 and 18.
        Assert.Equal(new[] { 0, 8, 18, 0, 0, 0, 0 }, UserData.itemBag);
        Assert.True(Play.Shows("Slot4") && !Play.Shows("FloorCat1"));
    }

    [Fact]
    public void SinkOpensOnlyTo214()
    {
        // Starts with ItemPiercUse already set, which is the only preset this sink test gives.
        Play.Continue(new int[0], "ItemPiercUse");
        Play.Room(7);
        // Plate_2 is tapped twice here but once in the accepted entry below.
        Play.Steps("SinkDoorRight Plate_1*2 Plate_2*2 Plate_3*4 ButtonOK");
        Assert.Contains(Wrong, Play.Screen);
        // After the wrong code, the expected screen shows Plate_1 on its fifth sprite.
        Assert.Contains("Plate_1 [Sink_Plate_5]", Play.Screen);
        Play.Steps("lines Plate_1*2 Plate_2 Plate_3*4 ButtonOK lines ItemScrew pop Batsu");
        Assert.True(UserData.flags["Room1_QuestSink"] && UserData.flags["ItemScrewGet"]);
        Assert.True(Play.Shows("Meat2") && !Play.Shows("SinkDoorLeft"));
    }

    [Fact]
    public void Room7ForkRiceAndSashimi()
    {
        Play.Continue(new[] { 2, 12 });
        Play.Room(7);
        // Item 12 is refused at the fork with a line, item 2 takes it, and item 12 is then used on
        // the fish.
        Play.Steps("WoodBox Fork sel:12 ItemFork lines sel:2 ItemFork pop Batsu Rack ItemRice pop Batsu Fish sel:12 Fish pop Batsu");
        // Expected bag after the chain: items 11, 12, 20 and 13 in slots 1 to 4.
        Assert.Equal(new[] { 0, 11, 12, 20, 13, 0, 0 }, UserData.itemBag);
        Assert.True(!Play.Shows("Fish") && !Play.Shows("Rice"));
    }

    [Fact]
    public void ChestWantsThreeShotsThatSumTo21()
    {
        Play.Continue(new[] { 16 });
        Play.Room(8);
        // Tapping Doll1 before item 16 is selected only gives a line; the failed round then taps
        // four targets.
        Play.Steps("Chest Doll1 lines sel:16 Doll1 Doll1 Doll2 Doll3");
        Assert.Contains("あ～ん外れた！もう一回！", Play.Screen);
        Assert.False(Play.Shows("Batsu1"));
        // The winning round taps Doll1, Doll3 and Doll4, while SolutionTests passes with Doll1,
        // Doll2 and Doll5.
        Play.Steps("lines Doll1 Doll3 Doll4 lines");
        Assert.True(UserData.flags["Room8_QuestCest"]);
        // The bag is expected to be empty afterwards, because item 16 is used up.
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0 }, UserData.itemBag);
        Play.Steps("ItemKatsuobushi pop Batsu Poster Batsu");
        Assert.True(Play.Shows("ChestHole3"));
    }

    [Fact]
    public void ShelfOpensOnlyTo2463()
    {
        Play.Continue(new int[0]);
        Play.Room(8);
        // Panel_4 is tapped once here and twice in the accepted entry below.
        Play.Steps("Shelf Panel_1 Panel_2*3 Panel_3*5 Panel_4 ButtonOK");
        Assert.Contains(Wrong, Play.Screen);
        Assert.Contains("Panel_4 [Shelf_Panel_1]", Play.Screen);
        Play.Steps("lines Panel_1 Panel_2*3 Panel_3*5 Panel_4*2 ButtonOK lines ItemShoes pop Batsu");
        Assert.Equal(15, UserData.itemBag[1]);
        Assert.True(!Play.Shows("ShelfDoor") && !Play.Shows("Shoes"));
    }

    [Fact]
    public void SafeTakesTheScalerAndItsButtonUnlocksTheCeiling()
    {
        Play.Continue(new[] { 12, 25 });
        Play.Room(9);
        // Item 25 does not fit the safe hole, so none of the three safe flags may be set.
        Play.Steps("BookShelf SafeDoor1 sel:25 SafeDoorHole lines SafeDoorClose ButtonBlue");
        Assert.False(UserData.flags["ItemFishScalingUse"] || UserData.flags["SafeDoorOpen"] || UserData.flags["OnClickButton"]);
        Play.Steps("sel:12 SafeDoorHole lines SafeDoorClose ButtonBlue lines Batsu");
        Assert.True(UserData.flags["OnClickButton"]);
        // Item 25 is still in the bag after the safe and opens the ceiling door, which the
        // assertions below check.
        Play.Steps("DoorClose DoorClose lines sel:25 DoorClose lines");
        Assert.True(UserData.flags["ItemCatHandUse_Ceiling"]);
        Assert.Equal(new[] { 0, 0, 25, 0, 0, 0, 0 }, UserData.itemBag);
        Play.Steps("Batsu");
        Assert.True(Play.Shows("Ladder") && Play.Shows("Text2"));
        Play.Steps("Table ItemBinoculars pop Cushion1 Batsu Ladder");
        Assert.Contains("RoomName \"屋根裏\"", Play.Screen);
        Assert.True(Play.Shows("RightHole2"));
    }
}
