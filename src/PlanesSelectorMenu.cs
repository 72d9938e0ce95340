/*
 * Switches a plane selection screen between a regular tab and a VIP tab. It shows the play button
 * and lock overlays according to the saved VIP subscription flag. The regular tab resets the saved
 * VIP plane choice to 0 and persists it. The VIP tab passes the snap scroll's current page to the
 * VIP selector. The selection is refreshed half a second after Start and on every enable once
 * SaveManager exists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PlanesSelectorMenu : MonoBehaviour
{
	public static PlanesSelectorMenu instance;
	public GameObject[] planes; 
	public GameObject planesVip;
	public GameObject playButton;
	public GameObject[] lockGo;
	public GameObject playBtnO;
	public GameObject[] lockGoO;
	public SnapScroll snapScroll;
	public Image[] buttonTabs;

	void Awake()
	{
		instance = this;
	}

	IEnumerator Start()
	{
		yield return new WaitForSeconds(0.5f);
		CheckStatus ();
		OnClickPlanes ();
	}

	/// <summary>
	/// SaveManager.Instance can be null on the first enable. Start then does the same refresh after
	/// its delay.
	/// </summary>
	void OnEnable()
	{
		if (SaveManager.Instance == null) {
			return;
		}

		CheckStatus ();
		OnClickPlanes ();
	}

	public void OnClickPlanes()
	{
		for (int i = 0; i < planes.Length; i++) {
			planes [i].SetActive (true);
		}

		// The active tab is drawn white and the other is dimmed to half grey.
		buttonTabs [0].color = new Color (1f, 1f, 1f);
		buttonTabs [1].color = new Color (0.5f, 0.5f, 0.5f);

		planesVip.SetActive (false);

		SaveManager.Instance.state.vipPlaneSelected = 0;
		SaveManager.Instance.UpdateState ();
		CheckStatus ();
	}

	public void OnClickPlanesVip()
	{
		for (int i = 0; i < planes.Length; i++) {
			planes [i].SetActive (false);
		}
		buttonTabs [1].color = new Color (1f, 1f, 1f);
		buttonTabs [0].color = new Color (0.5f, 0.5f, 0.5f);
		planesVip.SetActive (true);

		VIPPlaneSelector.instance.OnSelectPlane (snapScroll._currentPage);

		CheckStatus ();
	}

	/// <summary>
	/// Without the subscription the play button is hidden and every lock in lockGo is shown. With
	/// it, the reverse happens.
	/// </summary>
	public void CheckStatus()
	{
		Debug.Log ("SaveManager.Instance.state.isVIPSub: " + SaveManager.Instance.state.isVIPSub);

		if (SaveManager.Instance.state.isVIPSub) {
			playButton.SetActive (true);
			for (int i = 0; i < lockGo.Length; i++) {
				lockGo [i].SetActive (false);
			}
		} else {
			playButton.SetActive (false);
			for (int i = 0; i < lockGo.Length; i++) {
				lockGo [i].SetActive (true);
			}
		}
	}

}
