/*
 * Drives the level-select map. Init finds Selected1 to Selected11 and Star1 to Star11 by name,
 * hides every selection marker, and sets each star's sprite from the saved value at the current
 * difficulty, destroying stars whose value is 0. SelectLevel shows markers up to the highest
 * selectable level and highlights one; level 11 is a separate mode. OnDisable clears the init flag
 * so the next use rebuilds the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelCircle : MonoBehaviour
{
    public GameObject levelMap;
    public GameObject levelName;
    private bool _inited;
    private List<LevelSelectGfx> selected;
    public int selectedLevel = 1; // 1-based
    private int maxLevel;

	private void OnDisable()
	{
		selected = null;
		_inited = false;
	}

	private void Start()
    {
        this.Init();
    }

    private void Init()
    {
        if (this._inited) return;
        this._inited = true;

        selected = new List<LevelSelectGfx>();
        for (int i = 1; i <= 11; ++i)
        {
            // Each Selected object must exist, or GetComponent on null throws. A null component is
            // still added, so list indices stay aligned with level numbers.
            LevelSelectGfx s = GameObject.Find("Selected" + i).GetComponent<LevelSelectGfx>();
            selected.Add(s);
            if (s != null)
            {
                s.SetState(false);
            }

            GameObject star = GameObject.Find("Star" + i);
            if (star != null)
            {
                int levelStar = UserSettings.I.GetLevelStar(i, UserSettings.I.expert);
				if( levelStar == 0 )
				{
					Object.Destroy( star );
					continue;					
				}
				
                string prefix = "Skillstars";
                if (UserSettings.I.expert)
                {
                    prefix += "Expert";
                }

                // Star values 1 to 3 map to sprite indices 0 to 2, so an expert gold star uses
                // "SkillstarsExpert/2"; any other value leaves the bare prefix.
                switch (levelStar)
                {
                    case 1:
                        prefix += "/0"; //BRONZESTAR
                        break;
                    case 2:
                        prefix += "/1"; //SILVERSTAR
                        break;
                    case 3:
                        prefix += "/2"; //GOLDSTAR
                        break;
                }

				tk2dBaseSprite spr = star.GetComponent<tk2dBaseSprite>();
				if( spr == null ) continue;
                spr.spriteId = spr.GetSpriteIdByName(prefix);
            }
        }
    }

	private void SetMaxLevel( int level )
	{
		maxLevel = Clamp(level,1,11);

		// Only markers 1 to 10 are toggled, using the unclamped level: level 3 shows markers 1 to
		// 3 and hides 4 to 10.
		for( int i = 1; i <= 10; ++i )
		{
			selected[i-1].gameObject.active = i<=level;
		}
	}

	private int Clamp(int v, int min, int max)
	{
		if( v < min ) return min;
		if( v > max ) return max;
		
		return v;
	}

	public void SelectLevel( int level )
	{
		Init();

		if( level == 11 )
		{
			SetMaxLevel(11);
			
			for( int i = 1; i <= 11; ++i )
			{
				GameObject star = GameObject.Find("Star" + i);
				Object.Destroy( star );
			}
			
			for( int i = 1; i <= 11; ++i )
			{
				selected[i-1].gameObject.active = i==11;
			}
			
		}
		else
		{
			SetMaxLevel( UserSettings.I.GetMaxSelectableLevel() );

			selected[selectedLevel-1].SetState(false);
			// Clamped to 1..maxLevel, so asking for level 7 with four levels open selects level 4.
			selectedLevel = Clamp(level, 1, maxLevel);
			selected[selectedLevel-1].SetState(true);
			level = selectedLevel;

			selected[10].gameObject.active = false;
		}

		// The name is that of the selected level, after the clamp.
		levelName.GetComponent<SimpleText>().SetText(LoadLevelScreen.GetLevelName(level));

	}
}
