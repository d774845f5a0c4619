// The host example's scenes: each builds the objects of one Unity scene with the game's scripts on
// them, their fields set and their buttons wired as the scene would. Art is blank: a sprite is a
// name and a pixel size. Positions are world units, (0, 0) at the screen's centre.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register(Constant.QuDaoType channel)
    {
        Engine.scenes["Intro"] = () =>
        {
            new GameObject("Intro").AddComponent<Intro>();
            var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
            sound.menuMusic = Obj("MenuMusic", sound.transform).AddComponent<AudioSource>();
            sound.gameplayMusic = Obj("GameplayMusic", sound.transform).AddComponent<AudioSource>();
            sound.buttonClick = Obj("ButtonClick", sound.transform).AddComponent<AudioSource>();
            new GameObject("Constant").AddComponent<Constant>().qudao = channel;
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
        Engine.scenes["TransitionScene"] = () => new GameObject("TransitionSceneController").AddComponent<TransitionSceneController>();
    }

    static void MainScene()
    {
        var canvas = new GameObject("Canvas");
        var main = canvas.AddComponent<MainScene>();
        Btn("Play", canvas.transform, 0, 0, main.GoToChooseRoomScene);
        main.rateBtn = Btn("Rate", canvas.transform, -200, -200, main.hideRateBtn).gameObject;
        var music = Btn("Music", canvas.transform, 200, -200, () => SoundManager.Instance.Stop_MenuMusic());
        var mark = Btn("MusicOnOff", music.transform, 0, 0, null).GetComponent<Image>();
        mark.enabled = false;
        music.onClick.AddListener(() => mark.enabled = true);
        mark.GetComponent<Button>().onClick.AddListener(() => mark.enabled = false);
        mark.GetComponent<Button>().onClick.AddListener(main.startMusic);

        main.exitDialog = Obj("ExitDialog", canvas.transform);
        Btn("Exit", canvas.transform, 500, 300, () => main.exitDialog.SetActive(true));
        Btn("Yes", main.exitDialog.transform, -100, 0, main.exitGame);
        Btn("No", main.exitDialog.transform, 100, 0, () => main.exitDialog.SetActive(false));
        main.exitDialog.SetActive(false);

        main.settings = Panel("settings", canvas.transform);
        Btn("Settings", canvas.transform, -500, 300, () => main.settings.SetActive(true));
        Btn("Close", main.settings.transform, 300, 200, main.settings.GetComponent<Menu>().ResetObject);
        main.settings.SetActive(false);
        main.Tutorial = Panel("Tutorial", canvas.transform);
        Btn("Close", main.Tutorial.transform, 300, 200, () => main.Tutorial.GetComponent<Menu>().DisableObject("Tutorial"));

        var click = canvas.AddComponent<MyButtonClick>();
        var channelButtons = new (string, UnityAction)[] { ("moregame", click.onMoreGameClick), ("close", click.onExitGameClick), ("yinsi", click.onYSClick), ("gonggao", null), ("kefu", null) };
        for (int i = 0; i < channelButtons.Length; i++)
            Btn(channelButtons[i].Item1, canvas.transform, -300 + 150 * i, 300, channelButtons[i].Item2).gameObject.AddComponent<MyShow>().curqudao = channelButtons[i].Item1;
        Obj("Text", GameObject.Find("kefu").transform).AddComponent<Text>();
        new GameObject("FullVideo").AddComponent<MyFullVideo>();
    }

    static void ChooseRoom()
    {
        var canvas = new GameObject("Canvas");
        var rooms = canvas.AddComponent<ChooseRoomController>();
        var reward = canvas.AddComponent<MyReward>();
        rooms.defRoomSprite = Blank("room", 250, 180);
        rooms.roomBtns = new List<GameObject>();
        for (int i = 1; i <= 4; i++)
        {
            var room = Img("room" + i, canvas.transform, -750 + 300 * i, 0, rooms.defRoomSprite).gameObject;
            room.AddComponent<Button>().onClick.AddListener(() => rooms.LoadRoom(room));
            Img("placeholder", room.transform, 0, 0);
            rooms.roomBtns.Add(room);
        }
        reward.lock1 = Img("lock1", rooms.roomBtns[1].transform, 0, 0).gameObject;
        reward.lock2 = Img("lock2", rooms.roomBtns[2].transform, 0, 0).gameObject;
        reward.lock3 = Img("lock3", rooms.roomBtns[3].transform, 0, 0).gameObject;
        reward.lockall = Btn("libao", canvas.transform, 500, 300, reward.lockAllBuy).gameObject;
        reward.lockall.AddComponent<MyShow>().curqudao = "libao";
        rooms.bckBtn = Btn("Back", canvas.transform, -560, 300, rooms.GoBackToMenu).gameObject;
        new GameObject("Insert").AddComponent<MyInsert>();
        Transition();
    }

    // The transition screen: its TransitionShow clip ends by calling animatorController.GoNextScene.
    static void Transition()
    {
        var holder = Obj("AnimationHolder", new GameObject("TransitionScreenHolder").transform);
        holder.AddComponent<Animator>().events["TransitionShow"] = holder.AddComponent<animatorController>().GoNextScene;
    }

    public static Sprite Blank(string name, int width, int height)
    {
        var sprite = Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static Image Img(string name, Transform parent, float x, float y, Sprite sprite = null)
    {
        var image = Obj(name, parent, x, y).AddComponent<Image>();
        image.sprite = sprite ?? Blank(name, 100, 100);
        image.GetComponent<RectTransform>().sizeDelta = image.sprite.rect.size;
        return image;
    }

    static Button Btn(string name, Transform parent, float x, float y, UnityAction onClick)
    {
        var button = Img(name, parent, x, y).gameObject.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static GameObject Panel(string name, Transform parent)
    {
        var panel = Img(name, parent, 0, 0, Blank(name, 800, 500)).gameObject;
        panel.AddComponent<Animator>();
        panel.AddComponent<Menu>();
        return panel;
    }
}
