/*
 * Picks one available offer pack at random and wires the offer button to it, hiding the button
 * when no pack qualifies. Each pack first re-checks its own conditions. Closing an offer re-runs
 * the selection before every pack closes.
 */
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
		for (int i = 0; i < offerPacks.Length; i++)
		{
			offerPacks[i].makeAvailableIfConditionMeet();
			// List.Remove deletes the value i, not the item at position i. This method only
			// removes entries and never adds them.
			if (!offerPacks[i].isAvailabe) availableOfferPacks.Remove(i);
		}
		offerButton.gameObject.SetActive(availableOfferPacks.Count > 0);
		if (availableOfferPacks.Count == 0) return;
		// The upper bound is exclusive, so the index is always a valid position in the list.
		int index = UnityEngine.Random.Range(0, availableOfferPacks.Count);
		// Old listeners are removed first so a click opens only the newly chosen pack.
		offerButton.onClick.RemoveAllListeners();
		if (isComingFromGamePlay)
		{
			offerPacks[availableOfferPacks[index]].showOfferPack();
		}
		offerButton.onClick.AddListener(offerPacks[availableOfferPacks[index]].showOfferPack);
	}

	public void closeOfferPack()
	{
		showAvailabeOfferPack(false);
		for (int i = 0; i < offerPacks.Length; i++)
		{
			offerPacks[i].closePack();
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
