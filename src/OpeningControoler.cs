/*
 * Shows the intro story one line at a time on a label with a typewriter effect, then loads the
 * Home scene. ShowText picks the Japanese or English line by GlobalParam.langage, advances
 * lineIndex and calls On 0.3 seconds later to allow the next tap.
 */
using UnityEngine;

public class OpeningControoler : MonoBehaviour {

	int lineIndex;
	public UILabel label;
	bool tapOnFlg;

	string[]textJp = {
		"- 無限ダンジョン -",
		"恐ろしいモンスターが\nはびこるこのダンジョンには\n何億、いやそれ以上の数の\nアイテムが眠っていると\n言われている",
		"その無数のアイテムを求め\nトレジャーハンターと\n呼ばれる命知らずな者たちが\n日夜このダンジョンを訪れる",
		"そして今日もまた\n一人のトレジャーハンターが\nこのダンジョンを訪れた",
		"誰も手にしたことのない\n最強のアイテムを求めて..."
	};

	string[]textEn = {
		"- Infinite Dungeon -",
		"Inside this dungeon infested with horrible monsters, it is said that hundreds of millions of items, or even more, are waiting to be found",
		"Reckless adventurers known as treasure hunters flock to this dungeon in search of these countless items",
		"Today, another treasure hunter has arrived at the dungeon",
		"...in search of the ultimate item that no one has yet found..."
	};

	void Start () {

		ShowText();
	
	}

	void Update () {
	
		if( Input.GetMouseButton(0) && tapOnFlg){
	
		// After the fifth line (index 5), the next tap ends the intro. textJp's length also bounds
		// textEn, since both hold five lines.
		if( lineIndex >= textJp.Length ){
	
			EndEvent();
	
	}else{
	
		ShowText();
		// Blocks taps until On runs, so a held button can't skip a line every frame.
		tapOnFlg=false;
	}
	}
	}
	
	public void ShowText(){
		Debug.Log(lineIndex);
		label.GetComponent<TypewriterEffect>().Finish();
	
		if( GlobalParam.langage == 0){
	
			label.text = textJp[lineIndex];
	
	}else{
	
	label.text = textEn[lineIndex];
	
	}
	
	label.GetComponent<TypewriterEffect>().enabled = true;
	label.GetComponent<TypewriterEffect>().ResetToBeginning();
		lineIndex++;
		
		Invoke("On",0.3f);
	
	}

	void On(){
		tapOnFlg = true;
	}

	void EndEvent(){
		
		
		Application.LoadLevel("Home");
	
	}


}
