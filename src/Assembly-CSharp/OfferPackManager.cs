using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OfferPackManager : MonoBehaviour
{
	private void Start()
	{
	}

	public void showAvailabeOfferPack(bool isComingFromGamePlay)
	{
		for (int i = 0; i < this.offerPacks.Length; i++)
		{
			this.offerPacks[i].makeAvailableIfConditionMeet();
			if (!this.offerPacks[i].isAvailabe) this.availableOfferPacks.Remove(i);
		}
		this.offerButton.gameObject.SetActive(this.availableOfferPacks.Count > 0);
		if (this.availableOfferPacks.Count == 0) return;
		int index = UnityEngine.Random.Range(0, this.availableOfferPacks.Count);
		this.offerButton.onClick.RemoveAllListeners();
		if (isComingFromGamePlay)
		{
			this.offerPacks[this.availableOfferPacks[index]].showOfferPack();
		}
		this.offerButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.offerPacks[this.availableOfferPacks[index]].showOfferPack));
	}

	public void closeOfferPack()
	{
		this.showAvailabeOfferPack(false);
		for (int i = 0; i < this.offerPacks.Length; i++)
		{
			this.offerPacks[i].closePack();
		}
	}

	[Header("Managers")]
	public MainMenuUI mainMenuUI;

	[Header("Scripts")]
	public OfferPack[] offerPacks;

	[Header("Other Variables")]
	public List<int> availableOfferPacks;

	public Button offerButton;
}
