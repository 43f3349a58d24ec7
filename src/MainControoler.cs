/*
 * Sets up the main menu scene and handles its buttons. Awake runs once: it fixes the frame rate
 * and language, creates or loads save data, counts owned items and skills, picks one launch
 * prompt, and unlocks the warp gate once progress allows. The public handlers open and close
 * windows through two shared static flags. GlobalParam.MainWindowOpenFlg lets one main window be
 * open at a time, and GlobalParam.WindowOpenFlg stops a main window from closing while a
 * sub-window is on top. Opening actions play sound 0 and closing actions play sound 3.
 */
using UnityEngine;

public class MainControoler : MonoBehaviour
{

	// Use this for initialization
	void Awake()
	{
		Application.targetFrameRate = 60;

		if (Application.systemLanguage.ToString() != "Japanese")
		{
			GlobalParam.langage = 1;
		}

		// The "FarstData" key is missing only on first launch. In that case data is created, the
		// key is written, and the "Opening" scene is requested. LoadLevel does not end Awake, so
		// the rest of this method still runs in this scene.
		if (!PlayerPrefs.HasKey("FarstData"))
		{
			GetState.GameDataInstance();
			PlayerPrefs.SetInt("FarstData", 1);
			Application.LoadLevel("Opening");

		}
		else
		{
			GetState.GetPlayerStatsu();
		}
		GetState.GetItemData(-1);
		GetState.GetSkillData(0);
		// These counts are cached in GlobalParam so other scripts can read them without asking
		// GetState again.
		GlobalParam.itemHaveNum = GetState.haveItemDataList.Count;
		GlobalParam.skillHaveNum = GetState.HaveSkillDataList.Count;

		// The test is >=, so a count equal to the display limit already sets the flag.
		// OpenAreanaButton refuses to start while either overflow flag is set.
		if (GetState.haveItemDataList.Count >= GlobalParam.maxHaveItemNumShow)
		{
			GlobalParam.ItemOverFlg = true;
		}
		if (GetState.HaveSkillDataList.Count >= GlobalParam.maxHaveSkillNumShow)
		{
			GlobalParam.SkillOverFlg = true;
		}
		unitDetealWindowControoler.ShowStatsu();
		bestScoreLavel.text = PlayerPrefs.GetInt("BestScore").ToString();

		// Only one of these three branches runs per launch. GetInt returns 0 for a missing key, so
		// the tutorial starts until its flag is saved as nonzero. The social window needs 11 or
		// more cleared dungeons and shows once, because its key is written at once. Otherwise the
		// badge check runs.
		if (PlayerPrefs.GetInt("TrainingTyutorealFlg0") == 0)
		{
			this.playerObj.GetComponent<TweenPosition>().enabled = true;
			// The flag is set now, not when the tutorial appears, so main buttons stay blocked
			// during the 3.5 s delay.
			GlobalParam.MainWindowOpenFlg = true;
			Invoke("StartTyutoreal", 3.5f);
		}
		else if (!PlayerPrefs.HasKey("sosialWindow") && PlayerPrefs.GetInt("ClearDansion") >= 11)
		{
			socialWindow.SetActive(true);
			socialWindow.SendMessage("InstanceWindow");
			PlayerPrefs.SetInt("sosialWindow", 1);
		}
		else
		{
			stockCheker.CheckShowBage();
		}
		if (!PlayerPrefs.HasKey("MoveSpeed"))
		{
			// The default is written only when the key is absent, so a speed the player has
			// already set is kept.
			PlayerPrefs.SetFloat("MoveSpeed", 0.2f);
		}

		// The unlock branch writes "WarpGateOpen", so the ticket is granted only once. For
		// example, with 29 clears and no key, the gate shows, the tickets go from 0 to 1, and the
		// alert opens after 0.5 s. On the next launch the first branch just shows the gate.
		if (PlayerPrefs.HasKey("WarpGateOpen"))
		{
			WarpObj.SetActive(true);
		}
		else if (PlayerPrefs.GetInt("ClearDansion") >= 29 && !PlayerPrefs.HasKey("WarpGateOpen"))
		{
			WarpObj.SetActive(true);
			PlayerPrefs.SetInt("WarpGateOpen", 1);
			PlayerPrefs.SetInt("EXDungeonCiket", PlayerPrefs.GetInt("EXDungeonCiket") + 1);
			Invoke("ShowSPDungeonWindow", 0.5f);
		}
	}

	void ShowSPDungeonWindow()
	{
		arrartWindow.SetActive(true);
		arrartWindow.GetComponent<ArratWindow>().ShowText(6);

	}

	void StartTyutoreal()
	{
		tyutorealWindow.SetActive(true);
		tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(0);
		GlobalParam.MainWindowOpenFlg = true;

	}

	public void OpenTeamWindow()
	{
		if (!GlobalParam.MainWindowOpenFlg)
		{
			unitDetealWindow.gameObject.SetActive(true);
			unitDetealWindowControoler.InstanceDetealPlate(0, 0, 0);
			GlobalParam.MainWindowOpenFlg = true;
			soundControoler.SoundPlay(0);
		}
	}

	public void OpenRankingWindow()
	{
		if (!GlobalParam.MainWindowOpenFlg)
		{
			GlobalParam.MainWindowOpenFlg = true;
			socialController.OpenRankingWindow();
			this.soundControoler.SoundPlay(0);
		}
	}

	public void CloseRankingWindow()
	{
		GlobalParam.MainWindowOpenFlg = false;
		socialController.CloseRankingWindow();
		this.soundControoler.SoundPlay(3);
	}

	/// <summary>
	/// This can also run while the warp list is open, which switches straight to dungeon selection.
	/// The list is hidden and the flag stays true.
	/// </summary>
	public void OpenDansionWindow()
	{
		if (!GlobalParam.MainWindowOpenFlg || exDungeonList.activeSelf)
		{
			GlobalParam.MainWindowOpenFlg = true;
			this.dansionControoler.gameObject.SetActive(true);
			dansionControoler.generateUnitPlate();
			soundControoler.SoundPlay(0);
			exDungeonList.SetActive(false);
		}
	}

	public void CloseDansionWindow()
	{
		if (!GlobalParam.WindowOpenFlg)
		{
			dansionControoler.gameObject.SetActive(false);
			GlobalParam.MainWindowOpenFlg = false;
			soundControoler.SoundPlay(3);
		}
	}

	public void OpenDansionChangeWindow()
	{
		if (!GlobalParam.MainWindowOpenFlg)
		{
			GlobalParam.MainWindowOpenFlg = true;
			yesNoWindow.SetActive(true);
			yesNoWindow.GetComponent<YesNoWindowControoler>().ShowWindow(9, 0);
			soundControoler.SoundPlay(0);
		}

	}

	/// <summary>
	/// Unlike the other openers, this one does not check or set any open flag.
	/// </summary>
	public void OpenColectionWindow()
	{
		this.itemCollectionControoler.gameObject.SetActive(true);
		itemCollectionControoler.CallShopItemWindow(0);
	}

	public void CloseColectionWindow()
	{
		if (!GlobalParam.WindowOpenFlg)
		{
			this.itemCollectionControoler.gameObject.SetActive(false);
			soundControoler.SoundPlay(3);
		}
	}

	public void OpenOptionWindow()
	{
		if (!GlobalParam.MainWindowOpenFlg)
		{
			optionWindow.SetActive(true);
			GlobalParam.MainWindowOpenFlg = true;
			soundControoler.SoundPlay(0);
		}
	}
	public void CloseOptionWindow()
	{
		optionWindow.SetActive(false);
		GlobalParam.MainWindowOpenFlg = false;
		soundControoler.SoundPlay(3);


	}

	public void OpenHelpWindow()
	{
		if (!GlobalParam.MainWindowOpenFlg)
		{
			helpWindow.SetActive(true);
			GlobalParam.MainWindowOpenFlg = true;
			soundControoler.SoundPlay(0);
		}
	}





	public void OpenSellItemWindow()
	{
		if (!GlobalParam.MainWindowOpenFlg)
		{
			GlobalParam.MainWindowOpenFlg = true;
			sellWindowFlg = true;
			this.itemWindow.SetActive(true);
			itemWindow.GetComponent<ItemWindowControoler>().CallShopItemWindow(0, true, 2, false);
			soundControoler.SoundPlay(0);
		}
	}


	/// <summary>
	/// This works in two modes. In sell mode it closes only when no sub-window is open, and it
	/// clears both the sell mode and the main flag. In any other mode it closes only when
	/// WindowOpenCount is exactly 1, then lowers the count. The close sound plays in every case.
	/// </summary>
	public void CloseItemWindow()
	{
		if (sellWindowFlg)
		{
			if (!GlobalParam.WindowOpenFlg)
			{
				itemWindow.SendMessage("DellListPlate");
				itemWindow.SetActive(false);

				sellWindowFlg = false;
				GlobalParam.MainWindowOpenFlg = false;
			}
		}
		else
			if (GlobalParam.WindowOpenCount == 1)
			{
				itemWindow.SendMessage("DellListPlate");
				itemWindow.SetActive(false);
				GlobalParam.WindowOpenCount--;
			}
		soundControoler.SoundPlay(3);
	}



	public void LevelUPButton()
	{
		if (!GlobalParam.MainWindowOpenFlg)
		{
			soundControoler.SoundPlay(0);
			// This is the level cap check against the rows of UnitDatas. With 50 rows, levels 0 to
			// 48 get the confirmation dialog, and level 49 gets the alert instead.
			if (PlayerPrefs.GetInt("unitLevel0") < UnitData.UnitDatas.GetLength(0) - 1)
			{

				yesNoWindow.SetActive(true);
				yesNoWindow.GetComponent<YesNoWindowControoler>().ShowWindow(2,0);
				GlobalParam.MainWindowOpenFlg = true;
			}
			else
			{
				arrartWindow.SetActive(true);
				arrartWindow.GetComponent<ArratWindow>().ShowText(3);
				GlobalParam.WindowOpenFlg = true;
			}
		}
	}

	public void OpenWarpButton()
	{
		// This is also allowed from dungeon selection, which it hides. If the gate is still
		// locked, only an alert appears and no flags change.
		if (!GlobalParam.MainWindowOpenFlg || this.dansionControoler.gameObject.activeSelf)
		{

			if (PlayerPrefs.HasKey("WarpGateOpen"))
			{
				GlobalParam.MainWindowOpenFlg = true;
				exDungeonList.SetActive(true);
				dansionControoler.gameObject.SetActive(false);
				soundControoler.SoundPlay(0);

				// The first time the warp list opens, its tutorial is shown on top. WindowOpenFlg
				// then blocks CloseWarpButton until the tutorial clears it.
				if (PlayerPrefs.GetInt("TrainingTyutorealFlg4") == 0)
				{
					tyutorealWindow.SetActive(true);
					tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(4);
					GlobalParam.WindowOpenFlg = true;
				}
			}
			else
			{
				arrartWindow.SetActive(true);
				arrartWindow.GetComponent<ArratWindow>().ShowText(5);
			}

		}
	}

	public void CloseWarpButton()
	{
		if (!GlobalParam.WindowOpenFlg)
		{
			GlobalParam.MainWindowOpenFlg = false;
			this.exDungeonList.SetActive(false);
			soundControoler.SoundPlay(3);
		}
	}

	public void OpenAreanaButton()
	{
		// This is not gated by MainWindowOpenFlg. Overflowing items or skills block entry with an
		// alert. Otherwise the first visit shows tutorial 5, and later visits show confirmation
		// dialog 3.
		if (GlobalParam.ItemOverFlg || GlobalParam.SkillOverFlg)
		{
			GlobalParam.WindowOpenFlg = true;
			arrartWindow.SetActive(true);
			arrartWindow.GetComponent<ArratWindow>().ShowText(0);
		}

		else
		{
			soundControoler.SoundPlay(0);
			if (PlayerPrefs.GetInt("TrainingTyutorealFlg5") == 0)
			{
				tyutorealWindow.SetActive(true);
				tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(5);
				GlobalParam.WindowOpenFlg = true;
				exDungeonList.SetActive(false);
			}

			else
			{
				yesNoWindow.SetActive(true);
				exDungeonList.SetActive(false);
				yesNoWindow.GetComponent<YesNoWindowControoler>().ShowWindow(3,0);
			}
		}
	}

	/// <summary>
	/// Scene references assigned in the Inspector.
	/// </summary>
	public GameObject socialWindow;

	public GameObject unitDetealWindow;

	public UnitDetealWindow unitDetealWindowControoler;

	public UILabel bestScoreLavel;

	public StockCkecker stockCheker;

	public SoundController soundControoler;

	public GameObject playerObj;

	public GameObject WarpObj;

	public UILabel advaiceLabel;

	public GameObject dansionChangeButton;

	public GameObject tyutorealHand;

	public GameObject arrartWindow;

	public GameObject[] tyutorealHand2;

	public CassleControoler socialController;

	public DansionSelectController dansionControoler;

	public GameObject yesNoWindow;

	/// <summary>
	/// This is true only while the item window was opened through OpenSellItemWindow. It chooses
	/// which close path CloseItemWindow takes.
	/// </summary>
	bool sellWindowFlg = false;

	public GameObject itemWindow;

	public ItemColectionWindowControoler itemCollectionControoler;

	public GameObject tyutorealWindow;

	public GameObject optionWindow;

	public GameObject helpWindow;

	public GameObject exDungeonList;
}
