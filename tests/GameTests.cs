/*
 * Plays the game end to end through named taps: new game and continue with its wipe prompt, moves
 * between rooms and close-ups, event lines, picking up, selecting and combining items, the
 * tutorial, and saved progress. Each test starts from Play.NewGame, Play.Continue or Play.Boot. It
 * then checks the rendered screen text together with UserData's flags, item bag and selection. In
 * the rendering, quoted values are text, bracketed values are sprites, and a ♪ prefix marks a
 * sound.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void StartBeginsANewGameAndContinueAsksBeforeWipingIt()
    {
        // NewGame has already tapped Start, the opening story and both tutorial pages, so play
        // starts in the first room with isTutorial set.
        Play.NewGame();
        Assert.Contains("RoomName \"屋根裏\"", Play.Screen);
        Assert.True(UserData.flags["isTutorial"]);
        Play.Tap("LeftCarpet1");
        // The carpet tap is progress, so after the restart Start finds a save and asks before
        // wiping it. ButtonNo and BackAlpha must both close the question without wiping.
        Play.Restart();
        Play.Tap("Start");
        Assert.Contains("Popup_Continue", Play.Screen);
        Play.Tap("ButtonNo");
        Assert.DoesNotContain("Popup_Continue", Play.Screen);
        Play.Tap("Start", "BackAlpha");
        Assert.DoesNotContain("Popup_Continue", Play.Screen);
        Play.Tap("Continue");
        // Continue shows LeftCarpet2, which proves the carpet tap was saved.
        Assert.Contains("LeftCarpet2", Play.Screen);
        // NotShow is set just before quitting. After the wipe and the new story, the carpet flag
        // is false again but NotShow still reads true.
        UserData.flags["NotShow"] = true;
        Play.Restart();
        Play.Tap("Start", "ButtonYes");
        Host.Run(1);
        Assert.Contains("Story(Clone)", Play.Screen);
        Assert.False(UserData.flags["OnClickLeftCarpetk"]);
        Assert.True(UserData.flags["NotShow"]);
    }

    [Fact]
    public void ArrowsMoveBetweenRoomsAndCloseUpsOpenOverTheirRoom()
    {
        Play.Continue(new int[0], "Room2Start", "ShowStory3");
        Assert.Contains("RoomName \"物置\"", Play.Screen);
        // The starting room has no Left arrow. Back and then Right reach a third room that has
        // Left and Right but no Back.
        Assert.False(Play.Shows("Left"));
        Play.Tap("Back");
        Assert.Contains("RoomName \"休憩所\"", Play.Screen);
        Play.Tap("Right");
        Assert.Contains("RoomName \"会計所\"", Play.Screen);
        Assert.True(Play.Shows("Left") && Play.Shows("Right") && !Play.Shows("Back"));
        Play.Tap("Left", "Table");
        Assert.Contains("Detail3_Table(Clone)", Play.Screen);
        // A close-up opens over its room, so both clones are on screen. Batsu closes the table
        // close-up, and Back closes the door close-up.
        Assert.Contains("Room3_Normal(Clone)", Play.Screen);
        Play.Tap("Batsu");
        Assert.DoesNotContain("Detail3_Table", Play.Screen);
        Play.Tap("Right", "DoorClose");
        Assert.Contains("Detail4_Door(Clone)", Play.Screen);
        Play.Tap("Back");
        Assert.DoesNotContain("Detail4_Door", Play.Screen);
        Assert.Contains("RoomName \"会計所\"", Play.Screen);
    }

    [Fact]
    public void EventLinesShowSpeakerPortraitAndSoundAndATapAdvancesThem()
    {
        Play.NewGame();
        Play.Tap("Window", "DetailBase");
        Assert.Contains("TapText1 \"立派なお城♪\"", Play.Screen);
        // A line fills TapText1 with the speaker's name and the portrait sprite, and tapping past
        // the last line removes the text area.
        Assert.Contains("NameText \"愛里\"", Play.Screen);
        Assert.Contains("Face [Airi_NormalNo]", Play.Screen);
        Play.Tap("TapTextClickTarget");
        Assert.DoesNotContain("TapTextArea", Play.Screen);
        // The second line leaves its other fields empty. After one tap its text goes in TapText2,
        // with no Name shown and TapText1 gone.
        Layout_Game.StartEvent(new EventData { data = "猫だ,,Airi,Normal", clickWaitFlag = true }, new EventData { data = "ニャー,,,", clickWaitFlag = true });
        Play.Tap("TapTextClickTarget");
        Assert.Contains("TapText2 \"ニャー\"", Play.Screen);
        Assert.False(Play.Shows("Name") || Play.Screen.Contains("TapText1"));
        // A tap on the coin still lands while the line is open, and it plays the item_get sound.
        Assert.True(Host.Tap("ItemCoin"));
        Assert.Contains("♪item_get", Play.Screen);
    }

    [Fact]
    public void PickingUpFillsTheFirstFreeSlotAndATapSelectsOrShowsIt()
    {
        Play.NewGame();
        Play.Tap("Window", "ItemCoin");
        Assert.Contains("ItemImage [ItemGet_1]", Play.Screen);
        Assert.Contains("Name \"金のコイン\"", Play.Screen);
        Play.Tap("BackAlpha");
        Assert.DoesNotContain("Popup_GetItem", Play.Screen);
        // Slot 1 now holds item 1; index 0 of itemBag is never a slot.
        Assert.Equal(1, UserData.itemBag[1]);
        Assert.Contains("Item_1 [Item_1]", Play.Screen);
        Play.Lines();
        Play.Tap("ItemBase_1");
        Assert.Equal(1, UserData.selectedItem);
        Assert.True(Play.Shows("ItemSelect_1"));
        // Tapping an empty slot clears the selection to 0. Tapping the selected slot again opens
        // its item popup with the description.
        Play.Tap("ItemBase_2");
        Assert.Equal(0, UserData.selectedItem);
        Play.Tap("ItemBase_1", "ItemBase_1");
        Assert.Contains("Popup_GetItem", Play.Screen);
        Assert.Contains("このコイン、猫の絵が描いてある", Play.Screen);
    }

    [Fact]
    public void AFullBagShowsTheItemMaxPopupInsteadOfPickingUp()
    {
        // Six items fill every slot, and Continue sets itemMax. Picking up is refused with
        // Popup_ItemMax, and ItemCoinGet stays false.
        Play.Continue(new[] { 3, 4, 5, 9, 10, 11 });
        Play.Tap("Window", "ItemCoin");
        Assert.Contains("Popup_ItemMax", Play.Screen);
        Assert.DoesNotContain("Popup_GetItem", Play.Screen);
        Assert.False(UserData.flags["ItemCoinGet"]);
        Play.Tap("BackAlpha");
        Assert.DoesNotContain("Popup_ItemMax", Play.Screen);
    }

    [Fact]
    public void CombiningInTheItemPopupGivesTheResultWithItsLine()
    {
        Play.Continue(new[] { 3, 4, 5 });
        // With item 3's popup open, selecting another item and tapping the image tries a
        // combination; 3 with 4 leaves the bag as it was.
        Play.Steps("sel:3 sel:3 sel:4 ItemImage");
        Assert.Equal(new[] { 0, 3, 4, 5, 0, 0, 0 }, UserData.itemBag);
        Play.Steps("sel:5 ItemImage");
        // 3 with 5 gives 6 in the shown item's slot 1 and empties slot 3. Then 6 with 4 gives 7
        // and empties slot 2.
        Assert.Equal(new[] { 0, 6, 4, 0, 0, 0, 0 }, UserData.itemBag);
        Assert.Contains("ItemImage [ItemGet_6]", Play.Screen);
        Assert.Contains("ピカピカになりました～♪", Play.Screen);
        Play.Steps("sel:4 ItemImage");
        Assert.Equal(new[] { 0, 7, 0, 0, 0, 0, 0 }, UserData.itemBag);
        Assert.Contains("これさえあれば猫まっしぐらね！", Play.Screen);
        Assert.Contains("Item_1 [Item_7]", Play.Screen);
    }

    [Fact]
    public void TheTutorialTurnsToPageTwoThenCloses()
    {
        Play.Boot();
        Play.Tap("Start");
        Host.Run(1);
        // The tutorial's first page appears only after the opening story is tapped through.
        Play.Story();
        Assert.Contains("Tutorial1", Play.Screen);
        Play.Tap("BackAlpha");
        Assert.Contains("Tutorial2", Play.Screen);
        Assert.DoesNotContain("Tutorial1", Play.Screen);
        Play.Tap("BackAlpha");
        Assert.DoesNotContain("Popup_Tutorial", Play.Screen);
    }

    [Fact]
    public void ProgressIsKeptAcrossARestartAndContinueResumesIt()
    {
        Play.NewGame();
        // Picks up the coin and a second item from close-ups, closing each popup and close-up,
        // before quitting.
        Play.Steps("LeftCarpet1 lines Window ItemCoin pop Batsu Tansu Bar pop Batsu");
        Play.Restart();
        Play.Tap("Continue");
        // Both items keep their slots, LeftCarpet2 and the missing Bar show the saved state, and
        // the story does not replay.
        Assert.Equal(new[] { 0, 1, 2, 0, 0, 0, 0 }, UserData.itemBag);
        Assert.Contains("Item_1 [Item_1]", Play.Screen);
        Assert.Contains("Item_2 [Item_2]", Play.Screen);
        Assert.Contains("LeftCarpet2", Play.Screen);
        Assert.False(Play.Shows("Bar"));
        Assert.DoesNotContain("Story(Clone)", Play.Screen);
    }
}
