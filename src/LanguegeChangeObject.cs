/*
 * Shows the variant of a scene object that matches the current language by toggling up to eleven
 * assigned GameObjects. Start reads Envirement.Instance.languege and walks an else-if chain of
 * exact string codes. It deactivates every other assigned slot and activates the slot for the
 * matched code, and an unrecognized code selects eng_obj. Null slots are skipped, so only
 * languages that have a variant need assigning. The toggling happens once, in Start, and nothing
 * here reacts to a later change of the language code.
 */
using UnityEngine;

public class LanguegeChangeObject : MonoBehaviour
{
	/// <summary>
	/// The slots are independent references and are never checked for being distinct GameObjects,
	/// so when one object fills two slots, the order of the SetActive calls decides its final
	/// state.
	/// </summary>
	public GameObject kor_obj;
	public GameObject eng_obj;
	public GameObject jap_obj;
	public GameObject chsimp_obj;
	public GameObject chtrad_obj;
	public GameObject fr_obj;
	public GameObject gm_obj;
	public GameObject it_obj;
	public GameObject pt_obj;
	public GameObject sp_obj;
	public GameObject ru_obj;
	// Use this for initialization
	void Start ()
	{	
		// The code is re-read from Envirement.Instance for each test and compared with
		// case-sensitive Equals; a null code throws here, and the first matching branch wins.
		if (Envirement.Instance.languege.Equals ("kor")) {
			if (this.jap_obj != null) {
				this.jap_obj.SetActive (false);		
			}
			if (this.chsimp_obj != null) {
				this.chsimp_obj.SetActive (false);		
			}
			if (this.chtrad_obj != null) {
				this.chtrad_obj.SetActive (false);		
			}
			if (this.eng_obj != null) {
				this.eng_obj.SetActive (false);
			}
			// Every assigned slot other than kor_obj is switched off, eng_obj included, so no
			// fallback variant stays visible alongside the Korean one.
			if (this.fr_obj != null) {
				this.fr_obj.SetActive (false);
			}
			if (this.gm_obj != null) {
				this.gm_obj.SetActive (false);
			}
			if (this.it_obj != null) {
				this.it_obj.SetActive (false);
			}
			if (this.pt_obj != null) {
				this.pt_obj.SetActive (false);
			}
			if (this.sp_obj != null) {
				this.sp_obj.SetActive (false);
			}
			if (this.ru_obj != null) {
				this.ru_obj.SetActive (false);
			}
		
			// In this branch the chosen object is activated after all deactivations, so it ends
			// active even if the same GameObject is also assigned to another slot.
			if (this.kor_obj != null) {
				this.kor_obj.SetActive (true);
			}
		} else if (Envirement.Instance.languege.Equals ("jap")) {
			if (this.kor_obj != null) {
				this.kor_obj.SetActive (false);		
			}
			if (this.chsimp_obj != null) {
				this.chsimp_obj.SetActive (false);		
			}
			if (this.chtrad_obj != null) {
				this.chtrad_obj.SetActive (false);		
			}
			
			if (this.eng_obj != null) {
				this.eng_obj.SetActive (false);
			}
			if (this.fr_obj != null) {
				this.fr_obj.SetActive (false);
			}
			if (this.gm_obj != null) {
				this.gm_obj.SetActive (false);
			}
			if (this.it_obj != null) {
				this.it_obj.SetActive (false);
			}
			if (this.pt_obj != null) {
				this.pt_obj.SetActive (false);
			}
			if (this.sp_obj != null) {
				this.sp_obj.SetActive (false);
			}
			if (this.ru_obj != null) {
				this.ru_obj.SetActive (false);
			}
			// SetActive(true) sets only the object's own active flag; an object under an inactive
			// parent still stays hidden.
			if (this.jap_obj != null) {
				this.jap_obj.SetActive (true);
			}		
		} else if (Envirement.Instance.languege.Equals ("chisimp")) {
			if (this.kor_obj != null) {
				this.kor_obj.SetActive (false);		
			}
			if (this.jap_obj != null) {
				this.jap_obj.SetActive (false);	
			}
			if (this.chtrad_obj != null) {
				this.chtrad_obj.SetActive (false);		
			}
			if (this.eng_obj != null) {
				this.eng_obj.SetActive (false);
			}
			if (this.fr_obj != null) {
				this.fr_obj.SetActive (false);
			}
			if (this.gm_obj != null) {
				this.gm_obj.SetActive (false);
			}
			if (this.it_obj != null) {
				this.it_obj.SetActive (false);
			}
			if (this.pt_obj != null) {
				this.pt_obj.SetActive (false);
			}
			if (this.sp_obj != null) {
				this.sp_obj.SetActive (false);
			}
			if (this.ru_obj != null) {
				this.ru_obj.SetActive (false);
			}
			if (this.chsimp_obj != null) {
				this.chsimp_obj.SetActive (true);
			}		
		} else if (Envirement.Instance.languege.Equals ("chitrad")) {
			if (this.kor_obj != null) {
				this.kor_obj.SetActive (false);		
			}
			if (this.jap_obj != null) {
				this.jap_obj.SetActive (false);	
			}
			if (this.chsimp_obj != null) {
				this.chsimp_obj.SetActive (false);		
			}
			if (this.eng_obj != null) {
				this.eng_obj.SetActive (false);
			}
			if (this.fr_obj != null) {
				this.fr_obj.SetActive (false);
			}
			if (this.gm_obj != null) {
				this.gm_obj.SetActive (false);
			}
			if (this.it_obj != null) {
				this.it_obj.SetActive (false);
			}
			if (this.pt_obj != null) {
				this.pt_obj.SetActive (false);
			}
			if (this.sp_obj != null) {
				this.sp_obj.SetActive (false);
			}
			if (this.ru_obj != null) {
				this.ru_obj.SetActive (false);
			}
			if (this.chtrad_obj != null) {
				this.chtrad_obj.SetActive (true);
			}		
		} else if (Envirement.Instance.languege.Equals ("frn")) {
			if (this.kor_obj != null) {
				this.kor_obj.SetActive (false);		
			}
			if (this.jap_obj != null) {
				this.jap_obj.SetActive (false);	
			}
			if (this.chsimp_obj != null) {
				this.chsimp_obj.SetActive (false);		
			}
			if (this.chtrad_obj != null) {
				this.chtrad_obj.SetActive (false);		
			}
			if (this.eng_obj != null) {
				this.eng_obj.SetActive (false);
			}
			if (this.fr_obj != null) {
				this.fr_obj.SetActive (true);
			}
			if (this.gm_obj != null) {
				this.gm_obj.SetActive (false);
			}
			if (this.it_obj != null) {
				this.it_obj.SetActive (false);
			}
			if (this.pt_obj != null) {
				this.pt_obj.SetActive (false);
			}
			if (this.sp_obj != null) {
				this.sp_obj.SetActive (false);
			}
			if (this.ru_obj != null) {
				this.ru_obj.SetActive (false);
			}

		} else if (Envirement.Instance.languege.Equals ("ger")) {
			if (this.kor_obj != null) {
				this.kor_obj.SetActive (false);		
			}
			if (this.jap_obj != null) {
				this.jap_obj.SetActive (false);	
			}
			if (this.chsimp_obj != null) {
				this.chsimp_obj.SetActive (false);		
			}
			if (this.chtrad_obj != null) {
				this.chtrad_obj.SetActive (false);		
			}
			if (this.eng_obj != null) {
				this.eng_obj.SetActive (false);
			}
			if (this.fr_obj != null) {
				this.fr_obj.SetActive (false);
			}
			if (this.gm_obj != null) {
				this.gm_obj.SetActive (true);
			}
			if (this.it_obj != null) {
				this.it_obj.SetActive (false);
			}
			if (this.pt_obj != null) {
				this.pt_obj.SetActive (false);
			}
			if (this.sp_obj != null) {
				this.sp_obj.SetActive (false);
			}
			if (this.ru_obj != null) {
				this.ru_obj.SetActive (false);
			}

		} else if (Envirement.Instance.languege.Equals ("ital")) {
			if (this.kor_obj != null) {
				this.kor_obj.SetActive (false);		
			}
			if (this.jap_obj != null) {
				this.jap_obj.SetActive (false);	
			}
			if (this.chsimp_obj != null) {
				this.chsimp_obj.SetActive (false);		
			}
			if (this.chtrad_obj != null) {
				this.chtrad_obj.SetActive (false);		
			}
			if (this.eng_obj != null) {
				this.eng_obj.SetActive (false);
			}
			if (this.fr_obj != null) {
				this.fr_obj.SetActive (false);
			}
			if (this.gm_obj != null) {
				this.gm_obj.SetActive (false);
			}
			if (this.it_obj != null) {
				this.it_obj.SetActive (true);
			}
			if (this.pt_obj != null) {
				this.pt_obj.SetActive (false);
			}
			if (this.sp_obj != null) {
				this.sp_obj.SetActive (false);
			}
			if (this.ru_obj != null) {
				this.ru_obj.SetActive (false);
			}
		} else if (Envirement.Instance.languege.Equals ("por")) {
			if (this.kor_obj != null) {
				this.kor_obj.SetActive (false);		
			}
			if (this.jap_obj != null) {
				this.jap_obj.SetActive (false);	
			}
			if (this.chsimp_obj != null) {
				this.chsimp_obj.SetActive (false);		
			}
			if (this.chtrad_obj != null) {
				this.chtrad_obj.SetActive (false);		
			}
			if (this.eng_obj != null) {
				this.eng_obj.SetActive (false);
			}
			if (this.fr_obj != null) {
				this.fr_obj.SetActive (false);
			}
			if (this.gm_obj != null) {
				this.gm_obj.SetActive (false);
			}
			if (this.it_obj != null) {
				this.it_obj.SetActive (false);
			}
			if (this.pt_obj != null) {
				this.pt_obj.SetActive (true);
			}
			if (this.sp_obj != null) {
				this.sp_obj.SetActive (false);
			}
			if (this.ru_obj != null) {
				this.ru_obj.SetActive (false);
			}


		} else if (Envirement.Instance.languege.Equals ("span")) {
			if (this.kor_obj != null) {
				this.kor_obj.SetActive (false);		
			}
			if (this.jap_obj != null) {
				this.jap_obj.SetActive (false);	
			}
			if (this.chsimp_obj != null) {
				this.chsimp_obj.SetActive (false);		
			}
			if (this.chtrad_obj != null) {
				this.chtrad_obj.SetActive (false);		
			}
			if (this.eng_obj != null) {
				this.eng_obj.SetActive (false);
			}
			if (this.fr_obj != null) {
				this.fr_obj.SetActive (false);
			}
			if (this.gm_obj != null) {
				this.gm_obj.SetActive (false);
			}
			if (this.it_obj != null) {
				this.it_obj.SetActive (false);
			}
			if (this.pt_obj != null) {
				this.pt_obj.SetActive (false);
			}
			if (this.sp_obj != null) {
				this.sp_obj.SetActive (true);
			}
			if (this.ru_obj != null) {
				this.ru_obj.SetActive (false);
			}
		} else if (Envirement.Instance.languege.Equals ("rus")) {
			if (this.kor_obj != null) {
				this.kor_obj.SetActive (false);		
			}
			if (this.jap_obj != null) {
				this.jap_obj.SetActive (false);	
			}
			if (this.chsimp_obj != null) {
				this.chsimp_obj.SetActive (false);		
			}
			if (this.chtrad_obj != null) {
				this.chtrad_obj.SetActive (false);		
			}
			if (this.eng_obj != null) {
				this.eng_obj.SetActive (false);
			}
			if (this.fr_obj != null) {
				this.fr_obj.SetActive (false);
			}
			if (this.gm_obj != null) {
				this.gm_obj.SetActive (false);
			}
			if (this.it_obj != null) {
				this.it_obj.SetActive (false);
			}
			if (this.pt_obj != null) {
				this.pt_obj.SetActive (false);
			}
			if (this.sp_obj != null) {
				this.sp_obj.SetActive (false);
			}
			if (this.ru_obj != null) {
				// Since ru_obj comes last in field order, it ends active here even when it shares
				// a GameObject with another slot.
				this.ru_obj.SetActive (true);
			}
		} else {
			if (this.kor_obj != null) {
				this.kor_obj.SetActive (false);		
			}
			if (this.jap_obj != null) {
				this.jap_obj.SetActive (false);	
			}
			if (this.chsimp_obj != null) {
				this.chsimp_obj.SetActive (false);		
			}
			if (this.chtrad_obj != null) {
				this.chtrad_obj.SetActive (false);		
			}
			if (this.fr_obj != null) {
				this.fr_obj.SetActive (false);
			}
			if (this.gm_obj != null) {
				this.gm_obj.SetActive (false);
			}
			if (this.it_obj != null) {
				this.it_obj.SetActive (false);
			}
			if (this.pt_obj != null) {
				this.pt_obj.SetActive (false);
			}
			if (this.sp_obj != null) {
				this.sp_obj.SetActive (false);
			}
			if (this.ru_obj != null) {
				this.ru_obj.SetActive (false);
			}
			// When eng_obj is unassigned, as with any branch whose chosen slot is null, every
			// assigned variant ends hidden and none is shown.
			if (this.eng_obj != null) {
				this.eng_obj.SetActive (true);
			}
		}
	}
}
