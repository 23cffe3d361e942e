/*
 * Plays the whole game in one test, from Play.NewGame through the ending to the title screen, as a
 * long tap script split into chunks. After each chunk, Bag checks which items are held at that
 * point, so a broken step fails close to where it broke. The end checks the ending fade, the clear
 * layout, the ad banner, and the order of the logged link output from the clear-screen buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SolutionTests
{
    /// <summary>
    /// Compares the bag as an unordered set of nonzero items with slot 0 left out; for example,
    /// Bag(2, 7) passes for {0, 7, 2, 0, 0, 0, 0}.
    /// </summary>
    static void Bag(params int[] items)
    {
        Assert.Equal(items.OrderBy(i => i), UserData.itemBag.Skip(1).Where(i => i != 0).OrderBy(i => i));
    }

    [Fact]
    public void TheWholeGameCanBePlayedToTheClearScreen()
    {
        // Unlike Play.Continue in RoomTests, this starts from a fresh game with no items or flags
        // seeded.
        Play.NewGame();
        Play.Steps(@"LeftCarpet1 lines Window ItemCoin pop Batsu Tansu Bar pop Batsu Chair Headband lines Batsu story
            LeftHole1 sel:1 Screw lines sel:2 DoorClose lines DoorOpen story");
        Bag(1, 2);
        Play.Steps(@"Box ItemCanOpener pop Batsu Back Table ItemCan pop Batsu Right sel:1 CounterCat lines pop
            sel:3 sel:3 sel:5 ItemImage lines sel:4 ItemImage pop");
        Bag(2, 7);
        Play.Steps(@"Right Right sel:7 FloorCat1 story Basket ItemNailClippers pop Batsu Slot Lever1 lines Leel lines ItemSlime pop Batsu
            Left Slime sel:8 Stand lines Blue Red Green Red Blue Green lines ItemPlate pop Batsu");
        Bag(2, 18, 9);
        Play.Steps(@"Left Left sel:18 NailClippers1 lines Shelf MusicBox sel:9 Hole lines pop Batsu
            Right DoorClose sel:10 KeyHole lines KeyHole");
        Bag(2);
        Play.Steps(@"WoodBox Fork sel:2 ItemFork pop Batsu Rack ItemRice pop Batsu");
        Bag(11, 20);
        Play.Steps(@"Back Left Shelf Door sel:11 Hole lines DoorClose ItemFishScaling pop Batsu
            Right DoorClose Fish sel:12 Fish pop Batsu Back Right Right sel:13 CatRight1 story pop
            Left sel:14 CounterCat1 lines DoorClose");
        Bag(20, 12);
        Play.Steps(@"Shelf Panel_1 Panel_2*3 Panel_3*5 Panel_4*2 ButtonOK lines ItemShoes pop Batsu
            Back Left Left DoorClose sel:15 Cat1 story pop
            Back Right Right DoorClose Chest sel:16 Doll1 Doll2 Doll5 lines ItemKatsuobushi pop Batsu
            Back Left Left sel:17 Cat1 story pop sel:19 sel:19 sel:20 ItemImage pop");
        Bag(12, 21);
        Play.Steps(@"Right Right Right sel:21 CatLeft story pop sel:22 SecurityCat lines DoorClose
            Table ItemBinoculars pop ItemCatBoard pop Batsu BookShelf CatHand pop SafeDoor1 sel:12 SafeDoorHole lines
            SafeDoorClose ButtonBlue lines Batsu DoorClose sel:25 DoorClose lines DoorOpen");
        Bag(23, 24, 25);
        Play.Steps(@"Window sel:23 DetailBase Batsu Tansu TreasureBox1 sel:25 CatHand1 lines Panel_1*9 Panel_2 Panel_3*6 ButtonOK lines
            ItemPierc pop Batsu");
        Bag(24, 25, 26);
        Play.Steps(@"RightHole2 Back Left Left DoorClose sel:26 CookCat1 story
            SinkDoorRight Plate_1*2 Plate_2 Plate_3*4 ButtonOK lines ItemScrew pop Batsu
            Back Left Shelf MusicBox sel:27 Hole lines ItemWhistle pop Batsu
            Right Right Right DoorClose sel:28 Cat1 lines Cat3 story ItemTicket pop");
        Bag(24, 25, 29);
        Play.Steps(@"Back Left sel:29 CounterCat1 lines pop sel:30 Cat1 lines pop sel:25 sel:25 sel:31 ItemImage pop
            Left Left Shelf sel:32 Cat story Back ItemCatBoard pop");
        Bag(24, 33);
        Play.Steps(@"Right Right Right DoorClose Ladder Chair Box sel:33 PillarBoardLeft1 lines sel:24 PillarBoardRight1 lines Stand
            Blue Allow_1 Orange Allow_2 Yellow Allow_3 lines ItemKey pop Batsu");
        Bag(34);
        Play.Steps(@"LeftHole3 sel:34 DoorClose lines DoorOpen story");
        // The final story shows the ending background with the fade running; tapping it afterwards
        // must end the fade.
        Assert.Contains("Story_Background1", Play.Screen);
        Assert.True(EndingFadeAnimation.isFadeOuting);
        Play.Steps(@"Story_Background1 story");
        Assert.False(EndingFadeAnimation.isFadeOuting);
        Assert.Contains("Layout_Clear(Clone)", Play.Screen);
        // The last output line must be the banner being hidden on the clear screen.
        Assert.EndsWith("[ad] banner hidden", Play.Output.ToString().Trim());
        Play.Steps("Review OtherApp Banner GoToTop");
        // Expects one url line per button, in tap order: Review opens the store address, then
        // OtherApp, then Banner.
        Assert.Contains("[url] " + URL.GetStoreURL() + "\n[url] " + URL.OtherAppURL() + "\n[url] " + URL.HelpTheCat1URL(), Play.Output.ToString());
        Assert.Contains("Layout_Title(Clone)", Play.Screen);
    }
}
