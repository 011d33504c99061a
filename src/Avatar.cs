/*
 * Holds one selectable balloon character: its sprite and animator paths, display name, purchase
 * cost and flags, particle colour, starting air share and the list of Ability bonuses it grants.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Avatar
{
	public string spriteName;    //	배경에서 사용하는 이름
	public string animatorPath;  //  애니메이터 패스
	public string name;
	public int cost;
	public Color particleColor = Color.white;

	public Envirement.CharacterInfo index;

	public bool isBuy;
	public bool isDefault;      //	기본 애니말

	public float defaultAir = 0.5f;

	public List<Ability> ability = new List<Ability>();

	public Avatar() {

	}

	public Avatar(string _sprite, string ani, string _name, int _cost, Envirement.CharacterInfo _index, Color col, bool _isDefault = false, float dair = 0.5f)
	{
		this.spriteName = _sprite;
		this.animatorPath = ani;
		this.name = _name;
		this.cost = _cost;
		this.particleColor = col;
		this.index = _index;
		this.isDefault = _isDefault;
		this.defaultAir = dair;
	}

	public void SetDefaultAir(float f) {
		// Clamps into 0..1, so SetDefaultAir(1.4f) stores 1.0. The constructor's dair parameter is
		// stored without this clamp.
		defaultAir = Mathf.Clamp(f, 0, 1.0f);
	}

	public void AddAbility(Ability ab) {
		ability.Add(ab);
	}


}
