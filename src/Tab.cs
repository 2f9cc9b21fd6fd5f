/*
 * Turns a Button into a tab that shows or hides its TabView and colours itself by Selected. A
 * click calls select(false), which has its TabGroup unselect every tab, this one included, before
 * marking this tab selected. switchState flips the tab without involving the group.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tab : MonoBehaviour {

	public Color ColorTabNormal;
	public Color ColorTabSelected;

	public bool Selected;

	public GameObject TabView;

	public TabGroup TabGroup;

	private Button tab;

	// Use this for initialization
	void Awake () {

		tab = GetComponent<Button> ();

		tab.onClick.AddListener (delegate() {
			select (false);
		});

		//Si es que hay configurado un color
		setColor ();

	}

	public void select(bool forceSelect = false)
	{

		// forceSelect lets TabGroup reapply the state of a tab already marked Selected.
		if (!Selected || forceSelect)
		{
			if (TabGroup != null)
			{
				TabGroup.unselectAllTabs();
			}
			
			Selected = true;
			TabView.SetActive (true);
			setColor ();

		}
	}

	public void unselect()
	{
		Selected = false;
		TabView.SetActive (false);
		setColor ();
	}

	public void switchState()
	{
		Selected = !Selected;
		TabView.SetActive (Selected);
		setColor ();
	}

	/// <summary>
	/// Normal and highlighted colours are set alike, so hovering does not change a tab's colour.
	/// </summary>
	public void setColor()
	{
		//Si existe config de color, cambiar
		ColorBlock colors = tab.colors;
		colors.normalColor = Selected? ColorTabSelected : ColorTabNormal;
		colors.highlightedColor = Selected? ColorTabSelected : ColorTabNormal;
		tab.colors = colors;
	}
}
