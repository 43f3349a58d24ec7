/*
 * Drives a help screen of nine topics and labels its topic buttons in Japanese when
 * GlobalParam.langage is 0, in English otherwise. A topic button calls ShowHelp, which opens the
 * detail window, lets GetHelpText pick the page array and title for that topic and language, and
 * shows the first page. Each HelpWindowButton press moves one page on until the last is passed,
 * then EndHelp hides the detail window. While a topic is shown, showHelpFlg makes the other topic
 * buttons and CloseHelpWindow do nothing.
 */
using UnityEngine;

public class HelpWindow : MonoBehaviour {

	/// <summary>
	/// Topic titles in the order of the type values 0 to 8; Start labels the buttons from this list
	/// and GetHelpText picks the detail title by the same index, so a reorder must keep the English
	/// list and the page arrays in step.
	/// </summary>
	private string[] HelpTitleJP = {
		"トレジャーレベルについて",
		"チェインについて",
		"魔法について",
		"属性について",
		"ショートカットについて",
		"レベルアップについて",
		"トレジャーボックスについて",
		"SPダンジョンについて",
		"闘技場について",
	};
	
	/// <summary>
	/// Pages of topic 0, one string per press of the next button; \n breaks the line inside the
	/// label.
	/// </summary>
	private string[] Help0TextJP = {
		"敵を倒すとトレジャーポイントが加算され、一定値までたまると\nトレジャーレベルが上がります",
		"トレジャーレベルが高いほど\n敵を倒した際に宝箱を\nドロップする確率が上がります",
		"また、青い宝箱や金色の宝箱を\nドロップする確率も上がります"
	};
	private string[] Help1TextJP = {
		"敵を一定時間内に連続で倒すと\nチェインになります",
		"チェイン数が多いほど\n敵を倒した時に加算される\nトレジャーポイントが\n多くなります"
	};

	private string[] Help2TextJP = {
		"画面下の魔法アイコンを\nタップすると魔法を発動します",
		"魔法は一定時間がたつと\nチャージが完了し\n発動できるようになります",
		"魔法は3段階までチャージ可能で\nチャージレベルが高いほど\n威力や発動時間が増加します",
		"魔法は最大３つまで\n装備することができます"
	};
	private string[] Help3TextJP = {
		"武器には火、光、地の３つの\n属性を帯びることがあります",
		"属性を帯びた武器で攻撃すると\nその属性が弱点の敵には\nダメージが増加します",
		"増加するダメージ量は\n武器に帯びている属性量が\n多いほど増加します"
	};

	private string[] Help4TextJP = {
		"3フロア進むごとにボスが出現し\nボスを倒すとショートカットが\n開通します",
		"ショートカットが開通すれば\n次回からはそのフロアから\n探索を開始できます",
		"このショートカットの開通を\n目標にゲームを進めましょう"
	};

	private string[] Help5TextJP = {
		"ゴールドを使ってプレイヤーの\nレベルを上げることができます",
		"レベルを上げるとHPが上昇します",
	};			

	/// <summary>
	/// Text from a bracketed hex code up to [-] is colored by UILabel markup, so these brackets
	/// must stay paired when the text is edited.
	/// </summary>
	private string[] Help6TextJP = {
		"トレジャーボックスは時間経過で\n[ffcc00]ゴールドと宝箱が蓄えられて[-]\nいきます",
		"蓄えられたゴールドや宝箱は\nいつでも回収することができます",
		"トレジャーボックスはこまめに回収すると良いでしょう"
	};
		
	private string[] Help7TextJP = {
		"SPダンジョンは\n通常のダンジョンとは違った\nルールで遊べるダンジョンです",
		"入場するには\n[ffcc00]SPダンジョンチケット[-]を使うか\nゴールドを使用します",
		"SPダンジョンチケットは\n通常ダンジョンで宝箱から\n出現します",
		"SPダンジョンへはフロア30をクリア後に行けるようになります"
	};
		
	private string[] Help8TextJP = {
		"闘技場では限時間内に\nどれだけモンスターを倒せるかを\n競い合います",
		"一定数のモンスターを倒すごとに[ffcc00]闘技場レベル[-]が上がります",
		"闘技場レベルが上がると\nモンスターが強化され\n[ffcc00]制限時間が増え[-]ます",
		"闘技場では死んでしまっても\n[ffcc00]それまでに獲得した宝箱を\n持ち帰る[-]ことができます"
	};

	//---英語テキスト---

	private string[] HelpTitleEn = {
		"About treasure level",
		"About chain",
		"About magic",
		"About element",
		"About shortcut",
		"About increase the level",
		"About treasure boxes",
		"About Special Dungeon",
		"About arena",
	};
	
	private string[] Help0TextEn = {
		"Defeating enemies earns you treasure points. After earning a set number of treasure points, your treasure level will increase.",
		"The higher your treasure level is, the more likely enemies will be to drop treasure chests when you defeat them.",
		"A higher treasure level also makes enemies more likely to drop valuable chests such as blue chests and gold chests."
	};
	
	private string[] Help1TextEn = {
		"Defeating multiple enemies within a certain amount of time will result in a chain.",
		"The longer your chain is, the more treasure points you will receive when you defeat an enemy."
	};
	
	private string[] Help2TextEn = {
		"You can tap the magic icons at the bottom of the screen to use magic.",
		"Your magic will recharge after a set amount of time, allowing you to cast it again.",
		"Magic can be charged up to three levels. Higher levels are more powerful and last longer.",
		"You can equip up to three magic spells at one time."
	};
	private string[] Help3TextEn = {
		"Some weapons have an element associated with them: Fire, Light, or Earth.",
		"Attacking with an elemental weapon deals extra damage to enemies who are weak against that element.",
		"A weapon with a higher elemental attribute will deal more additional damage."
	};
	
	private string[] Help4TextEn = {
		"Every three floors, a boss enemy will appear. Defeating the boss will open up a shortcut.",
		"Opening up a shortcut on a floor allows you to start your adventure from that floor in the future.",
		"Try to open more and more of these shortcuts as you proceed with the game."
	};
	
	private string[] Help5TextEn = {
		"You can spend gold to increase the level of your character.",
		"Increasing your level gives you more HP.",
	};			
	
	private string[] Help6TextEn = {
		"As time passes, treasure boxes result in stored gold and chests.",
		"Stored gold and treasure chests can be recovered at any time.",
		"Be sure not to forget to recover your treasure boxes."
	};
	
	private string[] Help7TextEn = {
		"The Special Dungeon is played by different rules than normal dungeons.",
		"To enter an Special Dungeon, you must use either a Special Dungeon ticket or pay with gold. ",
		"Special Dungeon tickets can be found in treasure chests in normal dungeons.",
		"If you clear the floor 30 will be able to go to a Special Dungeon."
	};
	
	private string[] Help8TextEn = {
		"In the arena, you can compete to see how many monsters you can defeat within the time limit.",
		"Each level of the arena requires that a certain number of monsters be defeated to rise to the next level.",
		"As the level increases, the monsters get stronger and the time limit increases slightly.",
		"Even if you are defeated in the arena, you may still keep all of the treasure that you obtained there."
	};



	/// <summary>
	/// Index into tmpText of the page on screen; ShowHelp resets it to 0.
	/// </summary>
	private int nowPage;
	public UILabel text;
	public UILabel title;
	public UILabel[] titleLabel;
	/// <summary>
	/// Pages of the open topic; GetHelpText replaces it on every ShowHelp, so a value set in the
	/// inspector is overwritten.
	/// </summary>
	public string[] tmpText;
	public GameObject helpDetealWindow;

	/// <summary>
	/// Page count of the open topic, copied from tmpText.Length; the help ends when nowPage reaches
	/// it.
	/// </summary>
	private int eventEndTextNum;
	private int type;
	public SoundController souncControoler;

	void Start(){
		// One label per title, so titleLabel must hold no more than nine labels or the title
		// arrays are indexed past their end.
		for(int i = 0; i < titleLabel.Length; i++){
			if(GlobalParam.langage == 0){
				titleLabel[i].text = HelpTitleJP[i];
			}else{
				titleLabel[i].text = HelpTitleEn[i];
			}
		}
	}

	/// <summary>
	/// True while a topic's pages are shown; EndHelp clears it.
	/// </summary>
	private bool showHelpFlg;

	public void ShowHelp(int _type){
		helpDetealWindow.SetActive(true);
		helpDetealWindow.GetComponent<TyutorealWindow>().helpFlg = true;
		helpDetealWindow.GetComponent<TyutorealWindow>().ButtonEnableFlgOn();
		
		// GetHelpText reads type and the next lines read tmpText, so this order is needed; page 0
		// always exists because every page array holds at least two strings.
		this.type = _type;
		this.nowPage  = 0;
		GetHelpText();
		text.text = tmpText[this.nowPage];
		showHelpFlg = true;
		souncControoler.SoundPlay(0);
	}
	/// <summary>
	/// Moves one page on. For topic 1, with two pages: ShowHelp shows page 0, the first press makes
	/// nowPage 1 and shows it, the second makes nowPage 2, equal to eventEndTextNum, so EndHelp
	/// runs instead of reading past the array.
	/// </summary>
	public void HelpWindowButton(){
		//NEXTが押したら始めのテキストから1個加算
		this.nowPage++;
		//もし最後に辿り着いたら、会話を消す処理に進む
		if (nowPage == eventEndTextNum)
		{
			//会話を消す処理
			EndHelp();
		}
		else
		{
			//そうでない場合、次のテキストに
			this.text.text = this.tmpText[this.nowPage];
		}
	}

	public void GetHelpText(){
		// A type outside 0 to 8 matches no case and leaves tmpText and the title as the previous
		// topic set them.
		switch(type){
		case 0:
			if(GlobalParam.langage == 0){
				tmpText = this.Help0TextJP;
				this.title.text = HelpTitleJP[0];
			}else{
				tmpText = this.Help0TextEn;
				this.title.text = HelpTitleEn[0];
			}
			break;
		case 1:
			if(GlobalParam.langage == 0){
				tmpText = this.Help1TextJP;
				this.title.text = HelpTitleJP[1];
			}else{
				tmpText = this.Help1TextEn;
				this.title.text = HelpTitleEn[1];
			}
			break;
		case 2:
			if(GlobalParam.langage == 0){
				tmpText = this.Help2TextJP;
				this.title.text = HelpTitleJP[2];
			}else{
				tmpText = this.Help2TextEn;
				this.title.text = HelpTitleEn[2];
			}
			break;
		case 3:
			if(GlobalParam.langage == 0){
				tmpText = this.Help3TextJP;
				this.title.text = HelpTitleJP[3];
			}else{
				tmpText = this.Help3TextEn;
				this.title.text = HelpTitleEn[3];
			}
			break;
		case 4:
			if(GlobalParam.langage == 0){
				tmpText = this.Help4TextJP;
				this.title.text = HelpTitleJP[4];
			}else{
				tmpText = this.Help4TextEn;
				this.title.text = HelpTitleEn[4];
			}
			break;
		case 5:
			if(GlobalParam.langage == 0){
				tmpText = this.Help5TextJP;
				this.title.text = HelpTitleJP[5];
			}else{
				tmpText = this.Help5TextEn;
				this.title.text = HelpTitleEn[5];
			}
			break;
		case 6:
			if(GlobalParam.langage == 0){
				tmpText = this.Help6TextJP;
				this.title.text = HelpTitleJP[6];
			}else{
				tmpText = this.Help6TextEn;
				this.title.text = HelpTitleEn[6];
			}
			break;
		case 7:
			if(GlobalParam.langage == 0){
				tmpText = this.Help7TextJP;
				this.title.text = HelpTitleJP[7];
			}else{
				tmpText = this.Help7TextEn;
				this.title.text = HelpTitleEn[7];
			}
			break;
		case 8:
			if(GlobalParam.langage == 0){
				tmpText = this.Help8TextJP;
				this.title.text = HelpTitleJP[8];
			}else{
				tmpText = this.Help8TextEn;
				this.title.text = HelpTitleEn[8];
			}
			break;

		}

		// Set after the switch so it matches whichever array was just chosen.
		eventEndTextNum = tmpText.Length;

	}
	//会話を消す処理
	private void EndHelp()
	{
		// Only the detail window is hidden; the topic list stays open for another choice.
		this.helpDetealWindow.SetActive(false);

		showHelpFlg = false;
	}

	/// <summary>
	/// Each topic button passes its own index and does nothing while a topic is shown, so a new
	/// topic cannot replace pages mid-read.
	/// </summary>
	public void Help0Button(){
		if(!showHelpFlg){
			ShowHelp(0);
		}
	}
	
	public void Help1Button(){
		if(!showHelpFlg){
			ShowHelp(1);
		}
		
	}
	
	public void Help2Button(){
		if(!showHelpFlg){
			ShowHelp(2);
		}
	}
	
	public void Help3Button(){
		if(!showHelpFlg){
			ShowHelp(3);
		}
	}
	
	public void Help4Button(){
		if(!showHelpFlg){
			ShowHelp(4);
		}
	}
	
	public void Help5Button(){
		if(!showHelpFlg){
			ShowHelp(5);
		}
	}
	
	public void Help6Button(){
		if(!showHelpFlg){
			ShowHelp(6);
		}
	}
	
	public void Help7Button(){
		if(!showHelpFlg){
			ShowHelp(7);
		}
	}
	
	public void Help8Button(){
		if(!showHelpFlg){
			ShowHelp(8);
		}
	}

	//チュートリアルウィンドウを閉じる時の呼び出す処理
	public void CloseHelpWindow(){
		// Closing is refused while a topic is shown; otherwise the whole help object is
		// deactivated, MainWindowOpenFlg is cleared and sound 3 plays.
		if(!showHelpFlg){
			this.gameObject.SetActive(false);
			GlobalParam.MainWindowOpenFlg = false;
			souncControoler.SoundPlay(3);
		}
	}
}
