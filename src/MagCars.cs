/*
 * Runs a car shop screen. Awake loads the saved current car, coins and level from PlayerPrefs, and
 * marks each car unlocked when its "Car"+i key is nonzero. PrevCar and NextCar wrap
 * indSelectedCar, and SelectCar turns that index into a camera target vx. Update slides cameraMag
 * toward vx and hides the shop widgets while it moves. Once the camera is within 0.1 units of vx,
 * Update shows the car's name and either buy or select controls. fbtnBuy spends coins, saves the
 * unlock and makes the car current through fbtnSelect.
 */
using UnityEngine;
using UnityEngine.UI;

public class MagCars : MonoBehaviour {
	public GameObject mainmenu;
	public GameObject canvasmag;
	public float dx = 4;
	public Transform cameraMag;
	public MagCar[] mcars;
	public int indSelectedCar;
	public GameObject btnBuy;
	public GameObject btnSelect;
	public GameObject txtCost;
	public Text txtTextCost;
	public Text txtTextMoney;
	
	// Use this for initialization
	void Awake(){
		// With no saved value, the first car (index 0) becomes the current car.
		if (PlayerPrefs.HasKey("CurrentCar")) { currentCar = PlayerPrefs.GetInt("CurrentCar"); } else { currentCar=0;}		
		// This is written on every Awake, so car 0 always counts as owned in the loop below.
		PlayerPrefs.SetInt("Car0",1);
		indSelectedCar = 0;
		txtTextMoney.text = PlayerPrefs.GetInt("SCORES").ToString();
		txtTextLVL.text = PlayerPrefs.GetInt("LVL",0).ToString();
			// Проверяем доступность машин
		int isItemBougth=0;
		for (int i = 0; i < mcars.Length; i++) {
			if (PlayerPrefs.HasKey("Car"+i))
			{
				isItemBougth = PlayerPrefs.GetInt("Car"+i);
			} else
				isItemBougth = 0;
			
			
			
			if (isItemBougth == 0){
				mcars[i].isUnlocked = false;
			} else {
				mcars[i].isUnlocked = true;
			}
		}
	}
	private void SelectCar(int n){
		for (int i = 0; i < mcars.Length; i++) {
			mcars[i].selected = false;
		}
		mcars[n].selected = true;
		// The target is computed from indSelectedCar, not from n, so callers set indSelectedCar
		// first. With dx = 4, index 0 gives -4 and index 2 gives 4.
		vx = indSelectedCar * dx - dx;
	}
	public void StartAnimCam(){
	}
	public void PrevCar(){
		int n = indSelectedCar - 1;
		// Stepping back from the first car wraps to the last one.
		if (n<0){
			n = mcars.Length-1;
		}
		indSelectedCar = n;
		StartAnimCam();
		SelectCar(indSelectedCar);
	}
	public void NextCar(){
		int n = indSelectedCar +1;
		if (n>=mcars.Length){
			n = 0;
		}
		indSelectedCar = n;
		SelectCar(indSelectedCar);
	}
	public Text txtTextLVL;
	public GameObject txtTextLVLneedTobuy;
	public void fbtnBuy(){
		// Price is 2000 plus 1000 per index, so index 3 costs 5000. The player's LVL must also
		// reach txtLvlNeedArray at the same index.
		if ( PlayerPrefs.GetInt("SCORES") >= (2000+indSelectedCar*1000) && PlayerPrefs.GetInt("LVL") >= txtLvlNeedArray[indSelectedCar])
		{
			PlayerPrefs.SetInt("SCORES", PlayerPrefs.GetInt("SCORES")-(2000+indSelectedCar*1000));
			mcars[indSelectedCar].isUnlocked = true;
			PlayerPrefs.SetInt("Car"+indSelectedCar,1);
			txtTextMoney.text = PlayerPrefs.GetInt("SCORES").ToString();
			btnSelect.SetActive(true);
			btnBuy.SetActive(false);
			txtCost.SetActive(false);
			txtTextLVLneedTobuy.SetActive(false);
			LANRIDORFlurry.Instance.pSetEventKeyVal("Buy Item", "Car"+indSelectedCar);
			// A freshly bought car is saved as the current car right away.
			fbtnSelect();
		}
	}
	public void fbtnSelect(){
		PlayerPrefs.SetInt("CurrentCar",indSelectedCar);
		currentCar = PlayerPrefs.GetInt("CurrentCar");
	}
	public GameObject txtsc;
	int currentCar;
	public GameObject txtName;
	public string[] txtNameArray;
	public int[] txtLvlNeedArray;
	public float vx;
	public float sp;
	float moneyRefreshTime;
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Alpha1)){
			PrevCar();
		} else if (Input.GetKeyDown(KeyCode.Alpha2)){
			NextCar();
		}
		// Unscaled time keeps the coin refresh running even when Time.timeScale is 0. The label
		// reloads SCORES roughly every 1.1 seconds.
		moneyRefreshTime +=Time.unscaledDeltaTime;
		if (moneyRefreshTime>1.1f){
			moneyRefreshTime = 0;
			txtTextMoney.text = PlayerPrefs.GetInt("SCORES").ToString();
		}
		if (Input.GetKeyDown(KeyCode.P)){
			// Each P key press adds 500 to the saved coins.
			PlayerPrefs.SetInt("SCORES",PlayerPrefs.GetInt("SCORES")+500);
		}
		
		
		// While the camera is more than 0.1 from vx, it moves sp units per second and the purchase
		// widgets stay hidden.
		if (Mathf.Abs(cameraMag.position.x - vx) > 0.1f) {
			if (txtName.activeSelf){
				txtName.SetActive(false);
			}
			if (cameraMag.position.x < vx){
				cameraMag.position += new Vector3(sp*Time.deltaTime, 0,0);
			} else 	if (cameraMag.position.x > vx){
				cameraMag.position -= new Vector3(sp*Time.deltaTime, 0,0);
			}
			
			if (btnBuy.activeSelf){
				btnBuy.SetActive(false);
			}
			if (txtCost.activeSelf){
				txtCost.SetActive(false);
				txtTextLVLneedTobuy.SetActive(false);
			}
			if (btnSelect.activeSelf){
				btnSelect.SetActive(false);
			}
			
			if (txtsc.activeSelf){
				txtsc.SetActive(false);
			}
			
			
			
		} else {
			if (txtName.activeSelf==false){
				txtName.SetActive(true);
				// Name and level text are written only when txtName turns back on, which happens
				// once per arrival.
				txtName.GetComponent<Text>().text = txtNameArray[indSelectedCar];
				txtTextLVLneedTobuy.GetComponent<Text>().text = txtLvlNeedArray[indSelectedCar].ToString();
				
			}
			if (mcars[indSelectedCar].isUnlocked){
				if (btnBuy.activeSelf){
					btnBuy.SetActive(false);
				}
				if (txtCost.activeSelf){
					txtCost.SetActive(false);
					txtTextLVLneedTobuy.SetActive(false);
				}
				if (btnSelect.activeSelf==false){
					btnSelect.SetActive(true);
				}
				// The current car shows txtsc instead of any buy or select button.
				if (indSelectedCar == currentCar){
					btnBuy.SetActive(false);
					txtCost.SetActive(false);
					txtTextLVLneedTobuy.SetActive(false);
					btnSelect.SetActive(false);
					txtsc.SetActive(true);
				} else {
					txtsc.SetActive(false);
				}
			}else {
				if (btnBuy.activeSelf==false){
					// The btnBuy check means the price text is written once per arrival, not on
					// every frame.
					txtTextCost.text = (2000+indSelectedCar*1000).ToString();
					if (btnBuy.activeSelf==false){
						btnBuy.SetActive(true);	
					}
					if (txtCost.activeSelf==false){
						txtCost.SetActive(true);
						txtTextLVLneedTobuy.SetActive(true);
					}
					if (btnSelect.activeSelf){
						btnSelect.SetActive(false);
					}
				}
			}
		}
	}
}
