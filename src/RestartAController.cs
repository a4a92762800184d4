/*
 * Revives the monk through Wmcontroller.live, moves it to reStartPos, refills both blood bars, and
 * hides the blood UI and death panel.
 */
using UnityEngine;
using Level2;
public class RestartAController : MonoBehaviour
{
	public GameObject monk;
	public Transform reStartPos;
	public GameObject bloodUI;
	public GameObject monkBlood, evilBlood;
	public GameObject deadPanel;

	public void reStartBottom(){
		monk.GetComponent<Level2.Wmcontroller>().live();
		monk.transform.position = reStartPos.position;
		bloodUI.SetActive (false);
		monkBlood.GetComponent<MonkBloodController> ().fillBlood ();
		evilBlood.GetComponent<EvilBloodController> ().fillBlood ();
		deadPanel.SetActive (false);
	}



}
