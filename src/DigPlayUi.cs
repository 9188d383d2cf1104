/*
 * Fills the in-game gem and ore labels from saved totals, hands those labels to DigManager so
 * later gains update them, and opens the pause UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class DigPlayUi : MonoBehaviour {

	public Text gemInfo;
    public Text stonInfo;
	public Text pickaxeInfo;
    public GameObject oreIcon;
	public GameObject gemIcon;

	void Awake(){
		gemInfo.text = DataSaveLoad.LoadGemNumber().ToString();
        stonInfo.text = DataSaveLoad.LoadStonNumber().ToString();
	}
	
	// Use this for initialization
	void Start () {

		// This works in Start because DigManager sets its instance in Awake, and every Awake runs
		// before any Start.
		DigManager.instance.gemText = gemInfo;
        DigManager.instance.stonText = stonInfo;
	}
	
	public void PauseButtonClick(){
		DigManager.instance.UIChange(DigUiState.Pause);
	}
}
