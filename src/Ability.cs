/*
 * Describes one character bonus as a type tag plus a float amount, and maps that tag to the name
 * of the icon sprite used to show it.
 */
using UnityEngine;

public class Ability
	{
	/// <summary>
	/// COUNT comes last, so its integer value equals the number of members before it, DEFAULT
	/// included.
	/// </summary>
	public enum AbilityType {
		DEFAULT,
		AIR_BUILDUP,
		MOVE_SPEEDUP,
		AIRCHARGER_SIZEUP,
		SPEEDUP_TIMEUP,
		SHIELD_TIMEUP,
		TIMESTOP_TIMEUP,
		RADAR_TIMEUP,
		MAGNET_TIMEUP,
		COUNT
	}

	public AbilityType type;
	private float value;

	private string spritename;
	

	public Ability()
	{
		this.type = AbilityType.DEFAULT;
		this.value = 0.0f;
	}

	public Ability(AbilityType t, float v)
	{
		this.type = t;
		this.value = v;
	}

	public void SetValue(float f)
	{
		this.value = f;
	}

	public float GetValue()
	{
		return this.value;
	}

	/// <summary>
	/// Tests the type against each bonus in turn. DEFAULT, COUNT or any other value falls through
	/// to "none".
	/// </summary>
	public string GetSpriteName()
	{
		if (this.type == AbilityType.AIR_BUILDUP)
		{
			return "icon_ex_airkeeper";
		}
		else if (this.type == AbilityType.MOVE_SPEEDUP)
		{
			return "icon_ex_speed";
		}
		else if (this.type == AbilityType.AIRCHARGER_SIZEUP)
		{
			return "icon_ex_aircharger";
		}
		else if (this.type == AbilityType.SPEEDUP_TIMEUP)
		{
			return "icon_ex_booster";
		}
		else if (this.type == AbilityType.SHIELD_TIMEUP)
		{
			return "icon_ex_shield";
		}
		else if (this.type == AbilityType.TIMESTOP_TIMEUP)
		{
			return "icon_ex_timestopper";
		}
		else if (this.type == AbilityType.RADAR_TIMEUP)
		{
			return "icon_ex_compass";
		}
		else if (this.type == AbilityType.MAGNET_TIMEUP)
		{
			return "icon_ex_magnetic";
		}
		return "none";
	}
}
