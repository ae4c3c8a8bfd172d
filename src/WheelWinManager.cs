/*
 * Fills the wheel's prize labels from the amounts given to Init. Awake maps the six prizes to
 * label slots 0 to 5, so m_WinLbls needs six entries; Init skips any key that is not mapped.
 */
using UnityEngine;
using System.Collections.Generic;

public class WheelWinManager : MonoBehaviour 
{
	[SerializeField] private	UILabel[]	m_WinLbls;
	[SerializeField] private	UITexture	m_WBS;
	private	Dictionary<WheelWin, UILabel>	m_map = new Dictionary<WheelWin, UILabel>();

	void ShowWBS(bool show)
	{
		m_WBS.gameObject.SetActiveRecursively (show);
	}
	/// <summary>
	/// For 150, discount text is the localized label, a line break and " +150%"; for 10, any other
	/// kind gives "+10".
	/// </summary>
	internal static	string GetWinText(string val,  WheelWinExt ext)
	{
		string result = string.Empty;
		if (ext == WheelWinExt.discount)
			result = Localization.instance.Get("lbl_discount") + "\n +" + val + "%";
		else
			result = "+" + val;

		return result;
	}

	internal void Init(Dictionary<WheelWin, int>	values, WheelWinExt	ext )
	{
		foreach(KeyValuePair<WheelWin, int> item in values)
		{
			if (m_map.ContainsKey(item.Key))
			{
				// Only the magic box depends on the kind: its extra texture is shown for an extra
				// pack and hidden for a discount.
				if (item.Key == WheelWin.magic_box)
				{
					if (ext == WheelWinExt.discount)
					{
						ShowWBS(false);
					}
					else 
						ShowWBS(true);
					m_map[item.Key].text = GetWinText(item.Value.ToString(), ext);
				}
				else
					m_map[item.Key].text = item.Value.ToString();
			}
		}
	}

	void Awake()
	{
		m_map[WheelWin.crystals] = m_WinLbls[0];
		m_map[WheelWin.treasury] = m_WinLbls[1];
		m_map[WheelWin.magic_box] = m_WinLbls[2];
		m_map[WheelWin.wild] = m_WinLbls[3];
		m_map[WheelWin.bonus] = m_WinLbls[4];
		m_map[WheelWin.scatter] = m_WinLbls[5];
	}
	
}
