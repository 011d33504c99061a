/*
 * Sets the balloon glow sprite once at start from the selected avatar. Each of sixteen character
 * indices maps to one slot of the sprite array, from CHAR_PARAO at 0 through CHAR_TEDD at 15.
 */
using UnityEngine;

public class SpeedEffect : MonoBehaviour {
	public Sprite[] sprite;
	public SpriteRenderer balloonGlow;

	void Start () {
		// The sprite array must be filled in this order with at least sixteen entries; for an
		// avatar not listed, the glow keeps the sprite it already has. GetSelectAvatar is queried
		// again for each comparison.
		if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_PARAO)
		{
			balloonGlow.sprite = sprite[0];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_MOAI)
		{
			balloonGlow.sprite = sprite[1];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_PENGUIN)
		{
			balloonGlow.sprite = sprite[2];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_SNOWMAN)
		{
			balloonGlow.sprite = sprite[3];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_CITYBALL)
		{
			// For example, CHAR_CITYBALL, fifth in the chain, uses sprite[4].
			balloonGlow.sprite = sprite[4];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_PIERROT)
		{
			balloonGlow.sprite = sprite[5];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_PUMPKIN)
		{
			balloonGlow.sprite = sprite[6];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_ANUBIZU)
		{
			balloonGlow.sprite = sprite[7];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_TOMTEMI)
		{
			balloonGlow.sprite = sprite[8];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_MINIFUGGY)
		{
			balloonGlow.sprite = sprite[9];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_MAGICIANPOLA)
		{
			balloonGlow.sprite = sprite[10];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_WITCHBIKI)
		{
			balloonGlow.sprite = sprite[11];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_CHARLES)
		{
			balloonGlow.sprite = sprite[12];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_FRANK)
		{
			balloonGlow.sprite = sprite[13];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_LITTLEM)
		{
			balloonGlow.sprite = sprite[14];
		}
		else if (Envirement.Instance.GetSelectAvatar().index == Envirement.CharacterInfo.CHAR_TEDD)
		{
			// CHAR_TEDD reads index 15, the highest one used.
			balloonGlow.sprite = sprite[15];
		}
	}
}
