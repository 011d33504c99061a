/*
 * Holds the icon sprite and text label for one ability's UI entry.
 */
using UnityEngine;

public class AbilityUI : MonoBehaviour
{
	public UISprite icon;
	public UILabel text;
}
