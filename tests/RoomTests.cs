/*
 * Checks the room editor of the gameplay scene: each test walks from the intro into room1, clicks
 * menu buttons and drags items, then reads back positions, colliders, counters and saved
 * preferences. Positions are world points, and the stub camera turns a screen point into one by
 * subtracting half of the 1280 by 720 screen, so screen 640,360 is world 0,0 while the camera
 * stays at the origin.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoomTests
{
    /// <summary>
    /// After the room list, room1 is clicked and two seconds cover the transition, which reaches
    /// Gameplay by 1.7 seconds.
    /// </summary>
    const string ToRoom = "wait 6\nclick Canvas/Play\nwait 0.1\nclick room1\nwait 2";

    /// <summary>
    /// The gameplay controller is reached through Camera.main, the first active object tagged
    /// MainCamera that has a camera.
    /// </summary>
    static GameplaySceneController Game => Camera.main.GetComponent<GameplaySceneController>();
    static Vector3 At(string path) => GameObject.Find(path).transform.position;

    [Fact]
    public void VideoUnlocksAnItemForGood()
    {
        var data = Play.NewData();
        Assert.EndsWith("[ad] rewarded video watched\n", Play.Run(ToRoom + "\nclick Interior/Sofa", data: data));
        Assert.Null(GameObject.Find("Sofa/lock"));
        Assert.Null(GameObject.Find("FloorItems/Sofa"));
        Assert.Equal(1, PlayerPrefs.GetInt("lock1"));
        Play.Run(ToRoom + "\nclick Interior/Sofa", data: data);
        Assert.Null(GameObject.Find("Sofa/lock"));
        Assert.NotNull(GameObject.Find("FloorItems/Sofa"));
        Assert.NotNull(GameObject.Find("Clock/lock"));

        // With ShowVideo off the clock shows no lock at all; the flag is static and put back in
        // finally for the other tests.
        Constant.ShowVideo = false;
        try { Play.Run(ToRoom); }
        finally { Constant.ShowVideo = true; }
        Assert.Null(GameObject.Find("Clock/lock"));
    }

    [Fact]
    public void RoomComesBackAsItWasLeft()
    {
        var data = Play.NewData();
        Play.Run(ToRoom + "\nclick Interior/Table\nclick Interior/Lamp\nclick Decorations/Picture\nclick Walls/StripedWall\nclick Floors/TileFloor\nwait 2", data: data);
        var table = At("FloorItems/Table");
        // A wall item stays on the floating list after its drag, so the first Escape only moves it.
        var output = Play.Do("drag WallItems/Picture 400 500\nkey Escape\nwait 3\nkey Escape\nwait 3\nclick room1\nwait 2");
        Assert.EndsWith("[audio] play GameplayMusic\n", output.Substring(0, output.IndexOf("POD ")));
        Assert.Equal((int)table.y, At("FloorItems/Table").y);
        // The picture was dragged to screen 400,500; less 640 and 360 that is world -240,140, kept
        // exactly after the reload.
        Assert.Equal(new Vector3(-240, 140, 0), At("WallItems/Picture"));
        // A loaded lamp hangs from its centre, a third of its height under the ceiling point.
        Assert.Equal(At("ceilingPoint").y - 160 / 3f, Game.ceiling.transform.position.y, 1);
        Assert.Equal("floor_tiles", GameObject.Find("Floor").GetComponent<Image>().sprite.name);
        Assert.Equal("wall_striped", GameObject.Find("Walls").GetComponent<Image>().sprite.name);
        // The lamp is counted with the wall items, so picture and lamp make two and the table
        // alone is on the floor.
        Assert.Equal((1, 2), (Game.numberOfObjectsOnFloor, Game.numberOfObjectsOnWall));
    }

    [Fact]
    public void MenuButtonsPlaceItemsAndChangeTheRoom()
    {
        Play.Run(ToRoom + "\nclick Interior/Table");
        Assert.Equal(150, At("FloorItems/Table").y, 0);
        Play.Do("wait 2\nclick Interior/Girl\nclick Interior/Lamp\nclick Interior/Lamp\nclick Decorations/Clock\nclick Walls/BlueWall\nclick Floors/WoodFloor");
        Assert.InRange(At("FloorItems/Table").y, -160, -100);
        // A placed character's button is disabled, a second Lamp click adds no second lamp, and
        // the lamp sits on ceilingPoint.
        Assert.False(GameObject.Find("Interior/Girl").GetComponent<Button>().interactable);
        Assert.Equal(1, Game.WallItems.transform.Cast<Transform>().Count(t => t.name == "Lamp"));
        Assert.Equal(At("ceilingPoint"), Game.ceiling.transform.position);
        Assert.Equal("wall_blue", GameObject.Find("Walls").GetComponent<Image>().sprite.name);
        Assert.Equal("floor_wood", GameObject.Find("Floor").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void FloorAndWallHoldFifteenItemsButCharactersAreNotCounted()
    {
        Play.Run(ToRoom);
        // Fifteen wardrobes and fifteen pictures fill both limits, so the sixteenth of each only
        // plays its warning; the girl still joins FloorItems, making 16 children, without raising
        // the floor count of 15.
        for (int i = 0; i < 15; i++)
            Play.Do("click Interior/Wardrobe\nclick Decorations/Picture");
        Assert.Contains("[anim] ObjectTooManyObjsOnFloor ToManyItemsMessage\n", Play.Do("click Interior/Wardrobe"));
        Assert.Contains("[anim] ObjectTooManyObjsOnWall ToManyItemsMessage\n", Play.Do("click Decorations/Picture"));
        Play.Do("click Interior/Girl");
        Assert.Equal(16, Game.FloorItems.transform.childCount);
        Assert.Equal(15, Game.WallItems.transform.childCount);
        Assert.Equal((15, 15), (Game.numberOfObjectsOnFloor, Game.numberOfObjectsOnWall));
    }

    [Fact]
    public void CollidersTakeTheirShapeFromTheItemKind()
    {
        Play.Run(ToRoom + "\nclick Interior/Table\nclick Interior/Vase\nclick Interior/Wardrobe\nclick Interior/Girl\nclick Decorations/Picture");
        BoxCollider2D Box(string path) => GameObject.Find(path).GetComponent<BoxCollider2D>();
        // The expected widths are shares in sixths: five sixths of 200 for the table, about 166.7,
        // and two sixths of 40 for the vase, about 13.3, with the table's box raised by 10.
        Assert.Equal((200 / 6f * 5, 65f, 10f), (Box("FloorItems/Table").size.x, Box("FloorItems/Table").size.y, Box("FloorItems/Table").offset.y));
        Assert.Equal((40 / 6f * 2, 54f), (Box("FloorItems/Vase").size.x, Box("FloorItems/Vase").size.y));
        Assert.Equal((100f, 176f), (Box("FloorItems/Wardrobe").size.x, Box("FloorItems/Wardrobe").size.y));
        Assert.Equal((80f, 144f), (Box("FloorItems/Girl").size.x, Box("FloorItems/Girl").size.y));
        Assert.Equal((100f, 64f), (Box("WallItems/Picture").size.x, Box("WallItems/Picture").size.y));
    }

    [Fact]
    public void DraggedItemsKeepToTheFloorAndTheWall()
    {
        // Screen 640,600 is world y 240, yet the dragged table is held between 0 and 50 until, two
        // seconds later, it falls into the floor band.
        Play.Run(ToRoom + "\nclick Interior/Table\nclick Decorations/Picture\nwait 2\ndrag FloorItems/Table 640 600");
        Assert.InRange(At("FloorItems/Table").y, 0, 50);
        Play.Do("wait 2");
        Assert.InRange(At("FloorItems/Table").y, -160, -100);

        // Screen x 1275 is world 635, yet the table stops at or before 500 and the picture at 600
        // - 50 - 20 = 530, and the same on the left at -530.
        Play.Do("drag FloorItems/Table 1275 200\nwait 2\ndrag WallItems/Picture 5 500\nwait 2");
        Assert.InRange(At("FloorItems/Table").x, 0, 600 - 100);
        Assert.Equal(-600 + 50 + 20, At("WallItems/Picture").x);
        Play.Do("drag WallItems/Picture 1275 500\nwait 2");
        Assert.Equal(600 - 50 - 20, At("WallItems/Picture").x);

        // The vase is dropped at screen y 270, world -90, and settles between -100 and -90, above
        // the table's band of -160 to -100.
        Play.Do("drag FloorItems/Table 640 200\nwait 2\nclick Interior/Vase\nwait 2\ndrag FloorItems/Vase 1000 216\nwait 1\ndrag FloorItems/Vase 640 270\nwait 2");
        Assert.InRange(At("FloorItems/Vase").y, -100, -90);
    }

    [Fact]
    public void CeilingGlidesBackToItsPoint()
    {
        // Screen y 300 is world -60; right after the drag the lamp lies between -60 and 0, and one
        // second later it is back on ceilingPoint.
        Play.Run(ToRoom + "\nclick Interior/Lamp\ndrag WallItems/Lamp 640 300");
        Assert.InRange(At("WallItems/Lamp").y, -60, 0);
        Play.Do("wait 1");
        Assert.Equal(At("ceilingPoint"), At("WallItems/Lamp"));
    }

    [Fact]
    public void BinDeletesFloorItemsAndTheCeiling()
    {
        // Dropping at screen 1200,40, world 560,-320, deletes one of the two tables and the lamp,
        // leaving one floor item and no ceiling.
        Play.Run(ToRoom + "\nclick Interior/Table\nclick Interior/Table\nclick Interior/Lamp\nwait 2\ndrag FloorItems/Table 1200 40\ndrag WallItems/Lamp 1200 40");
        Assert.Single(Game.FloorItems.transform);
        Assert.Equal(1, Game.numberOfObjectsOnFloor);
        Assert.Null(GameObject.Find("WallItems/Lamp"));
        Assert.True(Game.ceiling == null);
    }

    [Fact]
    public void LeavingSavesTheRoomWithItsThumbnail()
    {
        // Leaving while the table still floats after its drag only shows the warning and stays in
        // Gameplay; once it has landed, Back goes through TransitionScene and an interstitial to
        // the room list.
        var output = Play.Run(ToRoom + "\nclick Interior/Table\nwait 2\ndrag FloorItems/Table 640 600\nclick Canvas/Back");
        Assert.Contains("[anim] AllFloorObjsMustBeOnFloor ToManyItemsMessage\n", output);
        Assert.Equal("Gameplay", Engine.scene);
        output = Play.Do("wait 3\nclick Canvas/Back\nwait 3");
        Assert.Contains("[scene] TransitionScene\n[ad] interstitial 0\n[scene] ChooseRoom", output);
        // The room is saved under room1 as text starting with the item's name, kind and parent,
        // and the thumbnail taken then is as wide as the screen, 1280.
        Assert.StartsWith("Table INTERIOR FloorItems (UnityEngine.RectTransform) 0 -1", PlayerPrefs.GetString("room1"));
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "room1.png")));
        Assert.Null(GameObject.Find("room1/placeholder"));
        Assert.Equal(Screen.width, GameObject.Find("room1").GetComponent<Image>().sprite.rect.width);
    }

    [Fact]
    public void TabsSwitchPanelsAndCloseButtonsHideThem()
    {
        Play.Run(ToRoom + "\nclick InteriorTab\nclick FloorsTab");
        Assert.True(GameObject.Find("Scrolls/Floors").GetComponent<Menu>().IsOpen);
        Assert.False(GameObject.Find("Scrolls/Interior").GetComponent<Menu>().IsOpen);

        // On a fresh main menu the Tutorial's Close removes it, and settings/Close removes the
        // panel that Canvas/Settings opened.
        Play.Run("wait 6\nclick Tutorial/Close\nclick Canvas/Settings");
        Assert.Null(GameObject.Find("Tutorial"));
        Assert.NotNull(GameObject.Find("settings"));
        Play.Do("click settings/Close");
        Assert.Null(GameObject.Find("settings"));
    }
}
