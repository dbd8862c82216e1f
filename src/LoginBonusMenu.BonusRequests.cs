/*
 * Fetches login bonus lists from the server and either shows them or moves on to another scene.
 * Public entry methods call base.Init, hide m_Letter and the common UI, then issue a request
 * through Api.Request. Each request names a success handler and OnLoginBonusFailed as its failure
 * coroutine. Every handler parses the reply into LoginBonusGroups. If the rookie, normal and event
 * groups are all empty, the handler loads a scene that depends on the handler; otherwise it stores
 * the groups in pendingResponse and starts ResponseRoutine. A nested record parses an id, name and
 * description from strings, and a sprite loaded for an item icon is kept until OnDestroy releases
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class LoginBonusMenu : BaseMenu {

	public partial class BonusRecord {
		/// <summary>
		/// The backing fields are hidden from the debugger, so they are inspected through the
		/// public properties, which return the same values.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private uint idValue;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string nameValue;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string description;


		/// <summary>
		/// Needs at least three entries, in the order id, name, description. For example {"12",
		/// "Gem", "Shiny"} gives ItemId 12. A non-numeric or negative first entry makes uint.Parse
		/// throw, and a shorter array throws when indexed.
		/// </summary>
		public BonusRecord(string[] _commonConf ) {
			ItemId = uint.Parse(_commonConf[0]);
			ItemName = _commonConf[1];
			ItemDescription = _commonConf[2];
		}
		public string ItemName {
			get{ return nameValue; }
			private set{ nameValue = value; }
		}
		public uint ItemId {
			get{ return idValue; }
			private set{ idValue = value; }
		}
		public string ItemDescription {
			get{ return description; }
			private set{ description = value; }
		}

		private void AssignDescriptionValue(string value) {
			description = value;
		}

		/// <summary>
		/// The Read methods return the same backing field as the matching property. The private
		/// Store and Assign methods write the same fields as the private setters.
		/// </summary>
		public string ReadDescriptionValue() {
			return description;
		}

		public string ReadNameValue() {
			return nameValue;
		}

		private void StoreDescriptionValue(string value) {
			description = value;
		}

		public uint ReadIdValue() {
			return idValue;
		}

		public uint ReadIdCopy() {
			return idValue;
		}

		public string ReadNameCopy() {
			return nameValue;
		}

		public string ReadNameSnapshot() {
			return nameValue;
		}

		public uint ReadIdSnapshot() {
			return idValue;
		}

		private void StoreNameValue(string value) {
			nameValue = value;
		}

		public string ReadDescriptionCopy() {
			return description;
		}

		public string ReadNameLegacy() {
			return nameValue;
		}

		private void StoreNameAlt(string value) {
			nameValue = value;
		}

		public uint ReadIdLegacy() {
			return idValue;
		}

		public string ReadDescriptionLegacy() {
			return description;
		}

		private void StoreIdValue(uint value) {
			idValue = value;
		}

		private void StoreIdAlt(uint value) {
			idValue = value;
		}

		private void StoreDescriptionAlt(string value) {
			description = value;
		}
	}

	/// <summary>
	/// ログボ表示
	/// </summary>
	/// <param name="parameters"></param>
	public void OnOpenWithData(Dictionary< string, object > parameters )
	{
        // base.Init is called rather than Init because the override of Init below also sends
        // RequestLoginBonus, which would start a second request.
        base.Init( parameters );
        m_Letter.Hide();
        CommonUI.DeactivateRootNow();
        RequestFirstRewards();
    }
    /// <summary>
    /// 初回ログインボーナス対象リストを取得する
    /// (受け取る箱の有無もチェック)
    /// </summary>
    private void RequestFirstRewards()
    {
        //ログボ一覧を取得する
        ScreenManager.TouchGuardEnabled = false;
        Hashtable param = new Hashtable();
        param["card_limit_id"] = GameDataHub.UserId;
        // On success HandleMainMenuResponse runs with the raw reply; on failure OnLoginBonusFailed
        // supplies the coroutine to run.
        Api.Request("first_rewards", param, new System.Action<object>(HandleMainMenuResponse), new System.Func<IEnumerator>(OnLoginBonusFailed));
    }

    private void HandleMainMenuResponse(object response)
    {
        ScreenManager.TouchGuardEnabled = false;
        LoginBonusGroups list = new LoginBonusGroups(response);
        // && binds tighter than ||, so the test reads "list is null, or all three groups are null
        // or empty". With no rookie bonuses, one normal bonus and a null event group, the test is
        // false and the bonuses are shown.
        if( list == null || ArrayUtility.IsNullOrEmpty<LoginBonusData>(list.RookieLoginBonuses) &&
           ArrayUtility.IsNullOrEmpty<LoginBonusData>(list.NormalLoginBonuses) &&  
           ArrayUtility.IsNullOrEmpty<LoginBonusData>(list.EventLoginBonuses)  ){
            //メニューへ
            UnitySceneManager.LoadScene(SceneName.MainMenu, null, false);
        }else{
            // pendingResponse is one shared field; whichever handler runs last sets the value that
            // is in place when ResponseRoutine starts.
            pendingResponse = list;
            StartCoroutine(ResponseRoutine());
        }
    }

    private void HandleBonusResponse(object response)
    {
        ScreenManager.TouchGuardEnabled = false;
        // Same test as the main-menu handler, but an empty result leads to the Battle scene.
        LoginBonusGroups list = new LoginBonusGroups(response);
        //ここからバトル
        if( list == null || ArrayUtility.IsNullOrEmpty<LoginBonusData>(list.RookieLoginBonuses) &&
           ArrayUtility.IsNullOrEmpty<LoginBonusData>(list.NormalLoginBonuses) &&
           ArrayUtility.IsNullOrEmpty<LoginBonusData>(list.EventLoginBonuses)  ){
            //バトルへ
            UnitySceneManager.LoadScene(SceneName.Battle, null, true);
        }else{
            pendingResponse = list;
            StartCoroutine(ResponseRoutine());
        }
    }

#region GroupAnim
    /// <summary>
    /// ログボ表示
    /// </summary>
    /// <param name="parameters"></param>
    public void OnCloseWithData(Dictionary< string, object > parameters )
	{
        base.Init( parameters );
        m_Letter.Hide();
        CommonUI.Hide();
        RequestLoginBonus();
    }

    private void HandleMenuResponse(object response)
    {
        ScreenManager.TouchGuardEnabled = false;
        // Differs from HandleMainMenuResponse only in the third LoadScene argument, which is true
        // here.
        LoginBonusGroups list = new LoginBonusGroups(response);
        if (list == null || ArrayUtility.IsNullOrEmpty<LoginBonusData>(list.RookieLoginBonuses)
            && ArrayUtility.IsNullOrEmpty<LoginBonusData>(list.NormalLoginBonuses) 
            && ArrayUtility.IsNullOrEmpty<LoginBonusData>(list.EventLoginBonuses))
        {
            //メニューへ
            UnitySceneManager.LoadScene(SceneName.MainMenu, null, true);
        }
        else
        {
            pendingResponse = list;
            StartCoroutine(ResponseRoutine());
        }
    }

    #endregion
    //////
    #region DownloadReward
    /// <summary>
    /// ダウンロード報酬
    /// </summary>
    /// <param name="parameters"></param>
    public override void Init ( Dictionary< string, object > parameters )
	{
        // Every entry method calls base.Init first so the base menu is set up before the request
        // goes out.
        base.Init( parameters );
        m_Letter.Hide();
        CommonUI.Hide();
        RequestLoginBonus();
    }
    
    /// <summary>
    /// 初回ログインボーナス対象リストを取得する
    /// (受け取る箱の有無もチェック)
    /// </summary>
    private void RequestCommonConf()
    {
        //ログボ一覧を取得する
        ScreenManager.TouchGuardEnabled = true;
        Hashtable param = new Hashtable();
        param["message_start_time"] = GameDataHub.UserId;
        // An empty reply here leads to the Download scene instead of a menu.
        Api.Request("common_conf", param, new System.Action<object>(HandleDownloadResponse), new System.Func<IEnumerator>(OnLoginBonusFailed));
    }

    private void HandleDownloadResponse(object response)
    {
        ScreenManager.TouchGuardEnabled = false;
        LoginBonusGroups list = new LoginBonusGroups(response);
        if (list == null || ArrayUtility.IsNullOrEmpty<LoginBonusData>(list.RookieLoginBonuses) &&
            ArrayUtility.IsNullOrEmpty<LoginBonusData>(list.NormalLoginBonuses) && 
            ArrayUtility.IsNullOrEmpty<LoginBonusData>(list.EventLoginBonuses))
        {
            UnitySceneManager.LoadScene(SceneName.Download, null, true);
        }
        else
        {
            pendingResponse = list;
            StartCoroutine(ResponseRoutine());
        }
    }
    #endregion
    //////

    #region TaskReward
    /// <summary>
    /// タスク報酬
    /// </summary>
    /// <param name="parameters"></param>
    public void OnReopenWithData(Dictionary< string, object > parameters )
	{
        base.Init( parameters );
        m_Letter.Hide();
        CommonUI.DeactivateRootNow();
        // The reopen entry asks for the image list instead of the login bonus list.
        RequestImageList();
    }

    #endregion
    //////
    #region EvolutionReward
    /// <summary>
    /// 進化報酬
    /// </summary>
    /// <param name="parameters"></param>
    public void OnRestoreData( Dictionary< string, object > parameters )
	{
        base.Init( parameters );
        m_Letter.Hide();
        CommonUI.DeactivateRootNow();
        RequestLoginBonus();
    }
    #endregion
    //////

    #region EvolutionPlayableReward
    private void RequestOptionMenu()
    {
        //ログボ一覧を取得する
        ScreenManager.TouchGuardEnabled = false;
        Hashtable param = new Hashtable();
        param["cdf_icon_type_{0}_evolution"] = GameDataHub.UserId; 
        // Shares HandleMainMenuResponse, so an empty reply from this request also loads the
        // MainMenu scene with false.
        Api.Request("option_menu_button_datatakeover", param, new System.Action<object>(HandleMainMenuResponse), new System.Func<IEnumerator>(OnLoginBonusFailed));
    }
    #endregion
    //////

	private YieldInstruction StartIconLoad(uint iconId)
	{
		YieldInstruction routine = null;
		// StartCoroutine returns a Coroutine, which is a YieldInstruction, so a caller can yield
		// on the result to wait until StoreIconAndId has run.
		routine = StartCoroutine(SpriteLoader.LoadItemSprite(iconId, new System.Action<ulong, AssetHandle, Sprite>(StoreIconAndId)));
		return routine;
	}

	private void StoreIconAndId(ulong iconId, AssetHandle handle, Sprite icon)
	{
		// Only one sprite and id are held; each completed load replaces both.
		cachedIcon = icon;
		cachedIconId = iconId;
	}

	/// <summary>
	/// 破棄
	/// </summary>
	void OnDestroy ()
	{
		// Release happens only when a sprite was received, and it uses the id stored with that
		// sprite.
		if (cachedIcon != null) {
			SpriteLoader.ReleaseResource2 (cachedIconId);
		}
	}

}
