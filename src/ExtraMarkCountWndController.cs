/*
 * Shows the player's extra scatter, wild and bonus counts and fills three price labels from the
 * store's formatted prices. Awake hooks the price handler to the event. Start subscribes to count
 * changes, refreshes the labels and starts a coroutine that raises the event one frame later.
 * OnDestroy removes the count handler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using AdSystem;

[Obfuscation (Exclude=true)]
public class ExtraMarkCountWndController : MonoBehaviour
{
	public event System.EventHandler m_OnUpdatePrices;
	public	UILabel	labelScatterCount;
	public	UILabel	labelWildCount;
	public	UILabel	labelBonusCount;
	[SerializeField] private	UILabel[]	m_Prices;

	private Dictionary<string, UILabel>  m_ProductLabel = new Dictionary<string, UILabel>();
	
	/// <summary>
	/// Checks run in this order, so a key containing both "scatter" and "wild" maps to 2. A key
	/// with "bonus_x" gets -1 unless it also contains "scatter" or "wild".
	/// </summary>
	private int GetIndexByProduct(string product)
	{
		if (product.Contains("scatter"))
			return 2;
		if (product.Contains("wild"))
			return 1;
		if (product.Contains("bonus") && !product.Contains("bonus_x"))
			return 0;

		return -1;
	}

	IEnumerator InitPrices()
	{
		yield return 0;
		m_OnUpdatePrices(this, System.EventArgs.Empty);
	}

	void OnUpdatePrices(object sender, System.EventArgs e)
	{
		foreach(KeyValuePair<string, string> item in OpenIABSlots.formatted_prices)
		{
			int index = GetIndexByProduct(item.Key);
			if (index != -1)
			{
				m_Prices[index].text = item.Value;
			}
		}
	}

	void Awake()
	{
		m_OnUpdatePrices += OnUpdatePrices;
	}
	
	void Start () 
	{
		Player.onExtraMarksCountChanged += UpdateLabels;
		UpdateLabels(EExtraMarkType.mark, 0);
		StartCoroutine(InitPrices());
	}
	
	
	void UpdateLabels(EExtraMarkType markType, int count)
	{
		labelScatterCount.text = World.player.get_extra_scatter_count().ToString();
		labelWildCount.text = World.player.get_extra_wild_count().ToString();
		labelBonusCount.text = World.player.get_extra_bonus_count().ToString();
		
	}
		
	void OnDestroy()
	{
		Player.onExtraMarksCountChanged -= UpdateLabels;
	}
}
