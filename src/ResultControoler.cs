/*
 * Runs the results screen by spawning one treasure box under a grid for each box earned at each of
 * three rarities. From two seconds on, it opens the boxes one every half second. It adds the
 * earned gold to the saved total and counts the label up toward it frame by frame. The back button
 * works only after the opening sequence has had time to run and while no window is open.
 */
using UnityEngine;

public class ResultControoler : MonoBehaviour {

	public GameObject  grid;
	public GameObject torejyarBox;
	public UILabel goldLabel;
	public SoundController soundControoler;
	private int openCount=0;
	private int instanceCount=0;
	private TorejyarBoxSprite[] torejyar;
	public GameObject itemPlate;
	public GameObject skillPlate;
	public GameObject backFeed;
	private int shownGold;
	public bool resultButtonFlg;
	public GameObject SPItemPlate;

	void Start () {
		goldLabel.text="0";
		GenerateTorejyarBox();
		Invoke("OpenTorejyar",2);

		if(GlobalParam.areanaFlg){
			// In the arena only 1% of the gold is kept, truncated by the int cast: 250 becomes 2.
			GlobalParam.getGold=(int)(GlobalParam.getGold*0.01f);
		}
		GlobalParam.haveGold=GlobalParam.haveGold+GlobalParam.getGold;
		PlayerPrefs.SetString("HaveGold",GlobalParam.haveGold.ToString());

		int boxCount = GlobalParam.getTorejyarBox1 + GlobalParam.getTorejyarBox2 +GlobalParam.getTorejyarBox3;
		// Enables the back button once the boxes have had time to open: three boxes give 3*0.7+0.5
		// = 2.6 seconds.
		Invoke("ResultButtonFlg",boxCount*0.7f+0.5f);

		soundControoler.CallBGMStop();
	}

	void Update () {
		// shownGold starts at 0, so the label animates up to getGold, which Start has already
		// scaled.
		if(shownGold != GlobalParam.getGold){
			GoldCounter();
		}
	}

	void GenerateTorejyarBox(){

		if(GlobalParam.getTorejyarBox1>0){
			for(int i=0;i<GlobalParam.getTorejyarBox1; i++){
				InstanceTorejyarBox(0);
			}
		}
		
		if(GlobalParam.getTorejyarBox2>0){
			for(int i=0;i<GlobalParam.getTorejyarBox2; i++){
				InstanceTorejyarBox(1);
			}
		}
		
		if(GlobalParam.getTorejyarBox3>0){
			for(int i=0;i<GlobalParam.getTorejyarBox3; i++){
				InstanceTorejyarBox(2);
			}

		}
		grid.GetComponent<UIGrid>().enabled=true;
	}
	
	void InstanceTorejyarBox(int rearty){
		GameObject box =Instantiate(torejyarBox)as GameObject;
		box.transform.parent=grid.transform;
		box.transform.localScale=new Vector3(1,1,1);
		// rearty is 0, 1 or 2 for the first, second and third box counters.
		box.GetComponent<TorejyarBoxSprite>().dropRearity=rearty;
		box.GetComponent<TorejyarBoxSprite>().areaNum=GlobalParam.missionID/GlobalParam.areaBetweem;
		box.GetComponent<TorejyarBoxSprite>().resultControoler=this;
		box.GetComponent<TorejyarBoxSprite>().StartMissionID=GlobalParam.StartMissionID;
		box.GetComponent<TorejyarBoxSprite>().soundControoler=soundControoler;
	}

	void OpenTorejyar(){
		torejyar=grid.GetComponentsInChildren<TorejyarBoxSprite>();
		// Schedules one GetItem per box at 0, 0.5, 1.0 ... seconds; each GetItem opens the next
		// box in child order through openCount.
		for(int i=0;i<torejyar.Length;i++){
			Invoke("GetItem",0.5f*instanceCount);
			instanceCount++;
		}
	}

	void GetItem(){
		torejyar[openCount].InstanceTrejyrBox(false,false);
		openCount++;
	}

	public void ShowItemPlate(int itemIndex){
		itemPlate.SetActive(true);
		itemPlate.GetComponent<ItemPlate>().InstancePlate(itemIndex,false,1,-1,0);
		GlobalParam.WindowOpenFlg=true;
	}

	public void ShowSkillPlate(int skillIndex){
		skillPlate.SetActive(true);
		skillPlate.GetComponent<SkillListPlate>().InstancePlate(skillIndex,-1,-1);
		GlobalParam.WindowOpenFlg=true;
	}

	public void BackToHome(){
		if(resultButtonFlg){
			// Clearing resultButtonFlg below stops repeated presses from scheduling a second scene
			// load.
			if(!GlobalParam.WindowOpenFlg){
				soundControoler.SoundPlay(0);
				backFeed.SetActive(true);
				GameObject bgm = GameObject.FindWithTag("BGMObj");
				Destroy(bgm);
				Invoke("ChageSean",1.2f);
				resultButtonFlg=false;
			}
		}
	}

	void ChageSean() {
		Application.LoadLevel("Home");
	}

	void GoldCounter(){
		// Step size grows with the gap so large sums count quickly: a gap of 230 adds 50 per frame
		// until it falls below 100, then adds 5 until below 10, then 1, landing exactly on the
		// target.
		int gap=GlobalParam.getGold-shownGold;

		if(gap>0){

			if(gap<10){
				shownGold+=1;
			}else if(gap<100){
				shownGold+=5;
			}else if(gap<1000){
				shownGold+=50;
			}else if(gap<10000){
				shownGold+=500;
			}else{
				shownGold+=5000;
			}

		}else if(gap<0){

			if(gap>-10){
				shownGold-=1;
			}else if(gap>-100){
				shownGold-=5;
			}else if(gap>-1000){
				shownGold-=50;
			}else if(gap>-10000){
				shownGold-=500;
			}else{
				shownGold-=5000;
			}

		}

		soundControoler.SoundPlay(1);
		goldLabel.text=shownGold.ToString();
	}

	void ResultButtonFlg(){
		resultButtonFlg=true;
	}

	public void ShowSPItemPlate(){
		SPItemPlate.SetActive(true);
		GlobalParam.WindowOpenFlg=true;
	}

	public void CloseSPItemPlate(){
		SPItemPlate.SetActive(false);
		GlobalParam.WindowOpenFlg=false;
	}
}
