// The host's part: builds one scene with the scripts of src/ on the Unity stand-in, runs its frames,
// calls what the game's buttons call and prints what each object did.
using UnityEngine;
using UnityEngine.UI;

T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

var camera = Add<CameraLookAt>("Main Camera");
camera.delZ = 5;
var fading = camera.gameObject.AddComponent<Fading>();
fading.fadeOutTexture = new Texture2D();
var player = Add<RotateGameObject>("Player");
player.direction = new Vector3(0, 1, 0);
player.speed = 90;
var wave = player.gameObject.AddComponent<WaveControl>();
wave.direction = new Vector3(1, 0, 0);
wave.amplitude = 1;
wave.speed = 2;
var coin = Add<WaveControl2>("Coin");
coin.direction = new Vector3(0, 1, 0);
coin.amplitude = 0.25f;
coin.speed = 3;
var cloud = Add<ScaleGameObject>("Cloud");
cloud.scaleVector = new Vector3(0.5f, 0.5f, 0);
cloud.speed = 2;
var platform = Add<WaveDelayControl>("Platform");
platform.speed = 5;
platform.nowTime = 0.5f;
platform.delayTime = 1;
platform.offsetPostion = new Vector3(2, 0, 0);
var wing = Add<WaveRotateControl>("Wing");
wing.amplitude = 30;
wing.speed = 4;
wing.direction = new Vector3(0, 0, 1);
var background = Add<Renderer>("Background");
background.gameObject.AddComponent<TextureMove>();
var title = Add<Text>("Tap To Start");
title.gameObject.AddComponent<TextWink>().speed = 0.05f;
var menu = Add<ChildMenuRunAnimation>("Menu");
var items = new[] { Add<EMOpenCloseMotion>("Play"), Add<EMOpenCloseMotion>("Shop") };
// Makes both items direct children of the menu, which MotionTests expects the menu to open and
// close.
foreach (var item in items) item.transform.parent = menu.transform;
var unityAds = Add<TestMyUnityADS>("UnityAds");
var adsButton = Add<MyIABButton>("ADS Button");
adsButton.clickSound = adsButton.gameObject.AddComponent<AudioSource>();
// Bare objects with these names, which AdsTests expects a bought or saved ad removal to take out
// of the scene.
foreach (var name in new[] { "Admob", "AdmobInterstitial", "ChartBoostInterstitial" }) new GameObject(name);
Add<MyRemoveAdsController>("RemoveAdsController");

void Show(string when)
{
    Debug.Log($"-- {when}, at {Time.time:F2} s");
    foreach (var t in new Component[] { camera, player, coin, cloud, platform, wing })
        Debug.Log($"{t.gameObject.name}: position {t.transform.position}, angles {t.transform.localEulerAngles}, scale {t.transform.localScale}");
    Debug.Log($"Background texture offset x {background.material.mainTextureOffset.x:F2}; title alpha {title.color.a:F2}");
    // GUI.drawn is cleared at the start of each frame, so this shows whether a texture was drawn
    // in the last one.
    Debug.Log("Fade overlay: " + (GUI.drawn is Color drawn ? $"drawn at alpha {drawn.a:F2}" : "not drawn"));
}

// 3 s at 0.02 s per frame is 150 frames. The first one runs every Start.
Engine.Run(3);
Show("after 3 s of frames");
unityAds.ShowUnityADS();
adsButton.BuyRemoveADS();
// Find gives null for a removed object, and null converts to false.
Debug.Log($"RemoveADS = {PlayerPrefs.GetInt("RemoveADS")}; ADS Button {(GameObject.Find("ADS Button") ? "stays" : "is removed")}");
menu.gameObject.SendMessage("RunAnimationClose");
Debug.Log($"Menu closed: item scales {items[0].transform.localScale}, {items[1].transform.localScale}");
menu.gameObject.SendMessage("RunAnimationStart");
Debug.Log($"Menu opened: item scales {items[0].transform.localScale}, {items[1].transform.localScale}");
Debug.Log("BeginFade(1) returns " + fading.BeginFade(1));
Engine.Run(1);
Show("faded out");
// Only calls each behaviour's OnLevelWasLoaded; the scene and the time carry on.
Engine.LoadLevel();
Engine.Run(0.2f);
Show("0.2 s after a level load");
// Runs OnDisable on the Player's behaviours and takes it out of the scene, so later frames skip
// it.
Object.Destroy(player.gameObject);
Engine.Run(1);
Show("1 s after the Player was destroyed");
