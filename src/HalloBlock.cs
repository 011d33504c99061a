/*
 * Holds one level segment: its air tile variants, gem and heart templates, and child hazards. Init
 * shows only the chosen air tile and re-initializes its airs. It then hides the templates,
 * destroys the previous gem and heart copies, and spawns new ones if asked. Finally it calls Init
 * on every ObjectController found under the block.
 */
using UnityEngine;
using System.Collections.Generic;
public class HalloBlock : MonoBehaviour
{

	public float width;
	public int airIndex;
	public int index;
	[SerializeField]
	private ObjectController[] objects;
	public List<GameObject> gemPieceList = new List<GameObject>();
	public List<GameObject> heartList = new List<GameObject>();
	public List<GameObject> airList = new List<GameObject>();

	private GameObject gemPiece;
	private GameObject heart;

	public
	void Init (int aIdx = 0,bool isGem = false,bool isHeart = false)
	{
		airIndex = aIdx;
		// Only the entry at airIndex is shown and initialized. An out-of-range index leaves all of
		// them hidden.
		for (int i = 0; i < airList.Count; i++) {
			if(airIndex == i)
			{
			airList[i].SetActive(true);
			for(int j=0;j<airList[i].GetComponent<HalloAirTile>().airs.Length;j++)
				airList[i].GetComponent<HalloAirTile>().airs[j].Init();
			}
			else{
			airList[i].SetActive(false);
			}
		}
		
		// The templates stay hidden, and the pickups shown are the copies made by SetGem and
		// SetHeart.
		for (int i = 0; i < gemPieceList.Count; i++)
			gemPieceList [i].SetActive (false);
		for(int i=0;i<heartList.Count;i++)
			heartList[i].SetActive(false);

		Destroy (gemPiece);
		Destroy (heart);
		SetGem (isGem);
		SetHeart (isHeart);
		objects = null;
		// GetComponentsInChildren without includeInactive skips inactive objects, so hazards on
		// hidden air tiles are not initialized.
		objects = GetComponentsInChildren<ObjectController> ();
		for (int i = 0; i < objects.Length; i++) {
			ObjectController p = objects [i];
			if (p != null)
				p.Init ();
		}
	}

	public
	void SetGem (bool isGem = false)
	{
		if (isGem) {
			// The integer Random.Range excludes its maximum, so one template is picked at random.
			// An empty list gives 0, the loop never runs, and nothing spawns.
			int r = Random.Range (0, gemPieceList.Count);
			for (int i = 0; i < gemPieceList.Count; i++) {
				if (i == r) {
					gemPiece = Instantiate (gemPieceList [i])as GameObject;
					gemPiece.transform.parent = gemPieceList [i].transform.parent;
					gemPiece.transform.position = gemPieceList [i].transform.position;
					gemPiece.SetActive (true);
				}
			}
		}
	}

	public
	void SetHeart (bool isHeart)
	{
		if (isHeart) {
			int r = Random.Range (0, heartList.Count);
			for (int i = 0; i < heartList.Count; i++) {
				if (i == r) {
					heart = Instantiate (heartList [i])as GameObject;
					heart.transform.parent = heartList [i].transform.parent;
					heart.transform.position = heartList [i].transform.position;
					heart.SetActive (true);
				}
			}

		}
	}
}
