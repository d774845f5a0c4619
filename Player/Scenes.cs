// The host example's scenes: each builds the objects of one Unity scene with the game's scripts on
// them, their fields set and their buttons wired as the scene would. Art is blank: a sprite is a
// name and a pixel size. Positions are world units, (0, 0) at the screen's centre.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each entry builds one scene; Engine.Load runs it after removing every object whose root was
    /// not kept, and the scripts' Awake and Start only run at the next frame, so every field set
    /// here is in place before them.
    /// </summary>
    public static void Register(Constant.QuDaoType channel)
    {
        Engine.scenes["Intro"] = () =>
        {
            new GameObject("Intro").AddComponent<Intro>();
            var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
            sound.menuMusic = Obj("MenuMusic", sound.transform).AddComponent<AudioSource>();
            sound.gameplayMusic = Obj("GameplayMusic", sound.transform).AddComponent<AudioSource>();
            sound.buttonClick = Obj("ButtonClick", sound.transform).AddComponent<AudioSource>();
            // qudao is set before Constant.Awake runs, and Awake keeps this object across loads,
            // so the channel outlives the Intro scene.
            new GameObject("Constant").AddComponent<Constant>().qudao = channel;
            // The SDK's replies find their receiver by the name RewardNode, so this name must not
            // change.
            new GameObject("RewardNode").AddComponent<RewardNode>();
        };
        Engine.scenes["Splash"] = () =>
        {
            var loader = new GameObject("SceneLoader").AddComponent<SceneLoader>();
            loader.sceneToLoad = "MainScene";
            loader.time = 2;
        };
        Engine.scenes["MainScene"] = MainScene;
        Engine.scenes["ChooseRoom"] = ChooseRoom;
        Engine.scenes["Gameplay"] = Gameplay;
        Engine.scenes["TransitionScene"] = () => new GameObject("TransitionSceneController").AddComponent<TransitionSceneController>();
    }

    static void MainScene()
    {
        var canvas = new GameObject("Canvas");
        var main = canvas.AddComponent<MainScene>();
        Btn("Play", canvas.transform, 0, 0, main.GoToChooseRoomScene);
        main.rateBtn = Btn("Rate", canvas.transform, -200, -200, main.hideRateBtn).gameObject;
        // Music stops the menu music and shows the MusicOnOff mark, a button on top of it; while
        // the mark shows, Click picks the mark, which hides itself and calls startMusic, so two
        // taps turn music off and back on.
        var music = Btn("Music", canvas.transform, 200, -200, () => SoundManager.Instance.Stop_MenuMusic());
        var mark = Btn("MusicOnOff", music.transform, 0, 0, null).GetComponent<Image>();
        // Hidden at first so that the first tap reaches Music.
        mark.enabled = false;
        music.onClick.AddListener(() => mark.enabled = true);
        mark.GetComponent<Button>().onClick.AddListener(() => mark.enabled = false);
        mark.GetComponent<Button>().onClick.AddListener(main.startMusic);

        main.exitDialog = Obj("ExitDialog", canvas.transform);
        Btn("Exit", canvas.transform, 500, 300, () => main.exitDialog.SetActive(true));
        Btn("Yes", main.exitDialog.transform, -100, 0, main.exitGame);
        Btn("No", main.exitDialog.transform, 100, 0, () => main.exitDialog.SetActive(false));
        // The dialog starts hidden until the Exit button shows it; No hides it again.
        main.exitDialog.SetActive(false);

        main.settings = Panel("settings", canvas.transform);
        Btn("Settings", canvas.transform, -500, 300, () => main.settings.SetActive(true));
        Btn("Close", main.settings.transform, 300, 200, main.settings.GetComponent<Menu>().ResetObject);
        main.settings.SetActive(false);
        // Unlike settings, Tutorial is left active, so it shows when the scene starts.
        main.Tutorial = Panel("Tutorial", canvas.transform);
        Btn("Close", main.Tutorial.transform, 300, 200, () => main.Tutorial.GetComponent<Menu>().DisableObject("Tutorial"));

        var click = canvas.AddComponent<MyButtonClick>();
        // Five buttons along y = 300 at x = -300, -150, 0, 150 and 300; gonggao and kefu get no
        // listener, and each MyShow gets its own button's name as curqudao.
        var channelButtons = new (string, UnityAction)[] { ("moregame", click.onMoreGameClick), ("close", click.onExitGameClick), ("yinsi", click.onYSClick), ("gonggao", null), ("kefu", null) };
        for (int i = 0; i < channelButtons.Length; i++)
            Btn(channelButtons[i].Item1, canvas.transform, -300 + 150 * i, 300, channelButtons[i].Item2).gameObject.AddComponent<MyShow>().curqudao = channelButtons[i].Item1;
        // This has to follow the loop: Find returns the first active object named kefu, which is
        // the button just made.
        Obj("Text", GameObject.Find("kefu").transform).AddComponent<Text>();
        new GameObject("FullVideo").AddComponent<MyFullVideo>();
    }

    static void ChooseRoom()
    {
        var canvas = new GameObject("Canvas");
        var rooms = canvas.AddComponent<ChooseRoomController>();
        var reward = canvas.AddComponent<MyReward>();
        // One 250 by 180 sprite is shared by all four rooms.
        rooms.defRoomSprite = Blank("room", 250, 180);
        rooms.roomBtns = new List<GameObject>();
        for (int i = 1; i <= 4; i++)
        {
            // Rooms 1 to 4 sit at x = -450, -150, 150 and 450.
            var room = Img("room" + i, canvas.transform, -750 + 300 * i, 0, rooms.defRoomSprite).gameObject;
            // room is declared inside the loop, so each listener loads its own room.
            room.AddComponent<Button>().onClick.AddListener(() => rooms.LoadRoom(room));
            Img("placeholder", room.transform, 0, 0);
            rooms.roomBtns.Add(room);
        }
        // Locks cover rooms 2, 3 and 4 (list indices 1 to 3); room1 has none.
        reward.lock1 = Img("lock1", rooms.roomBtns[1].transform, 0, 0).gameObject;
        reward.lock2 = Img("lock2", rooms.roomBtns[2].transform, 0, 0).gameObject;
        reward.lock3 = Img("lock3", rooms.roomBtns[3].transform, 0, 0).gameObject;
        reward.lockall = Btn("libao", canvas.transform, 500, 300, reward.lockAllBuy).gameObject;
        reward.lockall.AddComponent<MyShow>().curqudao = "libao";
        rooms.bckBtn = Btn("Back", canvas.transform, -560, 300, rooms.GoBackToMenu).gameObject;
        new GameObject("Insert").AddComponent<MyInsert>();
        Transition();
    }

    static void Gameplay()
    {
        var canvas = new GameObject("Canvas");
        var menus = canvas.AddComponent<MenuManager>();
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        var game = camera.AddComponent<GameplaySceneController>();
        // The catalogue must be read first, since the item menus below are built from it.
        game.itemsData = Catalogue();
        game.Walls = Img("Walls", canvas.transform, 0, 0, Blank("wall_default", 1280, 720)).gameObject;
        game.Floor = Img("Floor", canvas.transform, 0, -260, Blank("floor_default", 1280, 200)).gameObject;
        game.Floor.tag = "Floor";
        // The collider matches the 1280 by 200 floor sprite, so boxes reaching the floor image
        // collide with an object tagged Floor.
        game.Floor.AddComponent<BoxCollider2D>().size = new Vector2(1280, 200);
        // Marker points as offsets from the canvas, e.g. floorLeftx and floorRightx at x = ±600,
        // and sideLeft and sideRight at ±640, the edges of the 1280-wide wall image.
        var points = Obj("Points", canvas.transform).transform;
        game.topy = Obj("topy", points, 0, 100).transform;
        game.downy = Obj("downy", points, 0, -360).transform;
        game.walltopy = Obj("walltopy", points, 0, 340).transform;
        game.walldowny = Obj("walldowny", points, 0, -160).transform;
        game.floorLeftx = Obj("floorLeftx", points, -600, 0).transform;
        game.floorRightx = Obj("floorRightx", points, 600, 0).transform;
        game.ceilingPoint = Obj("ceilingPoint", points, 0, 360).transform;
        game.sideLeft = Obj("sideLeft", points, -640, 0).transform;
        game.sideRight = Obj("sideRight", points, 640, 0).transform;
        game.WallItems = Obj("WallItems", canvas.transform, 0, 100);
        game.FloorItems = Obj("FloorItems", canvas.transform);
        game.floatingObjects = new List<GameObject>();
        game.scrolls = new List<GameObject>();

        game.Scrolls = Obj("Scrolls", canvas.transform, 0, 200).transform;
        var video = game.Scrolls.gameObject.AddComponent<MyVideo>();
        video.lockimgs = new List<GameObject>();
        var tabs = 0;
        // Each category gets a panel under Scrolls and a tab at x = -450 + 150·n for the n-th
        // category, since tabs++ yields the value before the increment; the tab opens its panel
        // through ShowMenu, which closes the one open before.
        foreach (var category in game.itemsData.items_categories)
        {
            var panel = Panel(category.name, game.Scrolls).GetComponent<Menu>();
            Btn(category.name + "Tab", game.Scrolls, -450 + 150 * tabs++, 150, () => menus.ShowMenu(panel));
            // Item buttons run along the panel at x = -500, -380, -260 and so on.
            for (int i = 0; i < category.items.Count; i++)
            {
                var button = Btn(category.items[i].name, panel.transform, -500 + 120 * i, 0, null);
                var menuBtn = button.gameObject.AddComponent<MenuBtn>();
                menuBtn.item = category.items[i];
                button.onClick.AddListener(menuBtn.ClickAction);
                // index is the lock's place in lockimgs before it is added: the first Clock or
                // Sofa gets 0 and the second 1, so lockVideoBtn receives the index of the lock
                // tapped.
                var index = video.lockimgs.Count;
                if (menuBtn.item.name == "Clock" || menuBtn.item.name == "Sofa")
                    video.lockimgs.Add(Btn("lock", button.transform, 0, 0, () => video.lockVideoBtn(index)).gameObject);
            }
        }

        game.deleteBtn = Img("Delete", canvas.transform, 560, -320, Blank("bin", 80, 80)).transform;
        // The collider matches the 80 by 80 bin sprite; the engine sends its collision messages to
        // the Delete script on it.
        game.deleteBtn.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(80, 80);
        game.deleteBtn.gameObject.AddComponent<Delete>();
        game.bckBtn = Btn("Back", canvas.transform, -560, 300, game.backTOCHOOSEROOM).gameObject;
        game.ObjectTooManyObjsOnFloor = Obj("ObjectTooManyObjsOnFloor", canvas.transform);
        game.ObjectTooManyObjsOnWall = Obj("ObjectTooManyObjsOnWall", canvas.transform);
        game.AllFloorObjsMustBeOnFloor = Obj("AllFloorObjsMustBeOnFloor", canvas.transform);
        game.ObjectTooManyObjsOnFloor.AddComponent<Animator>();
        game.ObjectTooManyObjsOnWall.AddComponent<Animator>();
        game.AllFloorObjsMustBeOnFloor.AddComponent<Animator>();
        Transition();
    }

    // The ItemData asset: src/ItemData.json, each sprite a name and a pixel size, every item's prefab
    // the one object prefab.
    static ItemsData Catalogue()
    {
        // Engine.Prefab takes this object and its children out of the scene list, so it is never
        // updated, found or collided; only its Instantiate copies live.
        var prefab = new GameObject("Item");
        prefab.AddComponent<Image>();
        prefab.AddComponent<BoxCollider2D>();
        prefab.AddComponent<DragItem>().item = new Item();
        Engine.Prefab(prefab);
        // IncludeFields lets public fields be filled, not only properties; enums are read by name
        // and sprites go through SpriteConverter.
        var options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter(), new SpriteConverter() } };
        // The file is read from the program's own folder, and a missing file throws.
        var data = JsonSerializer.Deserialize<ItemsData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ItemData.json")), options);
        data.items_categories.ForEach(c => c.items.ForEach(i => i.prefab = prefab));
        return data;
    }

    class SpriteConverter : JsonConverter<Sprite>
    {
        public override Sprite Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options)
        {
            // A sprite is written "name WIDTHxHEIGHT": "sofa 200x150" splits into sofa, 200 and
            // 150, giving a blank 200 by 150 sprite named sofa. The name must hold no space or x.
            var words = reader.GetString().Split(' ', 'x');
            return Blank(words[0], int.Parse(words[1]), int.Parse(words[2]));
        }

        /// <summary>
        /// Writing is never needed, since the catalogue is only read.
        /// </summary>
        public override void Write(Utf8JsonWriter writer, Sprite sprite, JsonSerializerOptions options) => throw new NotSupportedException();
    }

    // The transition screen: its TransitionShow clip ends by calling animatorController.GoNextScene.
    static void Transition()
    {
        var holder = Obj("AnimationHolder", new GameObject("TransitionScreenHolder").transform);
        holder.AddComponent<Animator>().events["TransitionShow"] = holder.AddComponent<animatorController>().GoNextScene;
    }

    public static Sprite Blank(string name, int width, int height)
    {
        // The pivot is the centre and the rect covers the whole texture, so the sprite's rect size
        // is width by height, which Img copies into sizeDelta.
        var sprite = Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        // worldPositionStays false keeps x and y as offsets from the parent, so a child at (0, 0)
        // sits on its parent.
        g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static Image Img(string name, Transform parent, float x, float y, Sprite sprite = null)
    {
        var image = Obj(name, parent, x, y).AddComponent<Image>();
        // Without a sprite, the image gets a 100 by 100 blank named after the object, which Tree
        // then prints.
        image.sprite = sprite ?? Blank(name, 100, 100);
        image.GetComponent<RectTransform>().sizeDelta = image.sprite.rect.size;
        return image;
    }

    static Button Btn(string name, Transform parent, float x, float y, UnityAction onClick)
    {
        var button = Img(name, parent, x, y).gameObject.AddComponent<Button>();
        // A null onClick leaves the button without a listener, for wiring the caller adds
        // afterwards.
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static GameObject Panel(string name, Transform parent)
    {
        // Panels are 800 by 500 at the parent's origin and carry the Menu that ShowMenu and the
        // Close buttons work through.
        var panel = Img(name, parent, 0, 0, Blank(name, 800, 500)).gameObject;
        panel.AddComponent<Animator>();
        panel.AddComponent<Menu>();
        return panel;
    }
}
