/*
 * Routes NGUI clicks on a button to game actions chosen by the button's ButtonName. Most cases
 * forward to a method on the UIMenuDirectorExt singleton, a few load a scene directly, and some
 * handle the UI locally. The local cases toggle the chat text through a flag kept on
 * UIMenuDirector, and show or hide the scene object named Panel(LocalLeaderboard). Start looks
 * that panel up, so only buttons named InnerLeaderboard or InnerLeaderboardBack hold a reference
 * to it. Both kinds begin by fading the panel out and deactivating it through the
 * PushInnerLeaderboard coroutine.
 */
using UnityEngine;
using System.Collections;
using MiniJSON;
using P31RestKit;

public class UIButtonEventKit : MonoBehaviour
{
    /// <summary>
    /// Unity stores a serialized enum field by its integer value. Inserting or reordering members
    /// here changes which action the buttons already set up in scenes and prefabs perform, so add
    /// new members at the end. Item1 to Item8 are also passed as values to BuyBtnPressed.
    /// </summary>
    public enum ButtonName
    {
        Nil,
        Pause,
        Mainmenu,
        Resume,
        Restart,
        Play,
        Mod1,
        Mod2,
        Mod3,
        Leaderboard,
        InnerLeaderboard,
        InnerLeaderboardBack,
        MultiplayerLocalBtn,
        Prop,
        Facebook,
        Twitter,
        Fire,
        Jump,
        RightTap,
        SiglePlayer,
        CNR,
        Upgrade_AK,
        Upgrade_M4,
        Upgrade_Deagle,
        Upgrade_Rifle,
        Cancel,
        VerifyOK,
        TipsOK,
        Store,
        Coins,
        Item1,
        Item2,
        Item3,
        Item4,
        Item5,
        Item6,
        Item7,
        Item8,
        AddBullet,
        Quit,
        Respawn,
        CRRestart,
        Chat,
        SendMsg,
        Aim,
        TopUp,
        TopDown,
        BottomUp,
        BottomDown,
        GotoHall,
        PushChatText,
        CRLocalMultiplayer,
        CRWorldwideMultiplayer,
        MoreGame,
        OpenOnePotion,
        UsinPotion
    }

    /// <summary>
    /// Chosen in the inspector, this value alone decides what OnClick does. The default Nil matches
    /// no case, so such a button does nothing.
    /// </summary>
    public ButtonName buttonName;

    /// <summary>
    /// Set in Start only for the two leaderboard button kinds. It stays null if
    /// Panel(LocalLeaderboard) is not found at that moment, and the leaderboard cases then ignore
    /// clicks.
    /// </summary>
    GameObject InnerLeaderboard = null;

    /// <summary>
    /// Runs one action per click, picked by buttonName; every case ends in break, so no two actions
    /// run together.
    /// </summary>
    void OnClick()
    {
        // Messages sent with SendMessage still reach a disabled MonoBehaviour, so without this
        // check a disabled button would keep acting on clicks.
        if (enabled == false)
        {
            return;
        }

        switch (buttonName)
        {
            // game over multiplayer choice //
            case ButtonName.CRLocalMultiplayer:
                {
                    UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.LUIRootLoading);
                    UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.UIRootLoading);
                    Application.LoadLevel("LocalMultiplayerSelect");
                }
                break;
            case ButtonName.CRWorldwideMultiplayer:
                {
                    // Unlike the local choice, the worldwide choice makes no panel changes before
                    // loading. GotoHall loads this same scene the same way.
                    Application.LoadLevel("MultiplayerSelect");
                }
                break;

            case ButtonName.Pause:
                {
                    // Every forwarding case dereferences UIMenuDirectorExt.mInstance, so that
                    // singleton must exist before any such button is clicked.
                    UIMenuDirectorExt.mInstance.PauseBtnPressed();
                }
                break;

            case ButtonName.Mainmenu:
                {
                    Application.LoadLevel("LoadingToMenu");
                }
                break;

            case ButtonName.Resume:
                {
                    UIMenuDirectorExt.mInstance.ResumeBtnPressed();
                }
                break;

            case ButtonName.Restart:
                {
                    UIMenuDirectorExt.mInstance.RestartBtnPressed();
                }
                break;

            case ButtonName.Play:
                {
                    UIMenuDirectorExt.mInstance.PlayBtnPressed();
                }
                break;

            case ButtonName.Mod1:
                {
                    UIMenuDirectorExt.mInstance.ModBtnPressed(UIMenuDirector.SceneModTag.SceneModTag_1);
                }
                break;

            case ButtonName.Mod2:
                {
                    UIMenuDirectorExt.mInstance.ModBtnPressed(UIMenuDirector.SceneModTag.SceneModTag_2);
                }
                break;

            case ButtonName.Mod3:
                {
                    UIMenuDirectorExt.mInstance.ModBtnPressed(UIMenuDirector.SceneModTag.SceneModTag_3);
                }
                break;

            case ButtonName.Leaderboard:
                {
                    UIMenuDirectorExt.mInstance.LeaderboardBtnPressed();
                }
                break;

            case ButtonName.InnerLeaderboard:
                {
                    // The panel is activated before the fade so the tween can be seen. The 0.4 s
                    // fade to alpha 1 starts from the panel's current alpha, which is 0 after
                    // Start or after a back click.
                    if (InnerLeaderboard != null)
                    {
                        InnerLeaderboard.SetActive(true);
                        TweenAlpha.Begin(InnerLeaderboard, 0.4f, 1.0f);
                    }
                }
                break;

            case ButtonName.InnerLeaderboardBack:
                {
                    if (InnerLeaderboard != null)
                    {
                        // The fade-out and the coroutine's wait both last 0.05 s, so the panel is
                        // deactivated once it has faded. Changing one duration without the other
                        // either cuts the fade short or leaves the panel active but invisible for
                        // a while.
                        TweenAlpha.Begin(InnerLeaderboard, 0.05f, 0.0f);
                        StartCoroutine(PushInnerLeaderboard(0.05f));
                    }
                }
                break;

            case ButtonName.MultiplayerLocalBtn:
                {
                    // MultiplayerLocalBtn, SiglePlayer and CNR all call PlayBtnPressed with a
                    // SceneTag, while the Play button calls its overload with no argument.
                    UIMenuDirectorExt.mInstance.PlayBtnPressed(UIMenuDirector.SceneTag.MultiplayerLocal);
                }
                break;

            case ButtonName.Prop:
                {
                    // Needs child objects named Label and Sprite; transform.Find returns null for
                    // a missing child, and GetComponent would then throw. An empty label text
                    // makes the click do nothing. The child sprite's name is what identifies the
                    // prop to PropBtnPressed.
                    if(transform.Find("Label").GetComponent<UILabel>().text.Length > 0)
                    {
                        UIMenuDirectorExt.mInstance.PropBtnPressed(transform.Find("Sprite").GetComponent<UISprite>().spriteName);
                    }
                }
                break;

            case ButtonName.Facebook:
                {
                    UIMenuDirectorExt.mInstance.FacebookBtnPressed();
                }
                break;

            case ButtonName.Twitter:
                {
                    UIMenuDirectorExt.mInstance.TwitterBtnPressed();
                }
                break;

            case ButtonName.Fire:
                {
                    UIMenuDirectorExt.mInstance.FireBtnPressed();
                }
                break;

            case ButtonName.Jump:
                {
                    UIMenuDirectorExt.mInstance.JumpBtnPressed();
                }
                break;

            case ButtonName.RightTap:
                {
                    UIMenuDirectorExt.mInstance.RightTapPressed();
                }
                break;

            case ButtonName.SiglePlayer:
                {
                    UIMenuDirectorExt.mInstance.PlayBtnPressed(UIMenuDirector.SceneTag.SinglePlayer);
                }
                break;

            case ButtonName.CNR:
                {
                    UIMenuDirectorExt.mInstance.PlayBtnPressed(UIMenuDirector.SceneTag.CNR);
                }
                break;

            case ButtonName.Upgrade_AK:
                {
                    UIMenuDirectorExt.mInstance.UpgradeBtnPressed(UserDataKit.Weapon_Type.AK);
                }
                break;

            case ButtonName.Upgrade_M4:
                {
                    UIMenuDirectorExt.mInstance.UpgradeBtnPressed(UserDataKit.Weapon_Type.M4);
                }
                break;

            case ButtonName.Upgrade_Deagle:
                {
                    UIMenuDirectorExt.mInstance.UpgradeBtnPressed(UserDataKit.Weapon_Type.Deagle);
                }
                break;

            case ButtonName.Upgrade_Rifle:
                {
                    UIMenuDirectorExt.mInstance.UpgradeBtnPressed(UserDataKit.Weapon_Type.Rifle);
                }
                break;

            case ButtonName.Cancel:
                {
                    UIMenuDirectorExt.mInstance.CancelBtnPressed();
                }
                break;

            case ButtonName.VerifyOK:
                {
                    UIMenuDirectorExt.mInstance.VerifyOKBtnPressed();
                }
                break;

            case ButtonName.TipsOK:
                {
                    UIMenuDirectorExt.mInstance.TipsOKBtnPressed();
                }
                break;

            case ButtonName.Store:
                {
                    UIMenuDirectorExt.mInstance.StoreBtnPressed();
                }
                break;

            case ButtonName.Coins:
                {
                    UIMenuDirectorExt.mInstance.CoinsBtnPressed();
                }
                break;

            case ButtonName.Item1:
                {
                    // Each item button passes its own enum value, so BuyBtnPressed receives Item1
                    // to Item8 rather than an index.
                    UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item1);
                }
                break;

            case ButtonName.Item2:
                {
                    UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item2);
                }
                break;

            case ButtonName.Item3:
                {
                    UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item3);
                }
                break;

            case ButtonName.Item4:
                {
                    UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item4);
                }
                break;
            case ButtonName.Item5:
                {
                    UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item5);
                }
                break;

            case ButtonName.Item6:
                {
                    UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item6);
                }
                break;

            case ButtonName.Item7:
                {
                    UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item7);
                }
                break;
            case ButtonName.Item8:
                {
                    UIMenuDirectorExt.mInstance.BuyBtnPressed(ButtonName.Item8);
                }
                break;
            case ButtonName.AddBullet:
                {
                    UIMenuDirectorExt.mInstance.AddBulletBtnPressed();
                }
                break;

            case ButtonName.Quit:
                {
                    UIMenuDirectorExt.mInstance.QuitBtnPressed();
                }
                break;

            case ButtonName.Respawn:
                {
                    UIMenuDirectorExt.mInstance.RespawnBtnPressed();
                }
                break;

            case ButtonName.CRRestart:
                {
                    UIMenuDirectorExt.mInstance.CRRestartBtnPressed();
                }
                break;

            case ButtonName.Chat:
                {
                    UIMenuDirectorExt.mInstance.ChatBtnPressed();
                }
                break;

            case ButtonName.SendMsg:
                {
                    UIMenuDirectorExt.mInstance.SendMsgBtnPressed();
                }
                break;

            case ButtonName.Aim:
                {
                    UIMenuDirectorExt.mInstance.AimBtnPressed();
                }
                break;

            case ButtonName.BottomUp:
                {
                    UIMenuDirectorExt.mInstance.BottomUpBtnPressed();
                }
                break;

            case ButtonName.BottomDown:
                {
                    UIMenuDirectorExt.mInstance.BottomDownBtnPressed();
                }
                break;

            case ButtonName.TopUp:
                {
                    UIMenuDirectorExt.mInstance.TopUpBtnPressed();
                }
                break;

            case ButtonName.TopDown:
                {
                    UIMenuDirectorExt.mInstance.TopDownBtnPressed();
                }
                break;
            case ButtonName.GotoHall:
                {
                    Application.LoadLevel("MultiplayerSelect");
                }
                break;
            case ButtonName.PushChatText:
                {
                    // The show flag lives on the UIMenuDirector singleton, so every PushChatText
                    // button shares it. When the flag is true, the click calls
                    // PushChatTextEvent(true), clears the flag and shows the PushChatText image;
                    // the next click reverses all three. normalSprite is set so the button returns
                    // to the new image after hover or press, and the child sprite is set so the
                    // change shows at once.
                    if (UIMenuDirector.mInstance.isShowChatText == true)
                    {
                        UIMenuDirector.mInstance.PushChatTextEvent(true);
                        UIMenuDirector.mInstance.isShowChatText = false;

                        this.gameObject.GetComponent<UIImageButton>().normalSprite = "PushChatText";
                        this.gameObject.GetComponentInChildren<UISprite>().spriteName = "PushChatText";
                    }
                    else
                    {
                        UIMenuDirector.mInstance.PushChatTextEvent(false);
                        UIMenuDirector.mInstance.isShowChatText = true;

                        this.gameObject.GetComponent<UIImageButton>().normalSprite = "PopChatText";
                        this.gameObject.GetComponentInChildren<UISprite>().spriteName = "PopChatText";
                    }
                }
                break;

            case ButtonName.MoreGame:
                {
                    Application.LoadLevel("MoreGame");
                }
                break;
            case ButtonName.OpenOnePotion:
                break;
            case ButtonName.UsinPotion:
                break;
        }
    }

    /// <summary>
    /// Acts only for the two leaderboard button kinds. GameObject.Find returns active objects only,
    /// so the panel must be active when this runs, or the reference stays null for good. Each such
    /// button then fades the panel to alpha 0 and deactivates it so it starts hidden; with both
    /// buttons present, this simply happens twice.
    /// </summary>
    void Start()
    {
        if (buttonName == ButtonName.InnerLeaderboard)
        {
            InnerLeaderboard = GameObject.Find("Panel(LocalLeaderboard)");
            if (InnerLeaderboard != null)
            {
                TweenAlpha.Begin(InnerLeaderboard, 0.05f, 0.0f);
                StartCoroutine(PushInnerLeaderboard(0.05f));
            }
        }

        if (buttonName == ButtonName.InnerLeaderboardBack)
        {
            InnerLeaderboard = GameObject.Find("Panel(LocalLeaderboard)");
            if (InnerLeaderboard != null)
            {
                TweenAlpha.Begin(InnerLeaderboard, 0.05f, 0.0f);
                StartCoroutine(PushInnerLeaderboard(0.05f));
            }
        }
    }

    void Update()
    {
        switch (this.buttonName)
        {
            case ButtonName.Mod1:
                break;

            case ButtonName.Mod2:
                break;

            case ButtonName.Leaderboard:
                break;

			case ButtonName.MultiplayerLocalBtn:
				break;

            case ButtonName.SiglePlayer:
                break;

            case ButtonName.CNR:
                break;
        }
    }

    /// <summary>
    /// Waits the given seconds and then deactivates the leaderboard panel. WaitForSeconds counts
    /// scaled time, so with Time.timeScale at 0 the deactivation waits until time runs again. The
    /// coroutine runs on this button and stops if the button's GameObject is deactivated or
    /// destroyed first.
    /// </summary>
    IEnumerator PushInnerLeaderboard(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        // Checked again because the panel may have been destroyed during the wait, and Unity
        // treats a destroyed object as equal to null.
        if (InnerLeaderboard != null)
        {
            InnerLeaderboard.SetActive(false);
        }
    }
}
