/*
 * Runs a paged tutorial dialog. ShowTyutoreal stores the tutorial type, and GetTyutorealText uses
 * that type and the global language to pick a title and page array. Taps are then ignored for one
 * second. Each later tap in TyutorealButton shows the next page until the page count is reached.
 * EndTyutoreal then hides the window, saves a per-type PlayerPrefs flag, clears the global
 * tutorial flag and, for some types, opens a follow-up window. While helpFlg is true, taps go to
 * helpWindow instead of turning pages.
 */
using UnityEngine;

public class TyutorealWindow : MonoBehaviour {
	public UILabel text;
	public UILabel title;
	public string[] tmpText;
	public MainControoler mainControoler;
	//ヘルプウィンドウが開いているかどうか
	public bool helpFlg;
	/// <summary>
	/// Titles are indexed by tutorial type 0–5, and the English array uses the same order, so both
	/// languages share one index.
	/// </summary>
	private string[] TyutorealTitleTextJp =
	{
		"このゲームについて",
		"チュートリアル1",
		"チュートリアル2",
		"トレジャーボックスについて",
		"SPダンジョンについて",
		"闘技場について"
	};
	/// <summary>
	/// Each page array holds one tutorial type's pages, and its length alone sets how many taps end
	/// that tutorial.
	/// </summary>
	private string[] Tyutoreal0TextJP =
	{
		"このゲームは装備品を集めながらダンジョンの地下深くを目指す\nアクションRPGです",
		"ダンジョンから見つかる装備品で\n[ffcc00]自分を強化[-]しながら\nより深いフロアを目指しましょう",
		"では早速ダンジョンへ\n向かいましょう!"
	};
	private string[] Tyutoreal1TextJP =
	{
		"ダンジョン内の移動は\n[ffcc00]スワイプ[-]で行います",
		"通常攻撃は自動で行われます",
		"画面下の[ffcc00]魔法アイコンをタップ[-]\nすると魔法を発動します",
		"魔法は一定時間がたつと\n[ffcc00]チャージが完了[-]し\n発動できるようになります",
		"魔法は[ffcc00]3段階までチャージ可能[-]で\nチャージレベルが高いほど\n[ffcc00]威力や発動時間が増加[-]します",
		"ダンジョンの一番奥にある\n[ffcc00]階段までたどり着けばクリア[-]\nとなります",
		"それではまず\n階段までたどり着いて\nみましょう"
	};
	private string[] Tyutoreal2TextJP =
	{
		"ダンジョンをクリアすると\n次のフロアへ進むか\n地上へ戻るか選べます",
		"地上へ戻ると\nダンジョンで獲得した[ffcc00]ゴールドや装備品を持ち帰る[-]ことができます",
		"次のフロアへ進む場合\n[ffcc00]HPはそのままで[-]\n次のフロアの探索を行います",
		"もしで死んでしまった場合\n獲得したゴールドや装備品は\n[ffcc00]全て失う[-]ので注意してください",
		"3フロア進むごとに\nボスが出現し\n[ffcc00]ボスを倒すとショートカットが\n開通[-]します",
		"ショートカットが開通すれば\n[ffcc00]次回からはそのフロアから\n探索を開始[-]できます",
		"この\n[ffcc00]ショートカットの開通を目標[-]に\nゲームを進めましょう",
	};
	
	private string[] Tyutoreal3TextJP =
	{
		"トレジャーボックスは時間経過で\n[ffcc00]ゴールドと宝箱が蓄えられて[-]\nいきます",
		"蓄えられたゴールドや宝箱は\nいつでも回収することができます",
		"トレジャーボックスはこまめに回収すると良いでしょう",
	};
	
	
	private string[] Tyutoreal4TextJP =
	{
		"SPダンジョンは\n通常のダンジョンとは違った\nルールで遊べるダンジョンです",
		"入場するには\n[ffcc00]SPダンジョンチケット[-]を使うか\nゴールドを使用します",
		"SPダンジョンチケットは\n通常ダンジョンで宝箱から\n出現します",
		};
	
	private string[] Tyutoreal5TextJP =
	{
		"闘技場では限時間内に\nどれだけモンスターを倒せるかを\n競い合います",
		"一定数のモンスターを倒すごとに[ffcc00]闘技場レベル[-]が上がります",
		"闘技場レベルが上がると\nモンスターが強化され\n[ffcc00]制限時間が増え[-]ます",
		"闘技場では死んでしまっても\n[ffcc00]それまでに獲得した宝箱を\n持ち帰る[-]ことができます",
		};
	
	private string[] TyutorealTitleTextEn =
	{
		"About this game",
		"Tutorial 1",
		"Tutorial 2",
		"About treasure boxes",
		"About Special Dungeon",
		"About arena"
	};
	private string[] Tyutoreal0TextEn =
	{
		"This game is an action RPG where the goal is to explore deep into the underground dungeon while while collecting equipment.",
		"Strengthen yourself with the equipment you find in the dungeon so that you can explore deeper and deeper.",
		"Ready? Let's head to the dungeon!"
	};
	private string[] Tyutoreal1TextEn =
	{
		"You can move around the dungeon by swiping.",
		"Your character will execute normal attacks automatically.",
		"You can tap the magic icons at the bottom of the screen to use magic.",
		"Your magic will recharge after a set amount of time, allowing you to cast it again.",
		"Magic can be charged up to three levels. Higher levels are more powerful and last longer.",
		"Reach the stairs in the very back of the dungeon to finish the area.",
		"OK, let's try getting to the stairs."
	};
	private string[] Tyutoreal2TextEn =
	{
		"When you clear an area, you can choose to either proceed to the next floor or return to the surface.",
		"Returning to the surface will allow you to take home the gold and items that you have collected.",
		"If you choose to proceed to the next floor, your HP will remain the same and you will continue exploring the dungeon on the next floor.",
		"Be careful! If you die, you will lose all the gold and items you have collected.",
		"Every three floors, a boss enemy will appear. Defeating the boss will open up a shortcut.",
		"Opening up a shortcut on a floor allows you to start your adventure from that floor in the future.",
		"Try to open more and more of these shortcuts as you proceed with the game.",
	};
	
	private string[] Tyutoreal3TextEn =
	{
		"As time passes, treasure boxes result in stored gold and chests.",
		"Stored gold and treasure chests can be recovered at any time.",
		"Be sure not to forget to recover your treasure boxes.",
	};
	
	private string[] Tyutoreal4TextEn =
	{
		"The Special Dungeon is played by different rules than normal dungeons.",
		"To enter an Special Dungeon, you must use either a Special Dungeon ticket or pay with gold. ",
		"Special Dungeon tickets can be found in treasure chests in normal dungeons."
	};
	
	private string[] Tyutoreal5TextEn =
	{
		"In the arena, you can compete to see how many monsters you can defeat within the time limit.",
		"Each level of the arena requires that a certain number of monsters be defeated to rise to the next level.",
		"As the level increases, the monsters get stronger and the time limit increases slightly.",
		"Even if you are defeated in the arena, you may still keep all of the treasure that you obtained there."
	};
	
	
	//入力待ちを管理する変数
	private int nowPage;
	//イベント終了までの文章の総数
	private int eventEndTextNum;
	/// <summary>
	/// Tutorial type 0–5, set by ShowTyutoreal. It selects both the text set in GetTyutorealText
	/// and the closing action in EndTyutoreal.
	/// </summary>
	private int type;
	
	public GameObject[] tyutorealHand;
	
	/// <summary>
	/// While false, TyutorealButton ignores taps completely, with no sound and no page change.
	/// </summary>
	private bool butoonEnableFlg;
	public GameObject jugeWindow;
	public SoundController soundControoler;
	public GameObject yesNoWindow;
	public UIButton[] menuButton;
	public UILabel[] menuButtonLabel;
	public Color[] buttonColor;
	public HelpWindow helpWindow;
	
	/// <summary>
	/// チュートリアル開始処理
	/// </summary>
	public void ShowTyutoreal(int _type)
	{
		//ヘルプ読み込んでいるかどうか
		helpFlg=false;
		// type must be set before GetTyutorealText runs, because that method reads it. A value
		// outside 0–5 matches no case, so tmpText keeps whatever array it held before.
		type=_type;
		//最初の文章の位置へ
		nowPage=0;
		//チュートリアルを実行しているかどうか
		GlobalParam.tyutorealOpenFlg=true;
		//テキスト群を取得
		GetTyutorealText();
		//NGUIのラベルに最初の文章をセット
		text.text=tmpText[nowPage];
		//チュートリアルボタン入力判定を無効
		butoonEnableFlg=false;
		
			// The method is called by name after one second, so renaming ButtonEnableFlgOn without
			// changing this string silently leaves taps disabled. The delay keeps a tap made right
			// at opening from skipping the first page.
			Invoke("ButtonEnableFlgOn",1f);
		
	}
	
	public void ButtonEnableFlgOn()
	{
		//チュートリアルボタン入力判定を有効
		butoonEnableFlg=true;
	}
	
	/// <summary>
	/// 文章択送りボタンを押したときに呼び出されるメソッド
	/// </summary>
	public void TyutorealButton()
	{
		//タップ判定ガ有効な場合はチュートリアル文章送り処理を実行
		if(butoonEnableFlg)
		{
			//サウンド再生
			soundControoler.SoundPlay(0);
			//ヘルプウィンドウ開いている場合はヘルプウィンドウへ処理が移行
			if(helpFlg)
			{
				// In help mode nowPage is not advanced, so the tutorial resumes on the same page
				// once helpFlg is cleared.
				helpWindow.HelpWindowButton();
			}
			//通常のチュートリアル送り
			else
			{
			
				// Example with type 3 (three pages): pages 0, 1 and 2 are shown on the first two
				// taps, and the third tap makes nowPage 3, which equals eventEndTextNum and ends
				// the tutorial.
				nowPage++;
				//End位置だった場合チュートリアル終了
				if(nowPage==eventEndTextNum)
				{
					// The equality test works because nowPage starts at 0 and only ever grows by
					// one per accepted tap.
					EndTyutoreal();
				}else{
					text.text=tmpText[nowPage];
				}
			}
			
		}
		
	}
	
	//現在設定されている言語でテキスト配列を決定する関数
	public void GetTyutorealText()
	{
		// Language 0 selects the Japanese arrays, and any other value selects English.
		switch(type)
		{
		//言語ごとにタイトルをアサイン
		case 0:
			if(GlobalParam.langage==0)
			{
				tmpText=Tyutoreal0TextJP;
				title.text=TyutorealTitleTextJp[0];
			}else{
				tmpText=Tyutoreal0TextEn;
				title.text=TyutorealTitleTextEn[0];
			}
			break;
		
		case 1:
			if(GlobalParam.langage==0)
			{
			tmpText=Tyutoreal1TextJP;
			title.text=TyutorealTitleTextJp[1];
			}else{
				tmpText=Tyutoreal1TextEn;
				title.text=TyutorealTitleTextEn[1];
			}
			break;
		
		case 2:
			if(GlobalParam.langage==0)
			{
				tmpText=Tyutoreal2TextJP;
				title.text=TyutorealTitleTextJp[2];
			}else{
				tmpText=Tyutoreal2TextEn;
				title.text=TyutorealTitleTextEn[2];
			}
			break;
		
		case 3:
			if(GlobalParam.langage==0)
			{
				tmpText=Tyutoreal3TextJP;
				title.text=TyutorealTitleTextJp[3];
			}else{
				tmpText=Tyutoreal3TextEn;
				title.text=TyutorealTitleTextEn[3];
			}
			break;
		
		case 4:
			if(GlobalParam.langage==0)
			{
				tmpText=Tyutoreal4TextJP;
				title.text=TyutorealTitleTextJp[4];
			}else{
				tmpText=Tyutoreal4TextEn;
				title.text=TyutorealTitleTextEn[4];
			}
			break;
		
	
		case 5:
			if(GlobalParam.langage==0)
			{
				tmpText=Tyutoreal5TextJP;
				title.text=TyutorealTitleTextJp[5];
			}else{
				tmpText=Tyutoreal5TextEn;
				title.text=TyutorealTitleTextEn[5];
			}
			break;
		
		
		}
		// This count is taken after the switch, so it always matches the array that
		// TyutorealButton indexes.
		eventEndTextNum=tmpText.Length;
		
	}
	/// <summary>
	/// Every case ends by clearing GlobalParam.tyutorealOpenFlg. The cases differ in which
	/// PlayerPrefs key they write and which other global flag or window they touch.
	/// </summary>
	private void EndTyutoreal()
	{
		//チュートリアルのウィンドウを閉じる
		gameObject.SetActive(false);
		switch(type)
		{
			//メインメニューチュートリアル
			case 0: 
			// Each type writes its own key, "TrainingTyutorealFlg" followed by the type number,
			// with the value 1.
			PlayerPrefs.SetInt("TrainingTyutorealFlg0" ,1);
			GlobalParam.MainWindowOpenFlg=false;
			GlobalParam.tyutorealOpenFlg=false;
				break;
		
		//ゲーム開始チュートリアル
		case 1:
				// Only type 1 sets the next step to GAME, so closing that tutorial moves on to
				// play.
				GlobalParam.nextStep=GlobalParam.STEP.GAME;
				PlayerPrefs.SetInt("TrainingTyutorealFlg1" ,1);
			//チュートリアルを開いていないフラグを立てる
			GlobalParam.tyutorealOpenFlg=false;
				break;
		
		//ゲーム終了チュートリアル
		case 2:
				PlayerPrefs.SetInt("TrainingTyutorealFlg2" ,1);
				jugeWindow.SetActive(true);
				// Type 2 activates jugeWindow before calling ShowWindow on its
				// YesNoWindowControoler, passing the mission ID one past
				// GlobalParam.StartMissionID.
				jugeWindow.GetComponent<YesNoWindowControoler>().ShowWindow(0,GlobalParam.StartMissionID+1);
			//チュートリアルを開いていないフラグを立てる
			GlobalParam.tyutorealOpenFlg=false;
				break;
		
		
		//宝箱チュートリアル
		case 3:
				PlayerPrefs.SetInt("TrainingTyutorealFlg3", 1);
		//ウィンドウが開いていないフラグにする
				GlobalParam.WindowOpenFlg=false;
			//チュートリアルを開いていないフラグを立てる
			GlobalParam.tyutorealOpenFlg=false;
				break;
		
			case 4:
				//チュートリアルを開いたフラグを立てる
				PlayerPrefs.SetInt("TrainingTyutorealFlg4", 1);
				//ウィンドウが開いていないフラグにする
					GlobalParam.WindowOpenFlg=false;
				//チュートリアルを開いていないフラグを立てる
			GlobalParam.tyutorealOpenFlg=false;
				break;
		
		case 5: 
				// Type 5 activates yesNoWindow and shows it before saving its flag.
				yesNoWindow.SetActive(true);
				yesNoWindow.GetComponent<YesNoWindowControoler>().ShowWindow(3,0);
				//チュートリアルを開いたフラグを立てる
				PlayerPrefs.SetInt("TrainingTyutorealFlg5", 1);
			//チュートリアルを開いていないフラグを立てる
			GlobalParam.tyutorealOpenFlg=false;
				break;
				
		}
		
	}
	
	/// <summary>
	/// チュートリアル実行中にボタンタップ無効にするメソッド
	/// </summary>
	public void AnenableMenuButton()
	{
		// The loop runs over menuButton.Length, so menuButtonLabel must be at least as long as
		// menuButton. buttonColor needs at least two entries, because index 1 is the disabled
		// colour.
		for(int i=0;i<menuButton.Length;i++)
		{
			menuButton[i].enabled=false;
			menuButton[i].defaultColor=buttonColor[1];
			menuButtonLabel[i].color=buttonColor[1];
		}
	}
	
		private void EnableMenuButton()
	{
		// Reverses AnenableMenuButton by re-enabling each button and restoring colour index 0.
		for(int i=0;i<menuButton.Length;i++)
		{
			menuButton[i].enabled=true;
			menuButton[i].defaultColor=buttonColor[0];
			menuButtonLabel[i].color=buttonColor[0];
		}
	}

}
