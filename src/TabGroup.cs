/*
 * Holds the buttons of one tab set and keeps exactly one tab active. At Start, the first tab
 * already marked Selected is reapplied, or the first tab in the list is selected when none is
 * marked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TabGroup : MonoBehaviour {

	public List<Button> TabList;

	// Use this for initialization
	void Start () {

		stabilizeTabStates ();

	}

	public void unselectAllTabs()
	{
		foreach (Button tab_ in TabList)
		{
			tab_.GetComponent<Tab>().unselect();
		}
	}

	/// <summary>
	/// select(true) unselects all tabs first, so later tabs marked Selected in the inspector end up
	/// unselected.
	/// </summary>
	public void stabilizeTabStates()
	{
		bool selectedTabFound = false;
		
		foreach (Button tab_ in TabList)
		{
			Tab tab = tab_.GetComponent<Tab>();
			
			if (!selectedTabFound && tab.Selected)
			{
				tab.select(true);
				selectedTabFound = true;

				break;
			}
		}
		
		//Force to select the first one
		if (!selectedTabFound)
		{
			// Requires at least one entry in TabList.
			TabList[0].GetComponent<Tab>().select();
		}

	}

}
