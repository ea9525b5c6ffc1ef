/*
 * A Facebook button component: a click waits half a second and then acts on its flags. When logged
 * out, it queues share, lives or scores actions on FBMainMenu and raises the static LoginEvent.
 * When logged in, it shares, invites or raises LoginEvent. The label is refreshed from
 * FB.IsLoggedIn at Start and on each FBMainMenu.LoggedInEvent while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
public class FBLoginButton : MonoBehaviour
{
	/// <summary>
	/// Each Awake overwrites this, so it holds the most recently awakened instance.
	/// </summary>
	public static FBLoginButton Obj=null;
	public Text LoginText;
	public GameObject[] RefBtn;
	public bool IsAskForLives=false;
	public bool IsShare=false;
	public bool IsBeatShare=false;
	public bool IsFactShare=false;

	public bool ShouldBeActive=false;
	public bool InviteFbShare=false;
	public bool InviteOnly=false;
	public bool ShowFriendsOnLoggedIn=false;
	/// <summary>
	/// Shared by all instances; set true only by a button with neither lives nor share flag while
	/// logged in, and cleared by non-share buttons on logout.
	/// </summary>
	public static bool fconnected=false;

	public delegate void Login();
	public static event Login LoginEvent;

	void Awake () {
		Obj=this;
	}
    void Start()
    {
        LoggedInEventHandler(FB.IsLoggedIn);
    }
	void openLvlselection ()
	{	
		if(PlusButtonsAPIExample.mee){
			PlusButtonsAPIExample.mee.HideButtons();
		}
	}
	/// <summary>
	/// Only "shareOnly" acts; it sets IsShare permanently and reuses the same delayed path as a
	/// click.
	/// </summary>
	public void extClick(string action="aa") 
	{
		if(action=="shareOnly"){
			IsShare=true;
			Invoke("AfterClick",0.5f);
		}
	}

	void AfterClick()
	{
		if(FBMainMenu.IsFBPopupOpened)
			return;
		Debug.Log(GlobalVariables.mMenuState+" fb : "+FB.IsLoggedIn);
		// In MenuScene, clicks are ignored unless the menu is in its Selection state.
		if(Application.loadedLevelName=="MenuScene"&&GlobalVariables.mMenuState!=GlobalVariables.Menu.Selection){
			return;
		}
		// The FBMainMenu flags are set before LoginEvent fires, so they are already in place when
		// the login completes.
		if(!FB.IsLoggedIn){
			if(IsShare){
				FBMainMenu.IsShareOnLoggedIn=true;
			}
			if(IsAskForLives){
				FBMainMenu.OpenPopupOnLoggedIn=true;
			}	
			if(ShowFriendsOnLoggedIn){
				FBMainMenu.ShouldShowScores=true;
			}		
            if(LoginEvent != null)
                 LoginEvent();
       }else{
			if(IsAskForLives){
				if(FBMainMenu.IsFBPopupOpened)
					return;
			}else if(IsShare){

				if(!InviteFbShare) {
					// Beat and fact shares only log here and make no share call.
					if(!IsBeatShare&&!IsFactShare){
						if(Application.loadedLevelName=="TrainSelection"){
							FBMainMenu.Instance.ShareLevelComplete();
						}
						 else{
							gameObject.transform.localPosition=new Vector3(-100,5000,0);
							if(RefBtn.Length>0){
								Debug.Log(gameObject.transform.localPosition+" arj lshare---------"+gameObject);
							}
							FBMainMenu.Instance.ShareLevelComplete();
						}
					}
					Debug.Log("sharing..");
				}
				else {
					Debug.Log("invitesharing..");
					FBMainMenu.Instance.InviteShare ();
				}
			}else if(!InviteOnly)
			{if(LoginEvent != null)
				LoginEvent();
			};
		};
	}
	public void OnMouseDown()
	{
		// The delay means AfterClick checks popup and login state half a second after the press.
		if(!gameConfigs.IsSubscribePopupOpened)
		Invoke("AfterClick",0.5f);
	}
	void OnEnable()
	{
		FBMainMenu.LoggedInEvent += LoggedInEventHandler;
	}
	void OnDisable()
	{
		FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}
	void OnDestroy()
	{
        // Repeats the OnDisable removal; removing an unsubscribed handler does nothing.
        FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}
	private void LoggedInEventHandler(bool isLoggedIn)
	{

		Debug.Log("loaded scene "+Application.loadedLevelName);
		// IsAskForLives outranks IsShare, so a button with both shows "Get Lives".
		if (!LoginText)
			return;
		if (isLoggedIn)
		{
			if(IsAskForLives){
				LoginText.text = "Get Lives";
			}else if(IsShare){
				LoginText.text="Share It";
			}else {
				LoginText.text = "Disconnect";
				fconnected=true;
				// Stored as the string "true"; this handler never clears it on logout.
				PlayerPrefs.SetString(GlobalVariables.ConnectedFb,"true");
			}
		}else{
			if(!IsShare){
				if(Application.loadedLevelName=="MainMenu")
					LoginText.text = "Connect";
				fconnected=false;
			}
			if(IsAskForLives){
				LoginText.text = "Get Lives";
			}
		}
	}

}
