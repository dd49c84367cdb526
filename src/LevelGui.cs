/*
 * Draws one numbered level-select button and starts the game when an unlocked level's button is
 * clicked. SetLevelNum takes the level number from the object's name. Init and every OnDraw
 * restyle the button by comparing the unlocked-level count from P_Levels.I with that number, and
 * Init also builds StyleLocked. OnDraw renders with Style when IsUnlocked, otherwise with
 * StyleLocked, then hands a click to OnClick.
 */
using MoreGamers.Android;
using MoreGamers.SampleClassLibrary;
using UnityEngine;

public class LevelGui : MenuControl
{
	[HideInInspector]
	public int LevelNum = 0;
	string Text;
	private GUIStyle StyleLocked;

	public bool IsUnlocked
	{
		get{ return P_Levels.I.IsLevelUnlocked(LevelNum);}
	}

	void Awake()
	{
		
	}

	public void UpdateGui()
	{

	}

	public void SetLevelNum()
	{
		// int.Parse throws a FormatException unless the object's name is a plain integer; a name
		// of "3" gives LevelNum 3 and label "3".
		LevelNum = int.Parse(name);
		Text = LevelNum.ToString();
		UpdateGui();
	}

	public override void Init ()
	{
		base.Init();
		// Without a P_Levels instance this returns before any styling, so StyleLocked stays
		// unassigned.
		if( P_Levels.I == null) return;
		// With an unlocked count of 3, level 3 takes this branch, level 5 the next one and level 1
		// the last one.
		if( P_Levels.I.GetUnlockedLevelCount() == LevelNum)
		{
			Style.fontSize = this.Menu.MenuStyle.LevelButtonTextSize;
			Style.normal.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
			Style.normal.background = this.Menu.MenuStyle.LevelButtonNext;
			Style.active.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
			Style.active.background = this.Menu.MenuStyle.LevelButtonTap;
			Style.hover.background  = this.Menu.MenuStyle.LevelButtonHover;
			Style.hover.textColor = this.Menu.MenuStyle.LevelButtonTextColor;

		}
		else if ( P_Levels.I.GetUnlockedLevelCount() < LevelNum)
		{
			Style.fontSize = this.Menu.MenuStyle.LevelButtonTextSize;
			Style.normal.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
			Style.normal.background = this.Menu.MenuStyle.LevelButton;
			Style.active.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
			Style.active.background = this.Menu.MenuStyle.LevelButtonTap;
			Style.hover.background  = this.Menu.MenuStyle.LevelButton;
			Style.hover.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
		}
		else if ( P_Levels.I.GetUnlockedLevelCount() > LevelNum)
		{
			Style.fontSize = this.Menu.MenuStyle.LevelButtonTextSize;
			Style.normal.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
			Style.normal.background = this.Menu.MenuStyle.LevelButtonDisabled;
			Style.active.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
			Style.active.background = this.Menu.MenuStyle.LevelButtonTap;
			Style.hover.background  = this.Menu.MenuStyle.LevelButtonDisabled;
			Style.hover.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
		}

		// The copy is taken after Style is set, so the locked look keeps the same font size and
		// text colours and changes only the three backgrounds.
		StyleLocked = new GUIStyle(Style);
		StyleLocked.normal.background = this.Menu.MenuStyle.LevelButtonDisabled;
		StyleLocked.active.background = this.Menu.MenuStyle.LevelButtonDisabled;
		StyleLocked.hover.background = this.Menu.MenuStyle.LevelButtonDisabled;
	}

	public override void Draw ()
	{
		OnDraw();
	}

	public virtual void OnDraw()
	{
		// Because this runs on every draw, a change in the unlocked count shows at once without
		// calling Init again, and it replaces the backgrounds Init chose. With a count of 3: level
		// 3 gets LevelButtonNext, level 2 LevelButton, and level 4 LevelButtonDisabled.
		if( P_Levels.I.GetUnlockedLevelCount() == LevelNum)
		{
			Style.fontSize = this.Menu.MenuStyle.LevelButtonTextSize;
			Style.normal.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
			Style.normal.background = this.Menu.MenuStyle.LevelButtonNext;
			Style.active.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
			Style.active.background = this.Menu.MenuStyle.LevelButtonTap;
			Style.hover.background  = this.Menu.MenuStyle.LevelButtonHover;
			Style.hover.textColor = this.Menu.MenuStyle.LevelButtonTextColor;

		}
		else if ( P_Levels.I.GetUnlockedLevelCount() > LevelNum)
		{
			Style.fontSize = this.Menu.MenuStyle.LevelButtonTextSize;
			Style.normal.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
			Style.normal.background = this.Menu.MenuStyle.LevelButton;
			Style.active.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
			Style.active.background = this.Menu.MenuStyle.LevelButtonTap;
			Style.hover.background  = this.Menu.MenuStyle.LevelButtonHover;
			Style.hover.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
		}
		else if ( P_Levels.I.GetUnlockedLevelCount() < LevelNum)
		{
			Style.fontSize = this.Menu.MenuStyle.LevelButtonTextSize;
			Style.normal.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
			Style.normal.background = this.Menu.MenuStyle.LevelButtonDisabled;
			Style.active.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
			Style.active.background = this.Menu.MenuStyle.LevelButtonTap;
			Style.hover.background  = this.Menu.MenuStyle.LevelButton;
			Style.hover.textColor = this.Menu.MenuStyle.LevelButtonTextColor;
		}

		// GUI.Button still draws while Menu.Loading is true, but its click is ignored then and no
		// click sound plays.
		if (GUI.Button(Position, Text, (IsUnlocked ? Style : StyleLocked)) 
			&& !Menu.Loading)
		{
			SoundManager.Instance.PlayClick();
			OnClick();
		}
	}


	public void OnClick()
	{	
		// Clicking a locked level's button does nothing.
		if( IsUnlocked)
		{
			P_Levels.I.CurrentLevelCnt = LevelNum;
			P_Levels.I.UpdateAllLevelGui();
			GameManager.I.StartGame();
		}
	}
}
